/*
 * Builds an on-screen receipt for the group of orders flagged isUnion and drives the payment panel
 * used to settle them together. showreciept walks each union order row, lists its items, specials,
 * tax, discount, coupon, delivery, gratuity, other charge and earlier payments, and adds them into
 * form-level totals. Form-wide PreDiscount, PreGratuity and CurrentCouponAmount are spread across
 * the orders in proportion to each order's total over BefAllTotal, and each share is written back
 * into its row. The grand total lands in txtUnPaid and txtinput, which the pay-type handlers
 * (through setPayType and UnsetPayType) and txtinput_TextChanged read to work out change,
 * remaining balance or tip.
 */
using Common;
using MySql.Data.MySqlClient;
using POSLink;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
  public partial class frmUnionPay : Form
  {
    private void showreciept()
    {
      // Every accumulator is reset here, so calling this again after a discount, coupon or
      // tax-free change rebuilds the receipt instead of adding onto the last run.
      this.NotDiscountAmount = 0.0;
      string notDiscountCata = CNN.config("NotDiscountMenuCata");
      char[] separator = new char[1] { ',' };
      // NotDiscountMenuCata is a comma-separated list of menu category ids; items in those
      // categories are summed into NotDiscountAmount further down.
      string[] notDiscountCatas = notDiscountCata.Split(separator);
      MyDBC myDbc = new MyDBC();
      string sql = "";
      this.AllOrderTotal = 0.0;
      this.AllTax = 0.0;
      this.AllDcharge = 0.0;
      this.AllDiscount = 0.0;
      this.AllTip = 0.0;
      this.AllSubTotal = 0.0;
      this.AllOtherCharge = 0.0;
      this.CouponAmount = 0.0;
      DateTime serverDateTime = MainLib.GetServerDateTime();
      this.lbUnionPay.Items.Clear();
      this.lbUnionPay.Items.Add(CNN.resname);
      this.lbUnionPay.Items.Add(CNN.streetname);
      this.lbUnionPay.Items.Add(CNN.cityname + "," + CNN.statename + " " + CNN.zipcode);
      this.lbUnionPay.Items.Add(CNN.telinfo);
      if (CNN.faxinfo != string.Empty)
        this.lbUnionPay.Items.Add(CNN.faxinfo);
      // DateTime.Date keeps the time part at midnight, so string concatenation prints the date
      // followed by a zero time in the current culture's format.
      this.lbUnionPay.Items.Add("Date: " + serverDateTime.Date);
      DataRow[] unionRows = this.orderTable.Select(" isUnion <> 0 ");
      // BefAllTotal, from getBeforeTotal over the same rows, is the divisor for every proportional
      // discount, coupon and gratuity share below.
      this.BefAllTotal = this.getBeforeTotal(unionRows);
      this.lbUnionPay.Items.Add("");
      int orderIndex = 0;
      // These hold what earlier orders have already taken of PreGratuity, PreDiscount and
      // CurrentCouponAmount, so the last order gets the exact remainder. Example: a 10.00 discount
      // over three equal orders gives 3.33, 3.33, then 10.00 - 6.66 = 3.34.
      double sharedGratuity = 0.0;
      double sharedDiscount = 0.0;
      double sharedCoupon = 0.0;
      foreach (DataRow orderRow in unionRows)
      {
        int orderType = Convert.ToInt32(orderRow["OrderType"]);
        int OrderID = Convert.ToInt32(orderRow["OrderID"]);
        // The small nudge before rounding to cents makes values stored just under a half cent,
        // such as 2.34499 for 2.345, round up rather than down. Math.Round's default midpoint rule
        // would otherwise decide those cases.
        double subtotal = Math.Round(Convert.ToDouble(orderRow["Subtotal"]) + 0.0001, 2);
        double discount = Math.Round(Convert.ToDouble(orderRow["Discount"]) + 1E-05, 2);
        double tax = Math.Round(Convert.ToDouble(orderRow["tax"]) + 0.0001, 2);
        double gratuity = Math.Round(Convert.ToDouble(orderRow["gratuity"]) + 0.0001, 2);
        double paidAmount = Math.Round(Convert.ToDouble(orderRow["paidamount"]) + 0.0001, 2);
        double couponTotal = Math.Round(Convert.ToDouble(orderRow["couponTotal"]) + 0.0001, 2);
        double deliveryCharge = 0.0;
        // Coupon totals count only when CouponVersion is positive, and the same test gates coupon
        // handling in the order total and the summary.
        if (CNN.intConfig("CouponVersion") > 0)
          this.CouponAmount += couponTotal;
        double otherCharge = Math.Round(Convert.ToDouble(orderRow["OtherCharge"]) + 0.0001, 2);
        string splitMode = CNN.SplitMode(OrderID);
        string splitFrom = CNN.SplitFrom(OrderID);
        // An empty SplitFrom means the order was not split off another, so it stands as its own
        // source. splitCount is the source's SplitNum plus one, for example 2 + 1 = 3 parts.
        if (splitFrom == "")
          splitFrom = OrderID.ToString();
        int splitCount = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
        string splitChr = "";
        if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
          splitChr = CNN.getSplitChr(OrderID, splitFrom);
        // Only order type 0 reads a delivery charge; every other type keeps 0, which also keeps
        // the delivery tax branches below from running.
        if (orderType == 0)
          deliveryCharge = Math.Round(Convert.ToDouble(orderRow["dcharge"]) + 0.0001, 2);
        // The order-type caption indexes OrdertypesEn or OrdertypesCn by orderType, chosen by
        // CNN.enLang.
        this.lbUnionPay.Items.Add("######      Order #" + orderRow["TodaysID"].ToString() + splitChr + "  " + (CNN.enLang ? CNN.OrdertypesEn[orderType] : CNN.OrdertypesCn[orderType]));
        if (splitMode == "1")
          this.lbUnionPay.Items.Add("(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitFrom)) + ")");
        // A waiterid or customerid of -1 means none is set, and the matching header lines are
        // skipped.
        if (Convert.ToInt32(orderRow["waiterid"]) != -1)
          this.lbUnionPay.Items.Add("Waiter: " + CNN.getWaiterName(Convert.ToInt32(orderRow["waiterid"])));
        if (orderRow["Tables"].ToString().Trim() != string.Empty)
          this.lbUnionPay.Items.Add("Table: " + orderRow["Tables"].ToString());
        if (Convert.ToInt32(orderRow["customerid"]) != -1)
        {
          this.lbUnionPay.Items.Add("Customer :" + orderRow["name"].ToString());
          this.lbUnionPay.Items.Add("Phone: " + orderRow["phone1"].ToString());
          this.lbUnionPay.Items.Add(orderRow["street"].ToString());
          this.lbUnionPay.Items.Add(orderRow["city"].ToString() + "," + orderRow["zip"].ToString());
        }
        sql = "select * from invoice  where OrderID=" + OrderID;
        // InvoiceTable2 is refilled for each order, so the payment lines listed further down
        // belong to this order only.
        myDbc.TableFill(myDbc.Mysqlconn, sql, ref this.InvoiceTable2);
        CNN.GetOrderDetailInfo(OrderID, ref this.orderdetailtable);
        CNN.GetSpecialDetailInfo(OrderID, ref this.SpecialDetailTable);
        // A split-by-amount order that has no detail rows of its own shows the items of the order
        // it was split from.
        if (splitMode == "1" && this.orderdetailtable.Rows.Count == 0)
        {
          CNN.GetOrderDetailInfo(Convert.ToInt32(splitFrom), ref this.orderdetailtable);
          CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref this.SpecialDetailTable);
        }
        DataView dataView = new DataView(this.orderdetailtable);
        // The filter drops split-bag rows. The same view is passed to the tax calculation below,
        // so those rows are kept out of the item list and out of the recomputed tax.
        dataView.RowFilter = "DishID <> '" + CNN.splitbagid + "'";
        string dishDesc = "";
        double totalQuantity = 0.0;
        double taxableAmount = 0.0;
        for (int index = 0; index <= dataView.Count - 1; ++index)
        {
          string dishId = dataView[index]["DishID"].ToString();
          int dishIndex = Convert.ToInt32(dataView[index]["indexs"]);
          double fee = Convert.ToDouble(dataView[index]["Fee"]);
          double quantity = Convert.ToDouble(dataView[index]["quantity"]);
          totalQuantity += quantity;
          string dishName = "";
          double dishPrice = Convert.ToDouble(dataView[index]["dishprice"]);
          // Line amount is (dishprice + Fee) × quantity; for example (5.00 + 0.50) × 2 = 11.00.
          double amount = (dishPrice + fee) * quantity;
          dishDesc = CNN.get_DishDesc(dishId);
          // Only taxable items that are neither free nor deleted count toward taxableAmount. In
          // split-by-amount mode each counts as a share: 11.00 over splitCount 2 adds 5.50.
          if (CNN.GetBoolean(dataView[index]["taxable"]) && !CNN.GetBoolean(dataView[index]["freedish"]) && !CNN.GetBoolean(dataView[index]["deleted"]))
          {
            if (splitMode == "1")
              taxableAmount += amount / splitCount;
            else
              taxableAmount += amount;
          }
          string line = string.Empty;
          // A line is added only when getDishName finds the dish. The split layout narrows the
          // name column from 20 to 17 so the "/splitCount" suffix still fits.
          if (CNN.getDishName(dishId, ref dishName))
          {
            line = " " + Globals.rdstr(quantity.ToString() + dishDesc, 5) + "X " + Globals.rdstr(dishName, 20 - Globals.ChineseNum(dishName)) + Globals.rdm(amount);
            if (splitMode == "1")
              line = " " + Globals.rdstr(quantity.ToString() + dishDesc, 5) + "X " + Globals.rdstr(dishName, 17 - Globals.ChineseNum(dishName)) + Globals.rdm(amount) + "/" + splitCount.ToString().Trim();
            this.lbUnionPay.Items.Add(line);
            // ishot takes dishName by ref after the item line is added, so any change it makes
            // reaches only the specials header printed below.
            CNN.ishot(ref dishName);
          }
          // A deleted item gets a negative VOIDED line for its whole amount. The free check runs
          // only when the item is not deleted, so no item shows both lines.
          if (CNN.GetBoolean(dataView[index]["deleted"]))
          {
            line = Globals.rdstr("VOIDED", 40) + "-" + Globals.rdm(amount);
            this.lbUnionPay.Items.Add(line);
          }
          else if (CNN.GetBoolean(dataView[index]["freedish"]))
          {
            line = Globals.rdstr("FREE", 40) + "-" + Globals.rdm(amount);
            this.lbUnionPay.Items.Add(line);
          }
          // NotDiscountAmount collects live items whose menu category id, trimmed, appears in the
          // NotDiscountMenuCata list.
          if (!CNN.GetBoolean(dataView[index]["deleted"]) && !CNN.GetBoolean(dataView[index]["freedish"]) && this.isInArry(notDiscountCatas, CNN.getmenucatid(dishId).ToString().Trim()))
            this.NotDiscountAmount += amount;
          // Specials attach to this detail row by matching DishIDindex to its indexs value, and
          // they print in addid order.
          DataRow[] specialRows = this.SpecialDetailTable.Select("DishIDindex=" + dishIndex, "addid");
          if (specialRows.Length != 0)
          {
            line = "   " + Globals.rdm(dishPrice) + "  " + dishName;
            this.lbUnionPay.Items.Add(line);
            for (int specialIndex = 0; specialIndex <= specialRows.Length - 1; ++specialIndex)
            {
              int specialId = Convert.ToInt32(specialRows[specialIndex]["specialid"]);
              int methodId = Convert.ToInt32(specialRows[specialIndex]["methodid"]);
              double subFee = Convert.ToDouble(specialRows[specialIndex]["subfee"]);
              int itemCount = Convert.ToInt32(specialRows[specialIndex]["item"]);
              string specialName = "";
              CNN.getspecialname(specialId, ref specialName, CNN.enLang);
              // A special's price is subfee × item count; split mode adds the same "/splitCount"
              // suffix as the item line.
              line = "   " + Globals.rdm(subFee * itemCount) + "  " + itemCount + "X " + CNN.specialMethod[methodId].TrimEnd(new char[0]) + " " + specialName.TrimEnd(new char[0]) + " ";
              if (splitMode == "1")
                line = "   " + Globals.rdm(subFee * itemCount) + "  " + itemCount + "X " + CNN.specialMethod[methodId].TrimEnd(new char[0]) + " " + specialName.TrimEnd(new char[0]) + "/" + splitCount.ToString().Trim();
              this.lbUnionPay.Items.Add(line);
            }
          }
          if (quantity > 1.0)
            line = "   (Unit Price)" + Globals.StringFormat(amount, "$0.00") + " X (Quantity)" + quantity.ToString() + dishDesc;
        }
        this.AllSubTotal += subtotal;
        // This first orderTotal uses the row's stored tax and serves as the weight for the
        // proportional shares below. Example: 40.00 + 3.20 + 0 - 2.00 - 0 = 41.20.
        double orderTotal = subtotal + tax + deliveryCharge - discount - paidAmount;
        if (CNN.intConfig("CouponVersion") > 0)
          orderTotal -= couponTotal;
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("Total   #", 9) + ":" + Globals.rdint(totalQuantity));
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("Sub Total", 9) + ":" + Globals.rdm(subtotal));
        double orderTax = 0.0;
        double itemSum = 0.0;
        // Tax is recomputed from the filtered detail view. With IsTaxAfterDiscount the order's
        // discount goes into the calculation, and a NaN result is treated as zero tax.
        if (CNN.boolConfig("IsTaxAfterDiscount"))
        {
          double Discount = 0.0 + discount;
          CNN.caculateorderfeeEx(dataView, Discount, ref itemSum, ref orderTax);
          if (double.IsNaN(orderTax))
            orderTax = 0.0;
          tax = orderTax;
        }
        else
          CNN.caculateorderfee(dataView, ref itemSum, ref orderTax);
        // In split-by-amount mode each part carries 1/splitCount of the recomputed tax.
        if (splitMode == "1")
          orderTax /= (double) splitCount;
        // With AddTaxForDineInOnly, only order type 1 keeps tax; every other type is set to zero.
        if (CNN.boolConfig("AddTaxForDineInOnly"))
        {
          if (orderType == 1)
          {
            tax = orderTax;
          }
          else
          {
            orderTax = 0.0;
            tax = 0.0;
          }
        }
        else
          tax = orderTax;
        // When the order is not marked tax free, tax on a delivery charge at rate TAX3 is added
        // for delivery orders, for example 5.00 × 0.08 = 0.40.
        if (!this.chktaxable.Checked && CNN.boolConfig("EnableTaxForDeliveryFee") && (orderType == 0 && deliveryCharge > 0.001))
        {
          tax += deliveryCharge * CNN.TAX3;
          orderTax = tax;
        }
        // With CanadaTax the printed figure is the GST part only: tax × Gst / (Gst + Pst), for
        // example 13.00 × 5 / (5 + 8) = 5.00.
        if (CNN.boolConfig("CanadaTax"))
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 1) + Globals.rdstr("Taxable amount:", 15) + Globals.rdm(taxableAmount) + Globals.rdstr(" GST ", 4) + Globals.rdstr("TAX", 3) + ":" + Globals.rdm(tax * CNN.doubConfig("GstTax") / (CNN.doubConfig("GstTax") + CNN.doubConfig("PstTax"))));
        else
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 1) + Globals.rdstr("Taxable amount:", 15) + Globals.rdm(taxableAmount) + Globals.rdstr(" ", 1) + Globals.rdstr("TAX", 3) + ":" + Globals.rdm(tax));
        // chktaxable marks the group tax free: each order shows its tax as a negative line, and
        // the final orderTotal below leaves tax out.
        if (this.chktaxable.Checked && tax > 0.001)
        {
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("Tax Free", 9) + ":" + Globals.rdm(-tax));
        }
        else if (!this.chktaxable.Checked && CNN.boolConfig("EnableTaxForDeliveryFee") && orderType == 0 && deliveryCharge > 0.001 && tax < 0.01)
        {
          // Reached only when the tax after the steps above is under a cent, so the delivery-fee
          // tax replaces it instead of adding to it, and gets its own TAX line.
          tax = deliveryCharge * CNN.TAX3;
          orderTax = tax;
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("TAX", 3) + ":" + Globals.rdm(tax));
        }
        // PreDiscount is zeroed first so an order with no discount share doesn't keep a value from
        // an earlier run.
        orderRow["PreDiscount"] = 0;
        if (discount > 0.001 || this.PreDiscount > 0.001)
        {
          // The last union order takes the remainder instead of a rounded share, so the shares
          // always add up to exactly PreDiscount.
          if (orderIndex == unionRows.Length - 1)
          {
            orderRow["PreDiscount"] = this.PreDiscount - sharedDiscount;
          }
          else
          {
            // Share = PreDiscount × orderTotal / BefAllTotal, rounded to cents. For example 10.00
            // × 41.20 / 100.00 = 4.12.
            orderRow["PreDiscount"] = Math.Round(this.PreDiscount * (orderTotal / this.BefAllTotal), 2);
            sharedDiscount += Math.Round(this.PreDiscount * (orderTotal / this.BefAllTotal), 2);
          }
          // The printed discount joins the order's own discount with its share of the form-wide
          // discount.
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("Discount", 9) + ":" + Globals.rdm(-discount - Convert.ToDouble(orderRow["PreDiscount"])));
        }
        // The coupon test uses the unrounded share, and the last order again takes what is left of
        // CurrentCouponAmount.
        if (CNN.intConfig("CouponVersion") > 0 && couponTotal + this.CurrentCouponAmount * (orderTotal / this.BefAllTotal) > 0.001)
        {
          if (orderIndex == unionRows.Length - 1)
          {
            orderRow["Precoupon"] = this.CurrentCouponAmount - sharedCoupon;
          }
          else
          {
            orderRow["Precoupon"] = Math.Round(this.CurrentCouponAmount * (orderTotal / this.BefAllTotal), 2);
            sharedCoupon += Math.Round(this.CurrentCouponAmount * (orderTotal / this.BefAllTotal), 2);
          }
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 10) + Globals.rdstr("Coupon", 9) + ":" + Globals.rdm(-couponTotal - Convert.ToDouble(orderRow["Precoupon"])));
        }
        if (deliveryCharge > 0.001)
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 4) + Globals.rdstr("Delivery Charge", 15) + ":" + Globals.rdm(deliveryCharge));
        orderRow["PreGratuity"] = 0;
        // Gratuity uses the same split: rounded shares of PreGratuity for each order except the
        // last, which takes the remainder.
        if (gratuity > 0.001 || this.PreGratuity > 0.001)
        {
          if (orderIndex == unionRows.Length - 1)
          {
            orderRow["PreGratuity"] = this.PreGratuity - sharedGratuity;
          }
          else
          {
            orderRow["PreGratuity"] = Math.Round(this.PreGratuity * (orderTotal / this.BefAllTotal), 2);
            sharedGratuity += Math.Round(this.PreGratuity * (orderTotal / this.BefAllTotal), 2);
          }
          // The caption from TextForTip is padded so it ends at column 19 and the amounts line up
          // under one another.
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 19 - CNN.config("TextForTip").Length) + CNN.config("TextForTip") + ":" + Globals.rdm(gratuity + Convert.ToDouble(orderRow["PreGratuity"])));
        }
        // A stored OtherCharge is shown as is. Otherwise, when the other-charge box is ticked, it
        // is computed by CalOtherCharge from the subtotal and written back to the row.
        if (otherCharge > 0.0 && CNN.config("OtherChargeText").Length > 0)
        {
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 19 - CNN.config("OtherChargeText").Length) + CNN.config("OtherChargeText") + ":" + Globals.rdm(otherCharge));
        }
        else if (CNN.config("OtherChargeText").Length > 0 && this.chOtherCharge.Checked)
        {
          otherCharge = this.CalOtherCharge(subtotal, splitMode == "1", OrderID);
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 19 - CNN.config("OtherChargeText").Length) + CNN.config("OtherChargeText") + ":" + Globals.rdm(otherCharge));
          orderRow["OtherCharge"] = otherCharge;
        }
        // Earlier payments are listed only when paidAmount is positive; an invoice with a zero or
        // negative amount prints as a Credit(Return) line.
        if (paidAmount > 0.001)
        {
          foreach (DataRow invoiceRow in this.InvoiceTable2.Rows)
          {
            double payAmount = Convert.ToDouble(invoiceRow["Amount"]);
            double payTip = Convert.ToDouble(invoiceRow["Tip"]);
            int payType = Convert.ToInt32(invoiceRow["paymenttype"]);
            if (payAmount > 0.0)
              this.lbUnionPay.Items.Add(Globals.rdstr(" ", 3) + Globals.rdstr("Paid by " + CNN.shashpayment[payType], 11) + "(Tip):" + Globals.rdm(payAmount) + "(" + Globals.StringFormat(payTip, "0.00") + ")");
            else
              this.lbUnionPay.Items.Add(Globals.rdstr(" ", 3) + Globals.rdstr("Credit(Return)", 13) + ":" + Globals.rdm(-payAmount));
          }
        }
        orderRow["Tax"] = tax;
        // orderTotal is rebuilt with the recomputed tax and the other charge. Tax free both drops
        // tax from it and stores Tax as 0 in the row.
        if (this.chktaxable.Checked)
        {
          orderTotal = subtotal + deliveryCharge - discount - paidAmount + otherCharge;
          orderRow["Tax"] = 0;
        }
        else
          orderTotal = subtotal + tax + deliveryCharge - discount - paidAmount + otherCharge;
        // PrePayAmount adds this order's gratuity share and removes its discount share using
        // unrounded ratios. The coupon share is subtracted only from the printed total on the next
        // line.
        orderRow["PrePayAmount"] = orderTotal + this.PreGratuity * (orderTotal / this.BefAllTotal) - this.PreDiscount * (orderTotal / this.BefAllTotal);
        this.lbUnionPay.Items.Add("-----------------------------------");
        this.lbUnionPay.Items.Add(Globals.rdstr("    Order #" + orderRow["TodaysID"].ToString() + "  Total", 19) + ":" + Globals.rdm(orderTotal + this.PreGratuity * (orderTotal / this.BefAllTotal) - this.PreDiscount * (orderTotal / this.BefAllTotal) - this.CurrentCouponAmount * (orderTotal / this.BefAllTotal)));
        // The accumulators take only each order's own discount and gratuity; the form-wide
        // PreDiscount, PreGratuity and coupon are added once in the summary.
        this.AllOrderTotal += orderTotal;
        this.AllTax += tax;
        this.AllDcharge += deliveryCharge;
        this.AllDiscount += discount;
        this.AllTip += gratuity;
        this.AllOtherCharge += otherCharge;
        this.lbUnionPay.Items.Add("");
        // orderIndex is how the last order is recognised when the remainder shares are assigned.
        ++orderIndex;
      }
      this.lbUnionPay.Items.Add("===================================");
      this.lbUnionPay.Items.Add("Union  orders :");
      this.lbUnionPay.Items.Add(Globals.rdstr(" ", 3) + Globals.rdstr("Union Sub Total", 15) + ":" + Globals.rdm(this.AllSubTotal));
      if (this.AllTax > 0.001)
      {
        if (this.chktaxable.Checked)
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 11) + Globals.rdstr("Tax Free", 8) + ":" + Globals.rdm(-this.AllTax));
        else
          this.lbUnionPay.Items.Add(Globals.rdstr(" ", 16) + Globals.rdstr("Tax", 3) + ":" + Globals.rdm(this.AllTax));
      }
      if (this.AllDcharge > 0.001)
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 4) + Globals.rdstr("Delivery Charge", 15) + ":" + Globals.rdm(this.AllDcharge));
      if (this.AllDiscount > 0.001 || this.PreDiscount > 0.001)
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 11) + Globals.rdstr("Discount", 8) + ":" + Globals.rdm(-this.AllDiscount - this.PreDiscount));
      if (CNN.intConfig("CouponVersion") > 0 && this.CouponAmount + this.CurrentCouponAmount > 0.001)
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 11) + Globals.rdstr("Coupon", 8) + ":" + Globals.rdm(-this.CouponAmount - this.CurrentCouponAmount));
      if (this.AllTip > 0.001 || this.PreGratuity > 0.001)
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 19 - CNN.config("TextForTip").Length) + CNN.config("TextForTip") + ":" + Globals.rdm(this.AllTip + this.PreGratuity));
      // tipAmt is the group gratuity, every order's own gratuity plus PreGratuity, and it is part
      // of the amount due.
      this.tipAmt = this.AllTip + this.PreGratuity;
      if (this.AllOtherCharge > 0.0 && CNN.config("OtherChargeText").Length > 0)
        this.lbUnionPay.Items.Add(Globals.rdstr(" ", 19 - CNN.config("OtherChargeText").Length) + CNN.config("OtherChargeText") + ":" + Globals.rdm(this.AllOtherCharge));
      // Grand total = AllOrderTotal + tipAmt - PreDiscount - CurrentCouponAmount; for example
      // 100.00 + 15.00 - 10.00 - 5.00 = 100.00.
      this.lbUnionPay.Items.Add(Globals.rdstr(" ", 1) + Globals.rdstr("Union  orders Total", 18) + ":" + Globals.rdm(this.AllOrderTotal + this.tipAmt - this.PreDiscount - this.CurrentCouponAmount));
      this.lbUAmount.Text = this.AllOrderTotal > 0.0 ? "Union  orders Amount : $" + Globals.rdm(this.AllOrderTotal + this.tipAmt - this.PreDiscount - this.CurrentCouponAmount).Trim() : "";
      // The amount label stays hidden while the pay panel is open or when nothing is owed.
      this.lbUAmount.Visible = this.AllOrderTotal > 0.0 && !this.palPay.Visible;
      // txtUnPaid changes only when union rows exist. Copying it into txtinput raises
      // txtinput_TextChanged, which sets the change display to zero.
      if (unionRows.Length > 0)
        this.txtUnPaid.Text = Globals.StringFormat(this.AllOrderTotal + this.tipAmt - this.PreDiscount - this.CurrentCouponAmount, "0.00");
      this.txtinput.Text = this.txtUnPaid.Text;
      myDbc.Mysqlconn.Close();
      myDbc.Mysqlconn.Dispose();
      myDbc = null;
    }

    /// <summary>
    /// Returns "" for 0, otherwise the percentage in parentheses with two decimals, for example
    /// 12.5 gives "(12.50%)".
    /// </summary>
    private string addPercentageDiscount(double percentage)
    {
      string str;
      if (percentage == 0.0)
        str = "";
      else
        str = "(" + string.Format("{0:0.00}", percentage) + "%)";
      return str;
    }

    /// <summary>
    /// Opens the payment panel with cash preselected. Credit and NFC type 1 are set as the card
    /// defaults first, and the panel opens only when more than a tenth of a cent is owed.
    /// </summary>
    private void btUnionPay_Click(object sender, EventArgs e)
    {
      this.rdCredit.Checked = true;
      this.EDCTypeNFC = 1;
      this.rdCredit.BackColor = System.Drawing.Color.White;
      this.rdDebit.BackColor = System.Drawing.Color.Khaki;
      if (this.AllOrderTotal > 0.001)
      {
        this.palPay.Visible = true;
        // In portrait layout, where width is less than height, the pay panel is resized to sit
        // beside the button and laid over the order list.
        if (CNN.WinFormWidth < CNN.WinFormHeight)
        {
          this.palPay.Width = CNN.WinFormWidth - this.btUnionPay.Width - 50;
          this.palPay.Left = this.palList.Left;
          this.palPay.BringToFront();
        }
      }
      this.lbUAmount.Visible = false;
      this.rdCash.Checked = true;
      this.chOtherCharge.Text = CNN.config("OtherChargeText") + "(=" + Globals.StringFormat(this.AllOtherCharge, "$0.00") + ")";
      // setPayType is called directly because setting Checked on a radio that is already checked
      // raises no CheckedChanged, and the cash layout would then not be applied.
      this.setPayType(this.rdCash, 5);
      this.ExtPaygB.Left = this.palPay.Width - this.ExtPaygB.Width;
      // Screens wider than 1079 place the extra pay-type group level with groupBox1; narrower ones
      // place it below. At 1024 or less it is also made visible.
      if (CNN.WinFormWidth > 1079)
        this.ExtPaygB.Top = this.groupBox1.Top;
      else
        this.ExtPaygB.Top = this.groupBox1.Top + this.groupBox1.Height;
      if (CNN.WinFormWidth <= 1024)
        this.ExtPaygB.Visible = true;
      this.wScreenPayType2();
    }

    /// <summary>
    /// Closes the payment panel and drops any coupon applied for this payment. The unpaid amount is
    /// then sent to an LED customer display if one is configured.
    /// </summary>
    private void Button22_Click(object sender, EventArgs e)
    {
      this.palPay.Visible = false;
      this.lbUAmount.Visible = this.AllOrderTotal > 0.0;
      if (this.chkCoupon.Checked)
      {
        this.CurrentCouponAmount = 0.0;
        this.chkCoupon.Checked = false;
        this.chkCoupon.Text = "Coupon";
      }
      if (CNN.WinFormWidth <= 1024)
        this.ExtPaygB.Visible = false;
      if (CNN.intConfig("customerdisplayType") == 1)
        CNN.CustomerDisplayLED1(this.txtUnPaid.Text, "2");
      if (CNN.intConfig("customerdisplayType") != 2)
        return;
      CNN.CustomerDisplayLED2(this.txtUnPaid.Text, "2");
    }

    /// <summary>
    /// Each radio handler maps its button to a fixed pay-type code. CheckedChanged fires on both
    /// check and uncheck, so setPayType handles both states.
    /// </summary>
    private void rdvisa_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdvisa, 1);
    }

    private void rdMaster_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdMaster, 2);
    }

    private void rdAm_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdAm, 3);
    }

    private void rdDis_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdDis, 4);
    }

    private void rdCash_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdCash, 5);
    }

    private void rdGift_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdGift, 6);
    }

    private void rdCheck_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdCheck, 7);
    }

    private void rdHouse_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdHouse, 12);
    }

    private void rdbedit_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdbedit, 8);
    }

    private void rdClub_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdClub, 9);
    }

    private void rdCompl_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdCompl, 10);
    }

    private void rdCart_CheckedChanged(object sender, EventArgs e)
    {
      this.setPayType(this.rdCart, 11);
    }

    /// <summary>
    /// Stores the chosen code in paymenttype and marks the checked button's text, or restores the
    /// plain label when it is unchecked. It then sets which panels are shown for that code.
    /// </summary>
    private void setPayType(RadioButton rdbt, int iPayType)
    {
      if (rdbt.Checked)
      {
        this.paymenttype = iPayType;
        rdbt.FlatStyle = FlatStyle.System;
        rdbt.Text = CNN.hashpayment[iPayType] + "[√]";
      }
      else
      {
        rdbt.FlatStyle = FlatStyle.Standard;
        rdbt.Text = CNN.hashpayment[iPayType];
      }
      // With terminal payment on and card payment off, the credit and NFC method panels stay
      // hidden and terminal pay is forced on for every pay type.
      if (!CNN.boolConfig("creditcardpayment") && CNN.boolConfig("TerminalPay"))
      {
        this.palCredMethod.Visible = false;
        this.paNFCMethod.Visible = false;
        this.chkTerminalPay.Checked = true;
      }
      else
      {
        // Codes 1 to 4 are the card types. They show the credit-method panel only when CreditAPI
        // is 0, and they reset the tendered amount to the unpaid amount.
        this.palCredMethod.Visible = iPayType >= 1 && iPayType <= 4 && CNN.CreditAPI == 0;
        if (iPayType >= 1 && iPayType <= 4)
          this.txtinput.Text = this.txtUnPaid.Text;
      }
      this.paNFCMethod.Visible = false;
      this.palCash.Visible = iPayType == 5;
      // For card types any overpayment is labelled as tip, and for all other types as change.
      if (iPayType >= 1 && iPayType <= 4)
        this.lbchange.Text = CNN.funcLang("Tip");
      else
        this.lbchange.Text = CNN.funcLang("Change");
      // TermCreditPayNotPrintCheck turns off receipt printing for terminal card payments; every
      // other payment falls back to showrecieptafterconfirm.
      if (CNN.boolConfig("TermCreditPayNotPrintCheck"))
      {
        if (iPayType >= 1 && iPayType <= 4 && (this.chkTerminalPay.Checked && !CNN.boolConfig("creditcardpayment")))
          this.chkReceipt.Checked = !CNN.boolConfig("TermCreditPayNotPrintCheck");
        else
          this.chkReceipt.Checked = CNN.boolConfig("showrecieptafterconfirm");
      }
      this.UnsetPayType(rdbt, iPayType);
    }

    /// <summary>
    /// Keeps the main pay types and the extra group (codes 8 to 11) mutually exclusive. They sit in
    /// separate containers, so WinForms does not uncheck one group when a button in the other is
    /// checked.
    /// </summary>
    private void UnsetPayType(RadioButton rdbt, int iPayType)
    {
      if (!this.ExtPaygB.Visible)
        return;
      if (rdbt.Checked)
      {
        // Unchecking these buttons raises their CheckedChanged handlers in turn. Those calls pass
        // an unchecked button, so they reach only the cash-panel step and don't recurse further.
        if (iPayType >= 8 && iPayType <= 11)
        {
          this.rdvisa.Checked = false;
          this.rdMaster.Checked = false;
          this.rdAm.Checked = false;
          this.rdDis.Checked = false;
          this.rdCash.Checked = false;
          this.rdGift.Checked = false;
          this.rdCheck.Checked = false;
          this.rdHouse.Checked = false;
        }
        else
        {
          this.rdbedit.Checked = false;
          this.rdClub.Checked = false;
          this.rdCompl.Checked = false;
          this.rdCart.Checked = false;
        }
      }
      // Any pay type other than cash hides the cash panel.
      if (iPayType == 5)
        return;
      this.palCash.Visible = false;
    }

    /// <summary>
    /// Shows tendered minus unpaid as change, remaining balance or tip, and mirrors the amounts to
    /// the configured customer display.
    /// </summary>
    private void txtinput_TextChanged(object sender, EventArgs e)
    {
      // Empty input is read as 0. A lone "." is replaced with "0", and that edit runs this handler
      // again with a value that parses.
      string input = this.txtinput.Text.Trim() == "" ? "0" : this.txtinput.Text.Trim();
      if (input == ".")
      {
        this.txtinput.Text = "0";
      }
      else
      {
        // Example: with 42.50 unpaid, entering 50 gives 7.50 labelled Change, or Tip when a card
        // type is selected; entering 40 gives -2.50 labelled Rest.
        double change = Convert.ToDouble(input) - Convert.ToDouble(this.txtUnPaid.Text);
        this.txtchange.Text = Globals.StringFormat(change, "0.00");
        this.lbchange.Text = change < 0.0 ? CNN.funcLang("Rest") : CNN.funcLang("Change");
        string changeLabel = "Change";
        if (change < 0.0)
        {
          this.lbchange.Text = CNN.funcLang("Rest");
          changeLabel = "Rest";
        }
        else if (this.rdvisa.Checked || this.rdMaster.Checked || (this.rdAm.Checked || this.rdDis.Checked))
        {
          this.lbchange.Text = CNN.funcLang("Tip");
          changeLabel = "Tip";
        }
        else
        {
          this.lbchange.Text = CNN.funcLang("Change");
          changeLabel = "Change";
        }
        // LED display modes: "0" blanks the display, "2" means the entry equals the amount due
        // exactly, and "3" means any other amount.
        if (CNN.intConfig("customerdisplayType") == 2)
        {
          if (Convert.ToDouble(input) == 0.0)
            CNN.CustomerDisplayLED2("", "0");
          else if (Convert.ToDouble(input) == Convert.ToDouble(this.txtUnPaid.Text))
            CNN.CustomerDisplayLED2(Globals.StringFormat(Convert.ToDouble(input), "0.00"), "2");
          else
            CNN.CustomerDisplayLED2(Globals.StringFormat(Convert.ToDouble(input), "0.00"), "3");
        }
        else if (CNN.intConfig("customerdisplayType") == 1)
        {
          if (Convert.ToDouble(input) == 0.0)
            CNN.CustomerDisplayLED1("", "0");
          else if (Convert.ToDouble(input) == Convert.ToDouble(this.txtUnPaid.Text))
            CNN.CustomerDisplayLED1(Globals.StringFormat(Convert.ToDouble(input), "0.00"), "2");
          else
            CNN.CustomerDisplayLED1(Globals.StringFormat(Convert.ToDouble(input), "0.00"), "3");
        }
        else
        {
          // Without an LED display the amount, payment and result are sent as text lines prefixed
          // with ESC @, the ESC/POS initialise command.
          CNN.setcustomerdisplay("\x001B@\rAmount:" + this.txtUnPaid.Text + "\r\nPayment:" + input + "\r\n" + changeLabel + ":" + this.txtchange.Text);
        }
      }
    }
  }
}

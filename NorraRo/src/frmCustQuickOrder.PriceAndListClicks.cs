/*
 * Computes and displays an order's price breakdown and handles clicks on the order list, the
 * quantity buttons and the send button. ShowPrice reads the detail rows through CNN helpers,
 * applies tax rules by order type and config, adjusts tip and discount, and gets the delivery
 * charge from setDcharge, which can use the distance tiers in CalcDistDcharge. ShowList refreshes
 * the list panel before calling ShowPrice. Row clicks set the "clicked" column through revbut and
 * SaveDataRowToDB, and GetDishIndexID then gathers the selected rows' "indexs" values. All of this
 * shares OrderDetailDataTable, SpecialDetailTable, CNN.ordertable and the price fields PayableSum,
 * PayableTax, taxamount, dcharge, tipAmt and Discount.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using LanriRo;

namespace NorraRo

{
	public partial class frmCustQuickOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Recomputes every total from the default view of OrderDetailDataTable into the form's
		/// price fields, then writes the labels. The steps run in a fixed order. Tax comes before
		/// delivery because delivery-fee tax is added to taxamount. The discount is clamped before
		/// setDcharge because setDcharge compares subtotal plus tax minus discount with
		/// MinDelCharAmt.
		/// </summary>
		internal void ShowPrice()
		{
			// With no detail table loaded the labels keep whatever they showed before.
			if (OrderDetailDataTable == null)
			{
				return;
			}


            // These are reset on every call because later steps add to taxamount with +=. Without
            // the reset, repeated calls would pile up tax.
            tipAmt = 0; taxamount = 0;
            // fee and fee1 are filled from invoicetable, and fee1 later becomes part of tipAmt.
            // fee2 is returned by the fee calculation and is moved from the tax label into the
            // subtotal label.
            double fee = 0, fee1=0,fee2 = 0;
			DataView allrow=OrderDetailDataTable.DefaultView ;
            // IsTaxAfterDiscount picks the variant that takes Discount, so tax is worked out on
            // the discounted amount. Both variants fill PayableSum and PayableTax by reference.
            if (CNN.boolConfig("IsTaxAfterDiscount"))
            {
                fee2 = CNN.caculateorderfeeEx(allrow, Discount, ref PayableSum, ref PayableTax);
            }
            else
            {
                fee2 = CNN.caculateorderfee(allrow, ref PayableSum, ref PayableTax);
            }
			CNN.caculatepaiddishfee(invoicetable.DefaultView ,ref fee,ref fee1);
            // Coupons are looked up only for a saved order. For an unsaved order, CouponList and
            // CouponAmount keep their earlier values.
            if (OrderID > 0) CNN.caculateCoupon(OrderID.ToString(), ref CouponList, ref CouponAmount);
            // A checked chkPaytaxable means the order is tax exempt, so the else branch zeroes
            // both tax fields.
            if (!chkPaytaxable.Checked) 
            { 
                // With AddTaxForDineInOnly set, order type 1 keeps its full tax. Any other type is
                // taxed only on the menu categories listed in MustIncludeTaxMenuCatagory. For
                // example, "3|7" splits into two category ids. An empty setting or an empty order
                // gives zero tax.
                if (CNN.boolConfig("AddTaxForDineInOnly"))
                {
                    if (OrderType == 1)
                    {
                        taxamount = PayableTax;
                    }
                    else
                    {
                        string mencat = CNN.config("MustIncludeTaxMenuCatagory");
                        if (mencat.Length == 0) { taxamount = 0; PayableTax = 0; }
                        else
                        {
                            string[] dis = mencat.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (dis.Length == 0 || allrow.Count == 0) { taxamount = 0; PayableTax = 0; }
                            else
                            {
                                // caculateMustTax replaces fee2 and fills taxamount. PayableTax is
                                // kept equal to taxamount so that later displays and saves agree.
                                fee2 = CNN.caculateMustTax(allrow, ref taxamount, dis);
                                PayableTax = taxamount;
                            }
                        }
                    }
                }
                else
                {
                    taxamount = PayableTax;
                }
 
            }
            else { PayableTax = 0; taxamount = 0; }
            if (_Tip > 0)
            {

                // The tip label shows fee1 from paid dishes plus the gratuity.
                tipAmt = fee1 + dGratuity;
                dGratuity = tipAmt - fee1;
                // This guard stops a division by a near-zero base. When it fails, _Tip keeps its
                // previous value. dcharge here still holds the value from before this call's
                // setDcharge.
                if ((PayableSum + dcharge) > 0.001)
                {
                    _Tip = dGratuity / (PayableSum + dcharge) * 100;
                }
                // Only reached when _Tip is above zero: dGratuity stays as it is, _Tip is
                // recomputed from it as a percent of subtotal plus delivery, and both are written
                // back to the order. Example: gratuity 5.00 on subtotal 45.00 plus delivery 5.00 gives
                // _Tip 10.
                saveGratuity(OrderID);
            }
            else
            {
                // With no tip rate, tipAmt still combines fee1 and the gratuity, but nothing is
                // written back to the order.
                tipAmt = fee1 + dGratuity;
            }
            // The discount is capped at the subtotal and then rounded to cents through a formatted
            // string. For example, Discount 60.00 on PayableSum 45.00 becomes 45.00.
            if (Discount > PayableSum * 1) { Discount = PayableSum * 1; }
            if (Discount != 0) 
                Discount = Convert.ToDouble(Common.Globals.StringFormat(Discount, "0.00"));


			// Only order type 0 carries a delivery charge. Every other type has dcharge forced to
			// zero.
			if(OrderType==0)
			{
				setDcharge(); //calculate delivery
                if (CNN.boolConfig("EnableTaxForDeliveryFee"))
                {
                    // Delivery-fee tax uses the CNN.TAX3 rate. For example, dcharge 5.00 at 0.08
                    // adds 0.40 to taxamount.
                    taxamount += dcharge * CNN.TAX3;
                    PayableTax = taxamount;
                }
			}
			else
			{
				dcharge=0;
			}


            // An empty subtotal zeroes every extra charge so the total reads zero. Otherwise, a
            // delivery subtotal below DeliveryMiniDishAmount is raised to that amount. For
            // example, a minimum of 15 lifts a subtotal of 12 to 15.
            if (PayableSum == 0)
            {
                dcharge = 0;
                tipAmt = 0;
                dGratuity = 0;
                OtherCharge = 0;
            }
            else if (OrderType == 0 && PayableSum < CNN.doubConfig("DeliveryMiniDishAmount"))
            {
                PayableSum = CNN.doubConfig("DeliveryMiniDishAmount");
            }
            // fee2 is shifted from the tax line into the subtotal line. The total below uses the
            // unshifted values, so the grand total does not change.
            lblSubtotal.Text = Common.Globals.StringFormat(PayableSum + fee2, "0.00");
            lblTax.Text = Common.Globals.StringFormat(taxamount - fee2, "0.00");
            // When CNN.OnlyTAX() returns 1111, the shown rate is derived as taxamount / PayableSum
            // * 100. For example, 3.60 on 45.00 shows 8.000%. For any other value, OnlyTAX() times
            // 100 is shown.
            if (CNN.boolConfig("IsPrintTaxPcent") && PayableSum > 0.001)
            {
                double ature = CNN.OnlyTAX() == 1111 ? Math.Round(taxamount / PayableSum * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3);
                ltTax.Text = CNN.funcLang("Tax") + Common.Globals.StringFormat(ature, "0.000") + "%";
            }
            else
            {
                // Without the percent option the label is just the translated "Tax". A translated
                // "(No Tax)" is appended when the order is exempt.
                ltTax.Text = CNN.funcLang("Tax") + ((chkPaytaxable.Checked) ? "(" + CNN.funcLang("No Tax") + ")" : "");
            }
			lblDelievery.Text = Common.Globals.StringFormat(dcharge,"0.00");
			// The discount label is negative and includes coupons. For example, Discount 5 and
			// CouponAmount 2 show -7.00.
			lblDiscountNew.Text = Common.Globals.StringFormat(0-Discount-CouponAmount,"0.00");	
			lblTipDel.Text = Common.Globals.StringFormat(tipAmt ,"0.00");
            // Total = subtotal + delivery + tax - discount + tip - coupon + other charge. For
            // example, 45 + 5 + 3.60 - 5 + 4 - 0 + 0 = 52.60.
            lbconclusion.Text = Common.Globals.StringFormat(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge, "0.00");

            // In split mode "1", the subtotal and tax come from the first row of CNN.ordertable
            // instead of the detail rows. The labels and the total are then redrawn, and _Tip is
            // recomputed and saved. This needs CNN.ordertable to hold at least one row.
            if (splitMode == "1")
            {
                PayableSum = Convert.ToDouble(CNN.ordertable.Rows[0]["subtotal"]);
                taxamount = Convert.ToDouble(CNN.ordertable.Rows[0]["tax"]);
                PayableTax = taxamount;
                if (chkPaytaxable.Checked)
                {
                    PayableTax = 0;
                    taxamount = 0;
                }
                lblSubtotal.Text = Common.Globals.StringFormat(PayableSum, "0.00");
                lblTax.Text = Common.Globals.StringFormat(taxamount, "0.00");
                lbconclusion.Text = Common.Globals.rdm(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge);
                if ((PayableSum + dcharge) > 0.001)
                {
                    _Tip = dGratuity / (PayableSum + dcharge) * 100;
                }
                saveGratuity(OrderID);
                
            }


		}


		/// <summary>
		/// Sets dcharge for a delivery order. It first takes a stored per-customer charge when none
		/// is set and a customer is chosen. Distance tiers are used when DistanceDcharge and
		/// GeoLocation are both configured and no customer charge exists.
		/// </summary>
		private void setDcharge()
		{
			if (dchargeamount < 0.01 && cid != -1) dchargeamount = CNN.getCustomerDcharge(cid);
            if (CNN.DistanceDcharge.Trim().Length > 2 && CNN.GeoLocation.Trim().Length > 2 && dchargeamount < 0.01)
			{
				// DeliveryAddr caches the last address priced. Distance is looked up again only
				// when caddr changes, so repeated ShowPrice calls do not repeat the lookup.
				if ( DeliveryAddr == "" || DeliveryAddr != caddr)
				{
					DeliveryAddr = caddr;
					if ( DeliveryAddr.Trim() != "")
					{
                        dchargeamount = CalcDistDcharge(DeliveryAddr + " " + ccity + "," + czip); 
					}
				}
				if (dchargeamount>0)
				{
					// The small offset before rounding to two places pushes binary values that sit
					// just under a half cent upward.
					dcharge = Math.Round(dchargeamount + 0.00001,2);
				}
			}
            else if ((dcharge < 0.01 && CNN.boolConfig("DeliveryFeeMustNotZero"))  || (TodaysID == 0 && dcharge < 0.01))
            {
                // The fallback charge applies only when the subtotal is positive and subtotal plus
                // tax minus discount is under MinDelCharAmt. The customer's stored charge is
                // preferred, and DefaultDeliveryFee is used otherwise.
                if ((PayableSum) > 0 && (PayableSum + PayableTax - Discount) < CNN.doubConfig("MinDelCharAmt"))
                {
                    if (dchargeamount > 0) { dcharge = Math.Round(dchargeamount + 0.00001, 2); }
                    else
                    { dcharge = Math.Round(CNN.doubConfig("DefaultDeliveryFee") + 0.0001, 2); }
                }
                else { dcharge = 0; }
            }
            // The free-delivery threshold is applied last, over every earlier branch. For example,
            // with MinDelCharAmt 30, a subtotal of 28 and tax of 2.24 give 30.24, so delivery
            // becomes 0.
            if ((PayableSum + taxamount - Discount) >= CNN.doubConfig("MinDelCharAmt"))
            {
                dcharge = 0;
            }
            // A manually entered zero charge stays zero unless DeliveryFeeMustNotZero is set.
            if (boolIndchar && inputdcharge == 0 && !CNN.boolConfig("DeliveryFeeMustNotZero"))
                dcharge = 0;
		}
		
		/// <summary>
		/// Returns the delivery fee for the tier that matches the distance from the store to the
		/// address. Dist stays 0 when any coordinate comes back blank.
		/// </summary>
		private double CalcDistDcharge(string strAddr)
		{
			double strDistanceDcharge=0;
			double Dist=0;
            // GeoLocation must hold two '|'-separated parts. The first part is read as starty and
            // the second as startx.
            string[] origin = CNN.GeoLocation.Trim().Split('|');
            string[] dest = new string[2] { "", "" }; 
			if(CNN.config("MapRouter")=="1")
			{
                dest = CNN.getGeoCoords(strAddr);
                if (origin[0].Trim().Length > 0 && origin[1].Trim().Length > 0 && dest[0].Trim().Length > 0 && dest[1].Trim().Length > 0)
                {
                    double starty = double.Parse(origin[0]);
                    double startx = double.Parse(origin[1]);
                    double endy = double.Parse(dest[0]);
                    double endx = double.Parse(dest[1]);
                    Dist = CNN.CalcDistance(starty, startx, endy, endx);
                }
			}
			else
			{
				// This branch uses the customer fields caddr, ccity and czip rather than strAddr.
				Dist = CNN.MapDistance.getDistance(caddr, ccity, czip);
			}

			// DistanceDcharge is a list of "limit$fee" entries joined by ';'. The first entry in
			// listed order whose limit exceeds Dist wins. If none matches, the last entry's fee
			// applies. For example, with "2$3;5$5;10$8", Dist 4 gives 5 and Dist 12 gives 8.
			// Entries without '$' are skipped.
			string[] DistDic = CNN.DistanceDcharge.Split(';');
			bool bfound=false;
			for(int i=0;i<DistDic.Length;i++)
			{
				string[] DDO= DistDic[i].Split('$');
				if(DDO.Length>1)
				{
					if(Dist < Convert.ToDouble(DDO[0]) && !bfound)
					{
						strDistanceDcharge = Convert.ToDouble(DDO[1]);
						bfound=true;
					}
					if(i == DistDic.Length-1 && Dist>=Convert.ToDouble(DDO[0]) && !bfound)
						strDistanceDcharge = Convert.ToDouble(DDO[1]);
				}
			}
            // A zero tier result is replaced by DefaultDeliveryFee when DeliveryFeeMustNotZero is
            // set.
            if (strDistanceDcharge < 0.01 && CNN.boolConfig("DeliveryFeeMustNotZero")) strDistanceDcharge = CNN.doubConfig("DefaultDeliveryFee");
			return strDistanceDcharge;
		}

		/// <summary>
		/// Ends processes with the given name through CNN.FindAndKillProcess. Any exception is
		/// ignored.
		/// </summary>
		private void KillMapPoint()
		{
			try
			{
				CNN.FindAndKillProcess("mappoint");
			}
			catch
			{}
		}
		/// <summary>
		/// Deletes every *.ptt file in the folder of the given path, not only that file. A file
		/// that fails to delete is skipped so the rest are still removed.
		/// </summary>
		private void DeleteTmpFiles(string tmpFilename)
		{
			FileInfo t = new FileInfo(tmpFilename);
			string[] dirs = Directory.GetFiles(t.DirectoryName,"*.ptt");
			foreach(string dir in dirs)
			{
				try
				{
					File.Delete(dir);
				}
				catch{}
			}
		}

		
		/// <summary>
		/// The list panel is refreshed before pricing so that both reflect the same rows.
		/// </summary>
		private void ShowList()
		{
			refreshPnlist();
			ShowPrice();
		}

        /// <summary>
        /// filter is expected as "name=value". The result is true only when value equals spid as a
        /// string. For example, "cat=12" with spid "12" gives true. An empty filter, or one that
        /// does not split into exactly two parts, gives false.
        /// </summary>
        private bool ifCurrentCat(string spid)
        {
            if (filter == "") return false;
            string[] fl = filter.Split('=');
            if (fl.Length == 2)
            {
                return spid == fl[1];
            }
            else return false;
        }

		/// <summary>
		/// Returns the methodid that all selected dishes share for this special, or 7 when they
		/// differ. 0 means no special row exists. dishindexlist must hold at least one entry.
		/// </summary>
		private int getcolor(int spid)
		{
 			int tstn=getcolor(Convert.ToInt32(dishindexlist[0]), spid);
			foreach(int x in dishindexlist)
			{
				if (tstn!= getcolor(x, spid)) return 7;
			}
			return tstn ;
		}

		private int getcolor(int index, int spid)
		{
			// The lookup uses the two-column primary key (DishIDindex, specialid), which
			// copyDishSpecial also assigns.
			DataRow dr=SpecialDetailTable.Rows.Find(new object[]{index,spid});
			if(dr==null)
			{
				return 0;
			}
			else return Convert.ToInt32(dr["methodid"]);
		}

		#region new special format

		#region plSubMenu

		private void btnSubMenuClose_Click(object sender, System.EventArgs e)
		{
            plSubMenu.Visible = false;
		}
		#endregion

		#region events

		/// <summary>
		/// Only sets the in-memory "clicked" flag and writes nothing to a database. If the row was
		/// Unchanged, AcceptChanges keeps the toggle from showing as a pending edit. Added or
		/// modified rows keep their state.
		/// </summary>
		private void SaveDataRowToDB(DataRow myDataRow, bool b)
		{
			bool newDataRow = (myDataRow.RowState == DataRowState.Unchanged);
			myDataRow["clicked"] = b;

			if (newDataRow)
			{
				myDataRow.AcceptChanges();
			}
		}

		private void SaveDataRowToDB(DataRowView dvrow, bool b)
		{
			SaveDataRowToDB(dvrow.Row, b);
		}

		#endregion

		#region help funcs
		/// <summary>
		/// Returns "indexs" for every visible row in view order, whether or not it is clicked.
		/// </summary>
		private ArrayList GetDishIndexIDForSp()
		{
			ArrayList indexes = new ArrayList();
			foreach(DataRowView dvrow in OrderDetailDataTable.DefaultView)
			{
				indexes.Add(dvrow["indexs"]);
			}
			return indexes;
		}
		#endregion
		#endregion

		#region new events

		/// <summary>
		/// click list button event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void listbnclick(object sender,EventArgs e)
		{
			// The button's Name holds the row index as digits.
			int index=int.Parse(((Button)sender).Name);
			string dishid=OrderDetailDataTable.Rows[index]["DishID"].ToString(); 
            if (CNN.isSubItem(dishid))
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"])) { return; }
            }
			// moreSpShow takes a one-based position.
			moreSpShow(index+1);
            IsSubStitute = false;
			revbut(index);
			refreshPnlist();
            dishindexlist = GetDishIndexID(false);
            // In multi-select, if the toggle left no row selected and this row is unfinished, it
            // is toggled back. This way a click cannot deselect the last selectable row.
            if (dishindexlist.Count == 0 && MultiSelect && !CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]))
            {
                revbut(index);
                refreshPnlist();
                dishindexlist = GetDishIndexID(false);
            }
		}

        /// <summary>
        /// click qty button event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listbnclickQ(object sender, EventArgs e)
        {
            frmShowMess fc;
            if (OrderID > 0)
            {
                // A paid order refuses quantity edits when PaidedOrderNotModify is set.
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    fc = new frmShowMess("This Order is Paided!", 5);
                    fc.ShowDialog();
                    fc.Dispose();
                    return;
                }
            }
            // Quantity buttons are named "Qty" followed by the row index.
            int index = int.Parse(((Button)sender).Name.Replace("Qty", ""));
            // In multi-select the quantity button only toggles the selection. In single mode it
            // opens quantity entry.
            if (MultiSelect)
            {
                revbut(index);
                refreshPnlist();
            }
            else
            {
                // A blank button text clears "deleted" first, so a row that setQty marked deleted
                // can be edited again.
                if (((Button)sender).Text == "")
                {
                    OrderDetailDataTable.Rows[index]["deleted"] = 0;
                }
                ClickQ(index);
            }
        }
       
        /// <summary>
        /// Refuses finished sub items. Finished rows, and orders with a printed check, need a
        /// manager login when DeleteDishNeedManagerPassword is set. If the login is cancelled,
        /// nothing changes.
        /// </summary>
        private void ClickQ(int index)
        {
            string DishID = OrderDetailDataTable.Rows[index]["DishID"].ToString();
            if (CNN.isSubItem(DishID))
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"])) { return; }
            }
            if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) || (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]))) && CNN.boolConfig("DeleteDishNeedManagerPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())
                {
                    return;
                }                        
            }
            revbut(index);
            refreshPnlist();
            setQty(index);
        }
		/// <summary>
		/// rev button color
		/// </summary>
		/// <param name="index"></param>
		private void revbut(int index)
		{
			// Single-select clears every flag through ClearFlag and then marks this row.
			// Multi-select flips this row's flag.
			DataRowView dvrow=OrderDetailDataTable.DefaultView[index];
			if ( ! MultiSelect ) 
			{ 
				ClearFlag();
                SaveDataRowToDB(dvrow, true); 
			}   
			else
			{
                SaveDataRowToDB(dvrow, !Convert.ToBoolean(dvrow["clicked"]));
			}
		}

		/// <summary>
		/// show quantity input window
		/// </summary>
		/// <param name="index"></param>
		private void setQty(int index)
		{
			// The original quantity string is kept so it can be compared with the new value after
			// entry.
			String Qty= OrderDetailDataTable.Rows[index]["quantity"].ToString();
			string DishID = OrderDetailDataTable.Rows[index]["dishID"].ToString ();
			bool finished=false;
			// For a saved order, a row counts as finished when it was sent or when the check was
			// printed.
			if(OrderID >-1) finished = CNN.GetBoolean (OrderDetailDataTable.Rows[index]["finished"])  || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]); 
			string dishname = "";

			CNN.getDishName(DishID, ref dishname) ;
            if (dishname.Length > 1)
            {
                // Drops a two-character suffix that starts with ':'. For example, "Soup:A" becomes
                // "Soup".
                if (dishname.Substring(dishname.Length - 2, 1) == ":") dishname = dishname.Substring(0, dishname.Length - 2);
            }
			frmNumInput frmNum = new frmNumInput();
			frmNum.showTitle = CNN.funcLang("Enter Quantity") + "," + dishname;
			frmNum.IsShowDot = true;
            frmNum.showDeleAll = true;
			frmNum.value = Qty;
			frmNum.ShowDialog();

			// status is true only when the entry was confirmed.
			if (frmNum.status)
			{
				EditSuatu = true;
				double t = double.Parse(frmNum.value);
				// A zero quantity marks a finished row of a saved order as deleted, which keeps
				// the row. Any other row gets quantity 0 and goes through ProcessDetail.
				if (t < 0.001)
				{
					if(OrderID != -1 && finished)
					{				
                        OrderDetailDataTable.Rows[index]["deleted"] = 1;
					}
					else
					{
						OrderDetailDataTable.Rows[index]["quantity"] = t;
						ProcessDetail();
					}
				}
				else
				{
					OrderDetailDataTable.Rows[index]["quantity"] = t;
                    // Lowering a finished row's quantity splits off the difference through
                    // splitorderdelete. For example, going from 3 to 1 passes 2. The row is found
                    // by key index+1.
                    if (finished && Convert.ToDouble(Qty) > t)
					{
						DataRow rowtmp= OrderDetailDataTable.Rows.Find(index+1);
						
						SaveDataRowToDB(CNN.splitorderdelete(rowtmp, index, OrderDetailDataTable, SpecialDetailTable, Convert.ToDouble(Qty)-t, OrderID),false);
					}
				}

				// Edits are committed before ProcessDetailComb and before ShowList redraws and
				// reprices.
				OrderDetailDataTable.AcceptChanges();
				ProcessDetailComb();
				ShowList();
			}
			frmNum.Dispose();
		}
        /// <summary>
        /// Collects "indexs" for clicked unfinished rows. With IsAddAfterSendAll, clicked finished
        /// rows are also collected when vAddSign is false. When vAddSign is true they are added
        /// again as new dishes instead, with their specials copied to the new index.
        /// </summary>
        private ArrayList GetDishIndexID(bool vAddSign)
        {
            ArrayList indexes = new ArrayList();
            string dishid;
            foreach (DataRowView dvrow in OrderDetailDataTable.DefaultView)
            {
                if (Convert.ToBoolean(dvrow["clicked"]) && !CNN.GetBoolean(dvrow["finished"]))
                {
                    indexes.Add(dvrow["indexs"]);
                }
                else if ( !vAddSign && Convert.ToBoolean(dvrow["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dvrow["finished"]))
                {
                    indexes.Add(dvrow["indexs"]);
                }
                else if (vAddSign && Convert.ToBoolean(dvrow["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dvrow["finished"]))
                {
                    dishid = Convert.ToString(dvrow["dishID"]);
                    // A buffet dish that fails the buffet-price check shows a message and is
                    // skipped.
                    if (!GlobalFunctions.isBuffetDishAdd(dishid,OrderType,  OrderDetailDataTable))
                    {
                        frmShowMess fcs = new frmShowMess("Please Select  Buffet price first.", 5);
                        fcs.ShowDialog();
                        fcs.Dispose();
                        continue;

                    }
                    // A dish outside its serving time is skipped. Its name is added once to
                    // OutTimeDish, separated by three spaces.
                    if (GlobalFunctions.isDishOutTime(dishid))
                    {
                        string dname="";
                        bool ntax =false,nspecial=false ;

                        CNN.getDishName(dishid, ref dname,ref ntax,ref nspecial);
                        if (OutTimeDish.IndexOf (dname)==-1)
                        {
                            OutTimeDish = OutTimeDish + "   " + dname; 
                        }

                        continue;

                    }
                    AddDish(Convert.ToString(dvrow["dishID"]), Convert.ToDouble(dvrow["fee"]));
                    int newindex = getCurrentNewDishIndex();
                    // Specials are copied only when a positive new dish index was recorded.
                    if (newindex > 0)
                    {
                        copyDishSpecial(OrderID, newindex, int.Parse(dvrow["indexs"].ToString()));
                    }
                }
            }
            return indexes;
        }

        /// <summary>
        /// Unlike GetDishIndexID, this returns every clicked row, finished or not, with no config
        /// checks.
        /// </summary>
        private ArrayList GetSelectDishIndexID()
        {
            ArrayList indexes = new ArrayList();
            foreach (DataRowView dvrow in OrderDetailDataTable.DefaultView)
            {
                if (Convert.ToBoolean(dvrow["clicked"]))
                {
                    indexes.Add(dvrow["indexs"]);
                }
            }
            return indexes;
        }

        public int getCurrentNewDishIndex()
        {
            return currentNewDishIndex;
        }

        /// <summary>
        /// Copies all special rows of one dish index to another on the server with an
        /// insert-select. It then reloads SpecialDetailTable for the field OrderID and reassigns
        /// the two-column primary key that Rows.Find needs. If the fill fails, an error dialog is
        /// shown and the connection is still closed.
        /// </summary>
        private void copyDishSpecial(int pOrderID,int newDishIndex, int oldDishIndex)
        {
            MyDBC custngConn = new MyDBC();
            string strSQL="insert into specialdetails(oid, dishidindex, specialid, methodid, subfee,item,addid) "
                        +" select oid, " + newDishIndex + ", specialid, methodid, subfee,item,addid from specialdetails "
                        +" where oid= " + pOrderID + " and dishidindex="+oldDishIndex;
            custngConn.UpdateDB(custngConn.Mysqlconn, strSQL);            
            string strSQL2 = "select sd.*  from specialdetails  sd where oid=" + OrderID ;
            try
            {
                custngConn.TableFill(custngConn.Mysqlconn, strSQL2, ref SpecialDetailTable);
                SpecialDetailTable.PrimaryKey = new DataColumn[] { SpecialDetailTable.Columns["DishIDindex"], SpecialDetailTable.Columns["specialid"] };
            }
            catch
            {
              frmShowMess showmessfrm1 = new frmShowMess( "Fill SpecialDetail Eror",true);
               showmessfrm1.ShowDialog();
               showmessfrm1.Dispose();
            }
            custngConn.Mysqlconn.Close();
            custngConn.Mysqlconn.Dispose();
            custngConn = null;
        }

        /// <summary>
        /// Acts only for a saved order. It writes the gratuity with four decimals and writes _Tip
        /// as tipRateBeforePay. CNN.ordertable is then reloaded through GetOrderInfoAndLock so
        /// later reads see the new values.
        /// </summary>
        private void saveGratuity(int OrderID)
        {
            if (OrderID > 0)
            {
                MyDBC custngConn = new MyDBC();

                string strSQL = "update  orders set Gratuity="
                            + Common.Globals.StringFormat(dGratuity, "0.0000") +
                            ", tipRateBeforePay ="
                            + _Tip
                            + " where OrderID=" + OrderID;
                custngConn.UpdateDB(custngConn.Mysqlconn, strSQL);
                bool blLockedByUser = false;
                bool blLockedByOther = false;
                CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref blLockedByUser, ref blLockedByOther);
                custngConn.Mysqlconn.Close();
                custngConn.Mysqlconn.Dispose();
                custngConn = null;

            }
        }

		#endregion 


        private void EmailSend()
        {
            string emails = CNN.config("Email");
            // Mail goes out only for delivery orders, only when the Email setting is non-empty and
            // only when a customer is chosen. Recipients are split on commas and empty entries are
            // dropped.
            if (OrderType == 0 && emails.Length > 0 && cid > -1)
            {
                string[] alEmails = emails.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (alEmails.Length > 0)
                {
                    Mail x = new Mail();
                    string content = CNN.resname + "<br />";
                    // Quotes are stripped from the server date string before it is used in the
                    // body and the subject.
                    string odt = CNN.GetDateStr(MainLib.GetServerDateTime()).Replace("'", "");
                    content += odt + "<br />";
                    content += "<br />" + CNN.OrdertypesEn[OrderType] + " #" + TodaysID+"<br /><br />";
                    content += "-------------------------------- <br />";
                    content += "Customer Information <br />";
                    content += "--------------------------------  <br />";
                    content += cname + "  <br />";
                    content += cphone + " <br />";
                    // The address string is used both in the map link and in the static map image
                    // URL.
                    string destaddr = caddr + "," + ccity + "," + czip + "  <br />";
                    content += destaddr + "  <br />";
                    content += "<a href='http://maps.google.com/maps?saddr=" + CNN.Origin + "&daddr=" + destaddr + "'>(MAP Path)</a> <br />";
                    content += "<img  alt='Customer Map' src='http://maps.google.com/maps/api/staticmap?center=" + destaddr + 
                             "zoom=17&size=600x600&maptype=roadmap&markers=red|" + destaddr + "&sensor=false ' />  <br />";
                    content += "--------------------------------  <br />";
                    content += "Dishes<br />";
                    content += "-------------------------------- <br />";
                    string dishID = "";
                    string dishName = "";
                    foreach (System.Data.DataRow r in OrderDetailDataTable.Rows)
                    {
                        bool isDel = CNN.GetBoolean(r["deleted"]);
                        dishID = r["DishID"].ToString();
                        int dshidindex=Convert.ToInt32(r["indexs"]);
                        // Rows marked deleted are left out. Each listed dish is followed by its
                        // specials, ordered by addid.
                        if (!isDel)
                        {
                            if (CNN.getDishName(dishID, ref dishName))
                            {
                                content += dishName + " <br />";
                                DataRow[] r1 = SpecialDetailTable.Select("DishIDindex=" + dshidindex,"addid");
                                for (int i = 0; i < r1.Length; i++)
                                {
                                    int spid = Convert.ToInt32(r1[i]["specialid"]);
                                    string spname = "";
                                    CNN.getspecialname(spid, ref spname ,CNN.enLang );
                                    int methodid = Convert.ToInt32(r1[i]["methodid"]);
                                    content += "&nbsp;&nbsp;&nbsp;&nbsp;" + CNN.getSpecialMethod(methodid).Trim() + " " + spname.Trim() + " <br />";
                                }
                            }
                        }
                    }
                    content += "--------------------------------  <br />";
                    content += "Sub-Total:" + Common.Globals.StringFormat(PayableSum, "0.00") + " <br />";
                    // Amounts under 0.01 are left out of the summary.
                    if (taxamount > 0.01)
                    {
                        content += "Tax:" + Common.Globals.StringFormat(taxamount, "0.00") + "  <br />";
                    }
                    if (dcharge > 0.01)
                    {
                        content += "Delivery Charge:" + Common.Globals.StringFormat(dcharge, "0.00") + "  <br />";
                    }
                    if (tipAmt > 0.01)
                    {
                        content += "Tip:" + Common.Globals.StringFormat(tipAmt, "0.00") + "  <br />";
                    }
                    if (Discount + CouponAmount > 0.01)
                    {
                        content += "Discount:" + Common.Globals.StringFormat(Discount + CouponAmount, "0.00") + "  <br />";
                    }
                    // The mailed total is subtotal + tax + delivery + tip - (discount + coupon).
                    content += "Total:" + Common.Globals.StringFormat(PayableSum + taxamount + dcharge + tipAmt - (Discount + CouponAmount), "0.00") + "  <br />";
                    x.send(alEmails,"POS: " + CNN.OrdertypesEn[OrderType] + " #" + TodaysID+" ("+odt+")", content);
                }
            }
        }

		/// <summary>
		/// Saves the order, prints it, optionally mails it, starts a new order and moves to the
		/// configured page. The button is disabled while this runs. bfinish records whether the
		/// order was already sent before SaveOrder.
		/// </summary>
		private void bnsendall_Click(object sender, System.EventArgs e)
        {
            // An empty order or a payment in progress returns at once, leaving the button
            // untouched.
            if (OrderDetailDataTable.Rows.Count == 0) return;
			if(isPayOrder) return;
            palSpecialList.Visible = false;
            bool bfinish = false;
			bnsendall.Enabled=false;
            if (!(OrderID == -1))
            {
                bfinish = CNN.getOrderFinish(OrderID) == 1 ? true : false;
            }

			// If SaveOrder fails, printing, mail and the new order are skipped, but the navigation
			// below still runs.
			if ( SaveOrder(true, 1) )
			{
                if (CNN.boolConfig("IsPrintLabel"))
                {
                    // Labels print only for saved orders that are not type 1.
                    if (OrderID > 0 && OrderType != 1)
                    {
                        printLabel(OrderID);
                        printLabel2(OrderID);
                    }
                }
                if (bfinish)
                {
                    // For an order that was already sent, rows with finished=0 are the newly added
                    // items.
                    DataRow[] drs = OrderDetailDataTable.Select(" finished =0 ");
                    // New items, or RePrintNoNeedConfirm, trigger an immediate reprint.
                    // TempOnlyNewMenuInReprint is set only when new items exist.
                    if (CNN.boolConfig("RePrintNoNeedConfirm") || drs.Length > 0)
                    {
                        if (drs.Length > 0)
                        {
                             CNN.TempOnlyNewMenuInReprint =CNN.boolConfig("OnlyNewMenuInRePrint") || CNN.boolConfig("OnlyNewMenuInRePrintKitchen");
                        }
                        // OrderTypeNoPrintPackage is searched as plain text for the type digit.
                        // For example, "2,3" suppresses printing for types 2 and 3.
                        if (CNN.config("OrderTypeNoPrintPackage").IndexOf (OrderType.ToString())==-1) RePrintOrderPackage(true);
                    }
                    else
                    {
                        frmShowMess fc = new frmShowMess(-1, "Do you want to send your order to kitchen again?", (CNN.boolConfig("OnlyNewMenuInRePrint") || CNN.boolConfig("OnlyNewMenuInRePrintKitchen")) && drs.Length > 0, CNN.funcLang("Only New Menu In RePrint?"));
                        fc.ShowDialog();
                        int re = fc.Result;
                        CNN.TempOnlyNewMenuInReprint =false;
                        fc.Dispose();
                        // A result of -1 cancels, re-enables the button and leaves before the
                        // new-order step. A result of 1 reprints.
                        if (re == -1)
                        {
                            bnsendall.Enabled = true;
                            return;
                        }
                        else if (re == 1)
                        {
							if (CNN.config("OrderTypeNoPrintPackage").IndexOf (OrderType.ToString())==-1) RePrintOrderPackage(true);
                        }
                    }
                    // The temporary reprint flag goes back to the OnlyNewMenuInRePrint setting.
                    CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint");

                }
                else
                {
                    // On the first send the order is printed, then the order and its details are
                    // marked finished.
                    if (CNN.config("OrderTypeNoPrintPackage").IndexOf (OrderType.ToString())==-1) PrintOrderPackage(true);
                    SetOrderFinish();
                    SetOrderDetailFinish();

                    // With more than one split, each sub order id from SplitSubOrder is loaded
                    // into the form, shown, printed and marked finished. After the loop OrderID
                    // holds the last sub order, which is the one mailed and unlocked below.
                    if (splitNum > 1)
                    {
                        DataTable tmptable = new DataTable();
                        tmptable = CNN.SplitSubOrder(OrderID);
                        for (int i = 0; i < tmptable.Rows.Count; i++)
                        {
                            OrderID = Convert.ToInt32(tmptable.Rows[i]["newID"]);
                            ReLoadOrder();
                            ShowList();
                            if (CNN.config("OrderTypeNoPrintPackage").IndexOf (OrderType.ToString())==-1) PrintOrderPackage(true);
                            SetOrderFinish();
                        }

                    }
                }

                EmailSend();

                if (!(OrderID == -1))
                    GlobalFunctions.UnLockOrder(OrderID);

                NewOrder();

            }
            bnsendall.Enabled = true;
            // MainLoadTable is cleared for any order that is not type 1.
            if (OrderType != 1) MainLoadTable = false;
            if (!CNN.boolConfig("StayOnOrderPageAfterSendAll"))
            {
                // For a type 1 order, DefaultLoadPage is reset from config unless it is already 2.
                if (CNN.DefaultLoadPage != 2 && OrderType == 1) CNN.DefaultLoadPage = CNN.intConfig("DefaultLoadPage");
                // Page 2, or MainLoadTable, opens the table form, recreating it if it was
                // disposed. Auto-refresh is turned on and this form is hidden.
                if (CNN.DefaultLoadPage == 2 || MainLoadTable)
                {
                    ClearOrder();
                    if (CNN.TableForm.IsDisposed)
                    {
                        CNN.TableForm = new frmtableSelect();
                        CNN.TableForm.MdiParent = MdiParent;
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
                        WaiterID = -1; CNN.WaiterID = -1;
                        lbWaiter.Text = "";
                    }
                    if (CNN.HomeForm.IsDisposed)
                    {
                        CNN.HomeForm = new frmMainMenu();
                        CNN.HomeForm.MdiParent = MdiParent;
                    }
                    CNN.HomeForm.Show();
                    CNN.HomeForm.Activate();
                    CNN.HomeForm.BringToFront();
                    this.Hide();
                }
            }
			
            bnsendall.Enabled = true;
            // Multi-select switches back off unless MenuMultiSelect is configured.
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
		}
	}
}

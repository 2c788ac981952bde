/*
 * Draws one income report page: a header with the name, title, optional print time and the st/et
 * range, then every paid order from mydatatable and, when CNN.PrtUnPaid is set, every unpaid order
 * from unchecktable. Both tables are filtered by the same filter string. Each order prints its
 * date, order number and type, waiter, table for order type 1, its item lines with specials, and a
 * total. One database connection serves all per-order detail loads and is closed after the last
 * order. The running vertical position y is passed by ref to every drawing helper, and
 * HasMorePages is never set, so the whole report goes on a single page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using CommonBase;

namespace NorraRo
{
	public partial class frmIncomeReport : frmReport
	{
		/// <summary>
		/// The PrintPage event is raised for each page to be printed.
		/// </summary>
		protected void PrintSimpleReportDoc_PrintPage(object sender, PrintPageEventArgs e)
		{
			// fnt2 is used only for the report title line.
			Font fnt2 = new Font("GulimChe",14,CNN.font_Bold);
			DataView dv = mydatatable.DefaultView;
			// This sets the RowFilter on the table's shared DefaultView, so the filter stays
			// applied to that view after printing.
			dv.RowFilter = filter;
            IDbConnection conn;
            // The same connection is passed to every detail load in both sections.
            conn = GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());


			// y is the current vertical drawing position. Each writeLine2e, writestring2e and
			// spe2e call takes it by ref and moves it down.
			float y = 0 ;
			float left= 0 ;
			string strdish_fn;
			string dishPrintName;
			string dishName = "";


			CNN.writeLine2e(e.Graphics,CNN.resname,fnt,1,left,ref y,false);
			CNN.writeLine2e(e.Graphics,"Income Report:",fnt2,1,left,ref y,false);
			if(CNN.IncomeReportPrintCurrentTime) 
			{
				CNN.writeLine2e(e.Graphics,"Current's Time: ",fnt,1,left,ref y,false);
				CNN.writeLine2e(e.Graphics,DateTime.Now.ToString(),fnt,1,left,ref y,false);
			}
			// st and et are printed as they stand, with no date formatting here.
			CNN.writeLine2e(e.Graphics,"  From "+ st,fnt,1,left,ref y,false);
			CNN.writeLine2e(e.Graphics,"  To "+ et,fnt,1,left,ref y,false);
			CNN.writeLine2e(e.Graphics," ",fnt,1,left,ref y,false);

			CNN.writeLine2e(e.Graphics,"PAID ORDERS:",fnt,1,left,ref y,false);
			// When the view is empty, only the placeholder prints and the loop below runs zero
			// times.
			if(dv.Count==0)
			{
				CNN.writeLine2e(e.Graphics,"  No paid order.",fnt,1,left,ref y,false);

			}
			for(int i=0;i<=dv.Count-1;i++)
			{

				DataRow dr = dv[i].Row;
				CNN.spe2e(e.Graphics,ref y);
				
				// Convert.ToInt32 throws on DBNull, so these order columns must hold values.
				int waiterid = Convert.ToInt32(dr["WaiterID"]);
				int ordertype = Convert.ToInt32(dr["OrderType"]);
				int todaysid = Convert.ToInt32(dr["TodaysID"]);
				int orderid = Convert.ToInt32(dr["OrderID"]);


				string tables = Convert.ToString(dr["Tables"]);
				double Tax = Convert.ToDouble(dr["Tax"]);
				double dcharge = Convert.ToDouble(dr["dcharge"]);
				double discount = Convert.ToDouble(dr["discount"]);
				double Subtotal = Convert.ToDouble(dr["Subtotal"]);

				DateTime timStamp = Convert.ToDateTime(dr["TimStamp"]);

				CNN.writeLine2e(e.Graphics,"Date: "+ timStamp.ToLongDateString(),fnt,1,left,ref y,false);
				// The printed order number is todaysid. orderid is used only to load the order's
				// detail and special rows.
				string disp = "Order #:"+todaysid+" " +CNN.Ordertypes(ordertype);
				CNN.writeLine2e(e.Graphics,disp,fnt,2,left,ref y,false);
                // When IncomeReportSampleDineNoPrintWaiter is set, orders of type 1 skip the
                // waiter line. Other types still print it when a waiter is set and found.
                if (!(CNN.IncomeReportSampleDineNoPrintWaiter && ordertype == 1))
                {
                    if (waiterid != 0)
                    {
                        // Rows.Find needs emdatatable to have a primary key on the waiter ID. A
                        // waiter missing from the table prints no waiter line.
                        DataRow dr2 = CNN.emdatatable.Rows.Find(waiterid);
                        if (dr2 != null)
                        {
                            string waitername = dr2["lname"].ToString() + " "
                                + dr2["fname"].ToString();
                            disp = "Waiter: " + waitername;
                            CNN.writeLine2e(e.Graphics, disp, fnt, 1, left, ref y, false);
                        }
                    }
                }
				if(ordertype == 1)
				{
					CNN.writeLine2e(e.Graphics,"Table: "+ tables,fnt,1,left,ref y,false);
				}

				// Both fields are cleared before reloading. The loops below read them, so each
				// load must assign its field, or the loop throws.
				currentOrderDetails = null;
				loadOrderDetailByOrderID(conn,orderid);

				currentSpecialDetail = null;
				loadOrderSpecialByOrderID(conn,orderid);

				for(int j =0;j<=currentOrderDetails.Rows.Count-1; j++)
				{
					DataRow dodr = currentOrderDetails.Rows[j];
					// The voided marker prints only when a line is both finished and deleted. A
					// deleted line that is not finished gets no marker but is still priced at
					// zero.
					if(CNN.GetBoolean(dodr["finished"]) && CNN.GetBoolean(dodr["deleted"]))
					{
						CNN.writeLine2e(e.Graphics,"------ Voided ------",fnt,1,left,ref y,false);
					}

					string dishid = dodr["DishID"].ToString();
					int dishindex = Convert.ToInt32(dodr["indexs"]);

					double quantity = Convert.ToDouble(dodr["quantity"]);
					double dishprice = Convert.ToDouble(dodr["dishprice"]);
					bool freedish = CNN.GetBoolean(dodr["freedish"]);

					double fee = Convert.ToDouble(dodr["fee"]);

					dishName = CNN.get_DishDesc(dishid);

					strdish_fn = "";
					dishPrintName = "";
					// get_DishName fills both ref strings. Only dishPrintName is drawn here.
					CNN.get_DishName(dishid,ref strdish_fn,ref dishPrintName);
					dishName = CNN.get_DishDesc(dishid);

					double dishtotalmoney;
					// Deleted lines count as zero. Otherwise, for example, price 5, fee 1 and
					// quantity 2 give (5+1)*2 = 12.
					if(CNN.GetBoolean(dodr["deleted"]))
					{
						dishtotalmoney = 0;
					}
					else
					{
						dishtotalmoney = (dishprice+fee)*quantity;
					}


					if(quantity == 1)
					{
						CNN.rdstr("",2);
					}
					else
					{
						CNN.rdstr(quantity.ToString(),4);
						if(CNN.IsScaleItem(dishName))
						{
							CNN.rdstr("",2);
						}

					}

					// The dish name is drawn at CNN.dishpos, and the price follows at
					// CNN.pricepos.
					CNN.writestring2e(e.Graphics,dishPrintName,18,fnt,CNN.dishpos,ref y,false);

					string dframe;
					// Free dishes show FREE in place of the computed amount.
					if(freedish)
						dframe="FREE";
					else
						dframe = CNN.rdm(dishtotalmoney);
					
					CNN.writeLine2e(e.Graphics,dframe,fnt,1,CNN.pricepos,ref y,false);


					// The extra line from SetScalePrintString is drawn at x = 30, and only when
					// the dish has a non-empty description.
					if(dishName != "")
					{
						string prtdfn = string.Empty;
						prtdfn = CNN.SetScalePrintString(dishName,quantity,dishprice);						
						CNN.writeLine2e(e.Graphics,prtdfn,fnt,1,30,ref y,false);
					}


					DataRow[] drs;
					// Specials are matched by the detail's indexs value, not by dish ID, so two
					// lines of the same dish keep their own specials.
					drs = currentSpecialDetail.Select("DishIDindex="+dishindex);
					foreach(DataRow drspec in drs)
					{
						int specialid = Convert.ToInt32(drspec["specialid"]);
						int methodid = Convert.ToInt32(drspec["methodid"]);
						double subfee = Convert.ToDouble(drspec["subfee"]);

						string sfname = "";
						CNN.getspecialname(specialid,ref sfname, "en-US");

						// CNN.specialMethod is indexed by methodid. The text is drawn with
						// specialFnt at sppos.
						e.Graphics.DrawString(CNN.specialMethod[methodid]+" "+sfname+" "+CNN.rdm(subfee),
							specialFnt, 
							Brushes.Black, 
							sppos, 
							y);
		
						// DrawString does not move y, so the line height is added by hand,
						// measured with fnt rather than specialFnt.
						y += fnt.GetHeight(e.Graphics);
					}
				}
				float new_left;
				new_left = left + 20;
				// The total comes from the order row, not from the printed lines. For example,
				// Subtotal 20, Tax 1.6, dcharge 3 and discount 2 give 22.6. It is indented 20
				// units from left.
				CNN.writeLine2e(e.Graphics,CNN.rdstr("Total:",pwidth)+CNN.rdm(Subtotal+Tax+dcharge-discount),fnt,1,new_left,ref y,false); 
				// The CRLF line leaves a gap before the next order.
				CNN.writeLine2e(e.Graphics,GlobalConstants.CRLF,fnt,1,left,ref y,false);
			}
			// This separator closes the paid section whether or not any orders printed.
			CNN.spe2e(e.Graphics,ref y);

			// The unpaid section reuses the same filter on a second table. Unlike the paid
			// section, it always prints the waiter when one is set and found.
			if(CNN.PrtUnPaid) 
			{
				CNN.writeLine2e(e.Graphics," ",fnt,1,left,ref y,false);
				CNN.writeLine2e(e.Graphics,"  ************************ ",fnt,1,left,ref y,false);
				CNN.writeLine2e(e.Graphics,"UNPAID ORDERS:",fnt,1,left,ref y,false);
				// This applies the same filter string to unchecktable's DefaultView, so both
				// sections cover the same selection.
				DataView dvuc = unchecktable.DefaultView;
				dvuc.RowFilter = filter;
				if(dvuc.Count==0)
				{
					CNN.writeLine2e(e.Graphics,"  No unpaid order.",fnt,1,left,ref y,false);

				}

				for(int i=0;i<=dvuc.Count-1;i++)
				{
					DataRow dr = dvuc[i].Row;
					CNN.spe2e(e.Graphics,ref y);

					int waiterid = Convert.ToInt32(dr["WaiterID"]);
					int ordertype = Convert.ToInt32(dr["OrderType"]);
					int todaysid = Convert.ToInt32(dr["TodaysID"]);
					int orderid = Convert.ToInt32(dr["OrderID"]);


					string tables = Convert.ToString(dr["Tables"]);
					double Tax = Convert.ToDouble(dr["Tax"]);
					double dcharge = Convert.ToDouble(dr["dcharge"]);
					double discount = Convert.ToDouble(dr["discount"]);
					double Subtotal = Convert.ToDouble(dr["Subtotal"]);

					DateTime timStamp = Convert.ToDateTime(dr["TimStamp"]);
					CNN.writeLine2e(e.Graphics,"Date: "+ timStamp.ToLongDateString(),fnt,1,left,ref y,false);
					string disp = "Order #:"+todaysid + " "+ CNN.Ordertypes(ordertype);
					CNN.writeLine2e(e.Graphics,disp,fnt,2,left,ref y,false);
					// The unpaid waiter lookup has no order-type check, unlike the paid section.
					if(waiterid != 0 )
					{
						DataRow dr2 = CNN.emdatatable.Rows.Find(waiterid);
						if(dr2 != null)
						{
							string waitername = dr2["lname"].ToString() +" "
								+ dr2["fname"].ToString();
							disp = "Waiter: "+waitername;
							CNN.writeLine2e(e.Graphics,disp,fnt,1,left,ref y,false);
						}
					}

					if(ordertype == 1)
					{
						CNN.writeLine2e(e.Graphics,"Table: "+ tables,fnt,1,left,ref y,false);
					}


					currentOrderDetails = null;
					// The detail fields are reloaded for each unpaid order, just as in the paid
					// loop.
					loadOrderDetailByOrderID(conn,orderid);
					currentSpecialDetail = null;
					loadOrderSpecialByOrderID(conn,orderid);


					for(int j =0;j<=currentOrderDetails.Rows.Count-1; j++)
					{
						DataRow dodr = currentOrderDetails.Rows[j];

						if(CNN.GetBoolean(dodr["finished"]) && CNN.GetBoolean(dodr["deleted"]))
						{
							// Voided lines get the same marker rule as in the paid section.
							CNN.writeLine2e(e.Graphics,"------ Voided ------",fnt,1,left,ref y,false);
						}

						string dishid = dodr["DishID"].ToString();
						int dishindex = Convert.ToInt32(dodr["indexs"]);

						double quantity = Convert.ToDouble(dodr["quantity"]);
						double dishprice = Convert.ToDouble(dodr["dishprice"]);
						bool freedish = CNN.GetBoolean(dodr["freedish"]);

						double fee = Convert.ToDouble(dodr["fee"]);

						strdish_fn = "";
						dishPrintName = "";
						CNN.get_DishName(dishid,ref strdish_fn,ref dishPrintName);
						dishName = CNN.get_DishDesc(dishid);

						double dishtotalmoney;
						if(CNN.GetBoolean(dodr["deleted"]))
						{
							dishtotalmoney = 0;
						}
						else
						{
							// Line amounts follow the same rule: zero if deleted, otherwise
							// (dishprice+fee)*quantity.
							dishtotalmoney = (dishprice+fee)*quantity;
						}
						string strdish;
						if(quantity == 1)
						{
							strdish = CNN.rdstr("",2);
						}
						else
						{
							strdish = CNN.rdstr(quantity.ToString(),4);
							if(CNN.IsScaleItem(dishName))
							{
								strdish = CNN.rdstr("",2);
							}
						}


						strdish +=dishName;

						CNN.writestring2e(e.Graphics,dishPrintName,18,fnt,CNN.dishpos,ref y,false);

						string dframe;
						if(freedish)
							dframe="FREE";
						else
							dframe = CNN.rdm(dishtotalmoney);
						CNN.writeLine2e(e.Graphics,dframe,fnt,1,CNN.pricepos,ref y,false);


						if(dishName != "")
						{
							string prtdfn = string.Empty;
							prtdfn = CNN.SetScalePrintString(dishName,quantity,dishprice);
							CNN.writeLine2e(e.Graphics,prtdfn,fnt,1,30,ref y,false);
						}


						DataRow[] drs;
						// Specials are selected by the detail index, as in the paid section.
						drs = currentSpecialDetail.Select("DishIDindex="+dishindex);
						foreach(DataRow drspec in drs)
						{
							int specialid = Convert.ToInt32(drspec["specialid"]);
							int methodid = Convert.ToInt32(drspec["methodid"]);
							double subfee = Convert.ToDouble(drspec["subfee"]);

							string sfname = "";
							CNN.getspecialname(specialid,ref sfname, "en-US");

							e.Graphics.DrawString(CNN.specialMethod[methodid]+" "+sfname+" "+CNN.rdm(subfee),
								specialFnt, 
								Brushes.Black, 
								sppos, 
								y);
		
							// y is advanced by fnt's height after each special is drawn.
							y += fnt.GetHeight(e.Graphics);
						}
					}
					float new_left;
					new_left = left + 20;
					// The unpaid total uses the same formula from the order row, drawn 20 units in
					// from left.
					CNN.writeLine2e(e.Graphics,CNN.rdstr("Total:",pwidth)+CNN.rdm(Subtotal+Tax+dcharge-discount),fnt,1,new_left,ref y,false); 
					CNN.writeLine2e(e.Graphics,GlobalConstants.CRLF,fnt,1,left,ref y,false);

				}
			}
			// The connection is closed only here, after both sections are drawn.
			conn.Close();
		}
	}
}

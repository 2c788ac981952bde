/*
 * Builds a plain-text income report for one section into ListBox1 and prints it. GetReport queries
 * the paid, non-free, non-deleted order lines whose dish's menu category belongs to the section in
 * iSectionID. It works out each line's tax from the category's tax type and appends one formatted
 * row per line, then a totals footer. PrintDocument2_PrintPage draws whatever ListBox1 holds, so
 * GetReport has to fill the list before printing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using System.Management;
using CommonBase;

namespace NorraRo
{
	/// <summary>
	/// Section income report form.
	/// </summary>
	public class FrmIncomeSectionReport : NorraRo.frmReport
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
			
		/// <summary>
		/// Only sets up the empty designer container; the report content comes later from
		/// GetReport.
		/// </summary>
		public FrmIncomeSectionReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not when called
			// from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Goes into the SQL text unchanged as the sections.roomid value, so it must be set before
        /// GetReport runs.
        /// </summary>
        public string iSectionID = "";

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        /// <summary>
        /// Writes every list entry in order, one line each, using a fixed-pitch font so the padded
        /// columns line up.
        /// </summary>
        protected override void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            Font myFont = new Font("GulimChe", (float)10, FontStyle.Regular);
            float yPos = 0;
            float leftMargin = 0;
            int i;

            for (i = 0; i <= (ListBox1.Items.Count - 1); i++)
            {

                // yPos is passed by ref so each call moves the next line further down the page.
                CNN.writeLine2e(e.Graphics, ListBox1.Items[i].ToString(), myFont, 1, leftMargin, ref yPos, false);
            }
        }

        protected override void GetReport()
        {
            double ifSubTotal = 0;
            double ifTaxTotal = 0;
            string sClient = "";
            DataTable dtblClientList = new DataTable();
            string itemcode;

            string itemname;
            int itemquantity;
            string todayid;
            double amount;
            IDbConnection oMyCon;

            double itax;


            // Clearing first keeps a second run from appending to an earlier report.
            ListBox1.Items.Clear();  // use list box for a quick report
            ListBox1.Items.Add(CNN.resname + " Section Income Report");
            ListBox1.Items.Add("From " + st + " to " + et);
            ListBox1.Items.Add("");


            // Column header whose spacing matches the padded widths used for each row below.
            string s= "Q. Dish#        Name        Order#   Amount    Tax";
            ListBox1.Items.Add(s);

            oMyCon = GlobalLib.InitDB(CNN.GetConnectionString());

            // SubTable1 maps every dish to a top-level category: an item two levels under a root
            // item takes the root's MenuCatagoryID, an item one level under takes its parent's,
            // and a root item keeps its own. SubTable2 holds order lines of paid orders in the
            // time window, excluding free and deleted lines. Amount is price times quantity.
            string SqlStr = "  SELECT SubTable2.DishID ,SubTable1.enDishName, SubTable1.cnDishName,subTable2.dishprice, SubTable2.TodaysID,  SubTable2.taxable, MenuCatagory.taxtype, SubTable2.quantity, (SubTable2.dishprice*SubTable2.quantity) AS Amount   FROM\tsections, MenuCatagory,  (SELECT SubMenu0.SubmenuID, submenu0.enDishName, submenu0.cnDishName,SubMenu_2.MenuCatagoryID AS MenuCatagoryID  from (SELECT SubMenu_1.parentid,SubMenu_1.enDishName,SubMenu_1.cnDishName,SubMenu.SubmenuID, SubMenu_1.MenuCatagoryID AS MenuCatagoryID  FROM SubMenu INNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID  WHERE (((SubMenu.parentid)<>'0') and SubMenu_1.parentid<>0)) SubMenu0 INNER JOIN SubMenu AS SubMenu_2 ON SubMenu0.parentid = SubMenu_2.SubmenuID  WHERE (((SubMenu0.parentid)<>'0') and SubMenu_2.parentid=0)  UNION        SELECT SubMenu.SubmenuID, submenu.enDishName, submenu.cnDishName, SubMenu_1.MenuCatagoryID AS MenuCatagoryID      FROM SubMenu INNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID    WHERE (((SubMenu.parentid)<>'0') and SubMenu_1.parentid=0)  UNION        SELECT SubMenu.SubmenuID,  submenu.enDishName, submenu.cnDishName,SubMenu.MenuCatagoryID AS MenuCatagoryID  FROM SubMenu  WHERE (((SubMenu.parentid)='0')))  AS SubTable1,  (SELECT OrderDetails.DishID, OrderDetails.dishprice, OrderDetails.quantity, OrderDetails.Fee, OrderDetails.deleted, OrderDetails.taxable, OrderDetails.freedish, orders.TodaysID,orders.OrderID, Orders.TimStamp, Orders.PayStatus FROM Orders INNER JOIN OrderDetails ON Orders.OrderID = OrderDetails.OrderID WHERE (Orders.PayStatus=True and Orders.timstamp>=" + st + " and  Orders.timstamp<" + et + ") and Orderdetails.freedish=false and Orderdetails.deleted = false)   as SubTable2  WHERE (sections.roomid = MenuCatagory.section)  and MenuCatagory.MenuCatagoryID = SubTable1.MenuCatagoryID  and SubTable1.SubmenuID = SubTable2.DishID  and sections.roomid =" + iSectionID + " order by SubTable2.TodaysID asc";

            // The rows are loaded into memory, so the connection can be closed before the loop.
            dtblClientList = GlobalLib.TableFill(oMyCon, SqlStr, null);
              oMyCon.Close();
              for (int iRow = 0; iRow <= dtblClientList.Rows.Count - 1; iRow++)
              {
                  // Reset for every row so that a taxable row with an unmatched tax type adds no
                  // tax.
                  itax = 0;
                  if (Convert.ToBoolean(dtblClientList.Rows[iRow]["taxable"]))
                  {
                      // The tax type picks the rate. For example, an Amount of 12.50 with a rate
                      // of 0.05 gives 0.625. Tax types outside 0–3 fall to default and leave the
                      // tax at 0.
                      switch (Convert.ToInt32(dtblClientList.Rows[iRow]["taxtype"]))
                      {
                          case 0:
                              itax = Convert.ToDouble(dtblClientList.Rows[iRow]["Amount"]) * CNN.TAX;
                              break;
                          case 1:
                              itax = Convert.ToDouble(dtblClientList.Rows[iRow]["Amount"]) * CNN.TAX1;
                              break;
                          case 2:
                              itax = Convert.ToDouble(dtblClientList.Rows[iRow]["Amount"]) * CNN.TAX2;
                              break;
                          case 3:
                              itax = Convert.ToDouble(dtblClientList.Rows[iRow]["Amount"]) * CNN.TAX3;
                              break;
                          default:
                              break;
                      }
                  }
                  else
                      itax = 0;

                  itemcode = Convert.ToString(dtblClientList.Rows[iRow]["DishID"]);
                  itemname = Convert.ToString(dtblClientList.Rows[iRow]["enDishName"]);
                  itemquantity = Convert.ToInt32(dtblClientList.Rows[iRow]["Quantity"]);
                  todayid = Convert.ToString(dtblClientList.Rows[iRow]["TodaysID"]);

                  // Read again as a number for the money column and the running total.
                  amount = Convert.ToDouble(dtblClientList.Rows[iRow]["amount"]);
                  sClient = CNN.get_DishDesc(itemcode);


                  // Row columns padded to widths 4, 6, 18 and 4 to sit under the header, followed
                  // by the amount and the tax.
                  ListBox1.Items.Add(CNN.rdstr(itemquantity.ToString(),4) +sClient + " " + CNN.rdstr(itemcode, 6) +
                        CNN.rdstr(itemname, 18)+ "    " + CNN.rdstr(todayid, 4) + CNN.rdm(amount) + " " + CNN.rdm(itax));
                  
                  // Running totals over all returned rows, used only by the footer.
                  ifSubTotal += amount;
                  ifTaxTotal += itax;
             }
              ListBox1.Items.Add("----------------------------------------------------------");
              // The printed section total includes tax. For example, a subtotal of 100 with tax of
              // 5 prints 105.
              ListBox1.Items.Add(CNN.rdstr("Section Totals(w/o count discout):", 30) + CNN.rdm(ifSubTotal + ifTaxTotal));
              ListBox1.Items.Add(CNN.rdstr("Total discount:", 30) + CNN.rdm(0));
              ListBox1.Items.Add("");
              ListBox1.Items.Add("");
              // The footer ends with the tax notes text taken from CNN.
              ListBox1.Items.Add("Section: " + CNN.TaxCountReportNotes);
        }
	}
}

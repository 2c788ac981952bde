/*
 * Builds a dish sales report as lines of text in ListBox1 for the period held in st and et, which
 * are quoted date strings. It reads the live orders tables, or the history tables when isHistory
 * is set. GetReport writes a heading and then calls the builder for the checked radio button. Each
 * radio button and the cashier-machine check box rebuild the report when they change. Every
 * builder opens a MyDBC, fills DataTables through TableFill, closes the connection, then totals
 * and formats rows with Globals.rdstr and StringFormat. Two detail buttons set up from config list
 * paid lines for configured category IDs through ShowDetail and ShowSumDish.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo {
    /// <summary>
    /// Report form derived from frmReport. ListBox1, st, et, startDate, endDate, TIME_START,
    /// TIME_END, isHistory and btPrint are not declared in this class, so they come from frmReport.
    /// </summary>
    public class frmDishReport : frmReport {
        /// <summary>
        /// Each builder overwrites this with the row count of the table it just built, and the
        /// builders use it to stop early on zero. In GetReportby it counts menu rows, not sold
        /// rows.
        /// </summary>
        int dishtotal;
        // The report texts go through CNN's language table, as in the other reports.
        static string funcLang(string str) { return CNN.funcLang(str); }
        /// <summary>
        /// True picks the English dish and category names; false picks the cnDishName column,
        /// falling back to English when that is empty.
        /// </summary>
        static bool enLang { get { return CNN.enLang; } }

        /// <summary>
        /// Shared result table that most builders refill. ReportBySection and both detail handlers
        /// declare a local dishtable that hides this field, so their data never reaches it.
        /// </summary>
        DataTable dishtable = new DataTable();
        /// <summary>
        /// Deleted order lines for the void section of the default report, filled by GetReportby
        /// and GetReportby2.
        /// </summary>
        DataTable voidDishTable = new DataTable();
        /// <summary>
        /// Padding width passed to Globals.rdstr for the dish-name column.
        /// </summary>
        int width = 30;
        /// <summary>
        /// Captions for btDetail, from the DetailReportText config split on '|'. Entry 0 is used in
        /// English mode and entry 1 otherwise, when it exists.
        /// </summary>
        string[] DetailTxt;
        /// <summary>
        /// Category IDs from DetailReportCataIDList split on '|'. ShowDetail runs Convert.ToInt32
        /// on each one, so a non-numeric entry throws when the detail report runs.
        /// </summary>
        string[] DetailCataIDs;
        /// <summary>
        /// Caption list for the second detail button, read from DetailReportText2 the same way as
        /// DetailTxt.
        /// </summary>
        string[] DetailTxt2;
        /// <summary>
        /// Category IDs for the second detail button, read from DetailReportCataIDList2.
        /// </summary>
        string[] DetailCataIDs2;
        internal RadioButton rdDefault;
        internal RadioButton rdByWaiter;
        internal RadioButton rdBySection;
        internal RadioButton rdByCategory;
        private GroupBox groupBox3;
        internal RadioButton rdByPhone;
        private Button btDetail;
        private Button btDetail2;
        /// <summary>
        /// When checked, the default, category and section reports and btDetail2 add a filter on
        /// orders.host equal to this machine's DNS host name. The box is shown only when the
        /// CurrentCashiermachine config is true.
        /// </summary>
        protected CheckBox chShowCashDrawerHost;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmDishReport() {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the base form loads its data. It lays out the controls, reads the
        /// detail-button config and applies captions. The captions need the detail arrays, so
        /// setlang3 runs only after they are filled.
        /// </summary>
        protected override void baseDataLoad() {
            // Portrait screen: the option group moves under btPrint and becomes a narrow column,
            // and the buttons are stacked vertically instead of side by side.
            if (CNN.WinFormWidth < CNN.WinFormHeight) {
                this.groupBox3.Top = this.btPrint.Top + this.btPrint.Height + 25;
                this.groupBox3.Left = this.btPrint.Left;
                this.groupBox3.Height = 480;
                this.groupBox3.Width = 110;
                this.rdByWaiter.Left = this.rdDefault.Left;
                this.rdByCategory.Left = this.rdDefault.Left;
                this.rdBySection.Left = this.rdDefault.Left;
                this.rdByPhone.Left = this.rdDefault.Left;
                // Each button goes 5 pixels below the one before it, in the order Default, Waiter,
                // Category, Section, Phone.
                this.rdByWaiter.Top = this.rdDefault.Top + this.rdDefault.Height + 5;
                this.rdByCategory.Top = this.rdByWaiter.Top + this.rdByWaiter.Height + 5;
                this.rdBySection.Top = this.rdByCategory.Top + this.rdByCategory.Height + 5;
                this.rdByPhone.Top = this.rdBySection.Top + this.rdBySection.Height + 5;
            }
            setLang();
            // The By Waiter option is offered only when AppEdition is above zero.
            rdByWaiter.Visible = CNN.intConfig("AppEdition") > 0;
            string detailsText = CNN.config("DetailReportText");
            string detailsText2 = CNN.config("DetailReportCataIDList");
            // RemoveEmptyEntries turns "A||B" into two entries and an empty setting into none.
            // With no entries the button stays hidden.
            DetailTxt = detailsText.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
            DetailCataIDs = detailsText2.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // The button appears only when both a caption and at least one category ID are
            // configured.
            if (DetailTxt.Length > 0 && DetailCataIDs.Length > 0) btDetail.Visible = true;
            string detailsText3 = CNN.config("DetailReportText2");
            string detailsText4 = CNN.config("DetailReportCataIDList2");
            DetailTxt2 = detailsText3.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            DetailCataIDs2 = detailsText4.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if(DetailTxt2.Length> 0 && DetailCataIDs2.Length > 0) btDetail2.Visible = true;
            // InitializeComponent puts both detail buttons at the same spot. When both show, each
            // is narrowed to 94 pixels and they sit side by side: btDetail at x=640 and btDetail2
            // at 640+94+5=739.
            if(btDetail.Visible && btDetail2.Visible) {
                btDetail.Width = 94;
                btDetail.Left = 640;
                btDetail2.Width = 94;
                btDetail2.Left = btDetail.Left + btDetail.Width + 5;
            }
            // Must follow the Split calls above, because setlang3 reads DetailTxt and
            // DetailCataIDs lengths and the arrays are null before then.
            setlang3();
            // Shows the host filter option only on a machine configured as the current cashier.
            if (CNN.boolConfig("CurrentCashiermachine")) chShowCashDrawerHost.Visible = true;
        }
        /// <summary>
        /// Applies translated captions through CNN.funcLang. Detail buttons take entry 0 in English
        /// mode, otherwise entry 1 if present and entry 0 if not; "Drinks|Boissons" shows
        /// "Boissons" outside English mode.
        /// </summary>
        void setlang3() {
            rdDefault.Text = CNN.funcLang("Default");
            rdByWaiter.Text = CNN.funcLang("By Waiter");
            rdByCategory.Text = CNN.funcLang("By Category");
            rdBySection.Text = CNN.funcLang("By Section");
            rdByPhone.Text = CNN.funcLang("By Phone");
            if (DetailTxt.Length > 0 && DetailCataIDs.Length > 0) {
                btDetail.Text = CNN.enLang ? DetailTxt[0] : (DetailTxt.Length > 1 ? DetailTxt[1] : DetailTxt[0]);
            }
            if (DetailTxt2.Length > 0 && DetailCataIDs2.Length > 0) {
                btDetail2.Text = CNN.enLang ? DetailTxt2[0] : (DetailTxt2.Length > 1 ? DetailTxt2[1] : DetailTxt2[0]);
            }
            chShowCashDrawerHost.Text =CNN.funcLang("Current Cashier Machine");
        }

        /// <summary>
        /// Override so that a language switch in the base form also refreshes this form's own
        /// captions.
        /// </summary>
        public override void setlang2() {
            setlang3();
        }

        /// <summary>
        /// Printing is passed on to the base page handler, which prints whatever ListBox1 holds.
        /// </summary>
        protected override void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            PrintDocument1_PrintPage_1(sender, e);
        }

        /// <summary>
        /// Port-based printing is passed on to the base handler in the same way.
        /// </summary>
        protected override void PrintDocument2a_PrintPage(string PrinterPort) {
            PrintDocument1a_PrintPage_1(PrinterPort);
        }

        /// <summary>
        /// White marks the filter as on and light gray as off. The report is rebuilt at once so the
        /// host filter takes effect.
        /// </summary>
        private void chShowCashDrawerHost_CheckedChanged(object sender, EventArgs e) {
            chShowCashDrawerHost.BackColor = chShowCashDrawerHost.Checked ? Color.White : Color.LightGray;
            GetReport();
        }
		/// <summary>
		/// Clears the list and writes the restaurant name, the title and the period, then adds the
		/// chosen breakdown.
		/// </summary>
		protected override void GetReport() {
			this.ListBox1.Items.Clear();
			this.ListBox1.Items.Add(CNN.resname);
			this.ListBox1.Items.Add("   " + CNN.funcLang("Dish Report") + ":");
			// With no explicit times, the period is shown as dates. st.Substring(1, 10) skips the
			// leading quote and keeps yyyy-MM-dd. endDate is exclusive, so a start of day D with
			// an end of D+1 prints one Date line.
			if (TIME_START == string.Empty && TIME_END == string.Empty) {
				if (this.startDate.Date == this.endDate.AddDays(-1.0).Date) {
					this.ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + this.st.Substring(1, 10));
				} else {
					// For a range, the shown end date is endDate minus one day, the last day
					// actually included.
					this.ListBox1.Items.Add(string.Concat(new string[]
					{
						"   ",
						CNN.funcLang("From"),
						" ",
						this.st.Substring(1, 10),
						"  ",
						CNN.funcLang("To"),
						" ",
						this.endDate.AddDays(-1.0).Date.ToString("yyyy-MM-dd")
					}));
				}
			} else {
				// With explicit start or end times, both full timestamps are shown with their SQL
				// quotes removed.
				this.ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + this.st.Replace("'", ""));
				this.ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + this.et.Replace("'", ""));
			}
			this.ListBox1.Items.Add("");
			// The options share one group box, so one of them is checked. Switching raises
			// CheckedChanged on both the old and the new button, so GetReport runs twice, and the
			// later run shows the final choice.
			if (this.rdDefault.Checked) {
				this.GetReportby();
			}
			if (this.rdByWaiter.Checked) {
				this.ReportByWaiter();
			}
			if (this.rdByCategory.Checked) {
				this.ReportByMenuCatagoryID();
			}
			if (this.rdBySection.Checked) {
				this.ReportBySection();
			}
			if (this.rdByPhone.Checked) {
				this.ReportByPhone();
			}
		}

		/// <summary>
		/// Default report. It starts from a copy of every menu dish, adds sales from 15-day query
		/// windows into each dish's Amount and Qty, and prints the dishes by quantity. It then
		/// lists deleted lines for the whole period as a void section.
		/// </summary>
		protected void GetReportby() {
			string beginning = "";
			string beginningHistory = "";
			// The two filter strings differ only in table name, one for orders and one for
			// ordersHistory. The cashier machine name is also printed as a heading.
			if (chShowCashDrawerHost.Checked) {
				beginning = " and orders.host='" + System.Net.Dns.GetHostName() + "' ";
				beginningHistory = " and ordersHistory.host='" + System.Net.Dns.GetHostName() + "' " ;
				ListBox1.Items.Add( "   ### "+ funcLang("Cashier Machine") + ": " + System.Net.Dns.GetHostName()+" ###");
				ListBox1.Items.Add("");
			}
			MyDBC dc = new MyDBC();
			#region build sumDishTable

			// Loads the shared menu table on first use so there is a row for each dish to total
			// into.
			if (CNN.menudatatableNoSp.Rows.Count == 0) MainLib.loadSubMenutableNoSp();
			// Copy so the Amount and Qty columns are added to a private table, not to the shared
			// CNN.menudatatableNoSp.
			DataTable sumDishTable = CNN.menudatatableNoSp.Copy();
					DataColumn dcc7 = new DataColumn("Amount", typeof(double));
					// A DefaultValue of 0 also fills the rows already copied, so the first
					// addition reads 0 and not DBNull.
					dcc7.DefaultValue = 0;
					sumDishTable.Columns.Add(dcc7);
					DataColumn dcc72 = new DataColumn("Qty", typeof(double));
					dcc72.DefaultValue = 0;
					sumDishTable.Columns.Add(dcc72);


                    // st and et hold quoted SQL literals, so the quotes are removed before
                    // parsing.
                    DateTime startDt = Convert.ToDateTime(st.Replace("'", "").Replace("'", ""));
                    DateTime endDt = Convert.ToDateTime(et.Replace("'", "").Replace("'", ""));
                    int range = 15; //number of days in tempQuer;

                    // First window: startDt up to 15 days minus one second later. A start at
                    // midnight gives a timEnd of 23:59:59 fourteen days on.
                    DateTime timEnd = startDt.AddDays(range).AddSeconds(-1);

                    // A period shorter than one window is cut to endDt, so a single query covers
                    // it.
                    if (timEnd > endDt) timEnd = endDt;


                    string tempQuer = "";
                    // Runs while windows remain. The last window is clipped to endDt, and the loop
                    // stops once startDt reaches endDt.
                    while (timEnd <= endDt && startDt < endDt) {


                        // Sums non-deleted quantity per dish in the window. The amount is worked
                        // out below as quantity times the grouped row's dishprice.
                        tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity1, DishID,dishprice FROM " +
            " orderdetails,submenu,orders where " +
            " orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
            " and orders.timstamp>=" + CNN.GetDateStr(startDt) + " and timstamp<" +
            CNN.GetDateStr(timEnd) + beginning + " and "+
            "  orderdetails.deleted =0  group by DishID order by sum(quantity) desc";
                        if (isHistory) {
                            tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity1, DishID,dishprice FROM " +
                            " orderdetailshistory,submenu,ordershistory where " +
                            "  orderdetailshistory.DishID=submenu.submenuid and " +
                            " ordershistory.OrderID=orderdetailshistory.OrderID " +
                            " and ordershistory.timstamp>=" + CNN.GetDateStr(startDt) + " and timstamp<" +
                            CNN.GetDateStr(timEnd) + beginningHistory+" and " +
                            "   orderdetailshistory.deleted =0  group by DishID order by sum(quantity) desc";
                        }

                        // Each window's result goes through the shared dishtable field before
                        // being added into sumDishTable.
                        dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);

                        if (dishtable.Rows.Count > 0) {
                            // Matches by trimmed ID text between DishID and SubmenuID. Dish X
                            // selling 3 at 4.50 in one window and 2 in the next ends with Qty 5
                            // and Amount 22.50.
                            for (int n = 0; n < sumDishTable.Rows.Count; n++) {
                                for (int i = 0; i < dishtable.Rows.Count; i++) {
                                    if (dishtable.Rows[i]["DishID"].ToString().Trim() == sumDishTable.Rows[n]["SubmenuID"].ToString().Trim()) {
                                        double qty = Convert.ToDouble(dishtable.Rows[i]["quantity1"]);
                                        double dishprice = Convert.ToDouble(dishtable.Rows[i]["dishprice"]);
                                        double sumAmount = qty * dishprice + Convert.ToDouble(sumDishTable.Rows[n]["Amount"]);
                                        sumDishTable.Rows[n]["Amount"] = sumAmount;
                                        double sumQty = qty + Convert.ToDouble(sumDishTable.Rows[n]["Qty"]);
                                        sumDishTable.Rows[n]["Qty"] = sumQty;
                                    }
                                }
                            }
                        }

                        // The next window starts one second after the previous timEnd and again
                        // spans 15 days minus one second.
                        startDt = timEnd.AddSeconds(1);
                        timEnd = startDt.AddDays(range).AddSeconds(-1);


                        // Clips the final window to endDt while it still starts before endDt.
                        if (timEnd > endDt && startDt < endDt) timEnd = endDt;
                    }

                    // Marks the accumulated values as unchanged before the table is read through
                    // its DefaultView.
                    sumDishTable.AcceptChanges();

			#endregion

			#region build voidDishTable
            // Void lines are fetched in one query over the whole st..et period with deleted = 1,
            // ordered by OrderID, without windows.
            string tempQuery2 = "SELECT timstamp,TodaysID,dishprice,enDishName as ename,cnDishName as cname,quantity, DishID FROM " +
" orderdetails,submenu,orders where " +
" orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
" and orders.timstamp>=" + st + " and timstamp<" +
et + beginning +
" and  orderdetails.deleted = 1 order by orders.OrderID ";



            if (isHistory) {
                tempQuery2 = "SELECT timstamp,TodaysID,dishprice,enDishName as ename,cnDishName as cname,quantity, DishID FROM " +
"  orderdetailshistory,submenu,ordershistory where " +
" orderdetailshistory.DishID=submenu.submenuid and " +
"ordershistory.OrderID=orderdetailshistory.OrderID " +
" and ordershistory.timstamp>=" + st + " and timstamp<" +
et + beginningHistory + 
" and   orderdetailshistory.deleted = 1 order by ordershistory.OrderID ";
            }

            dc.TableFill(dc.Mysqlconn, tempQuery2, ref voidDishTable);


			#endregion
			// The connection is closed before formatting, so none of the output below touches the
			// database.
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;

            // Counts menu rows, not sold dishes. The early return only happens when the menu table
            // is empty, and in that case the void section is skipped as well.
            dishtotal = sumDishTable.Rows.Count;

            if (dishtotal == 0) return;

			ListBox1.Items.Add(Globals.rdstr("#" + funcLang("Quantity") + " " + funcLang("Amount"), 17) + " " + Globals.rdstr(funcLang("Dish Name"), 12));

            string submenuId;

			DataView dv1 = sumDishTable.DefaultView;
			// Sorting the view puts the best sellers first; unsold dishes sink to the end and are
			// filtered out below.
			dv1.Sort = "Qty desc";

			for (int i = 0; i <= dishtotal - 1; i++) {
				string ename = dv1[i]["EnDishName"].ToString();
				string cname = dv1[i]["CnDishName"].ToString().Trim();
                // With a third language, a name such as "A/B" with separator "/" becomes "B" in
                // LangStatus 3 and "A" in LangStatus 1. Substring(tmpi2 + 1) skips one character
                // after the separator's position.
                if (CNN.Lang3 && CNN.LangStatus == 3) {
                    int tmpi2 = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (tmpi2 != -1) cname = cname.Substring(tmpi2 + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1) {
                    int tmpi2 = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (tmpi2 != -1) cname = cname.Substring(0, tmpi2);
                }
				double amt1 = Convert.ToDouble(dv1[i]["Amount"]);
				double qty1 = Convert.ToDouble(dv1[i]["Qty"]);
                submenuId = dv1[i]["SubmenuID"].ToString();
                string dishLabel = CNN.get_DishDesc(submenuId);
				string cdname = enLang ? ename : cname;
				// An empty second-language name falls back to the English name.
				if (cdname == "") cdname = ename;
				// Drops the last two characters when the second-to-last is ':', so "Soup:1" prints
				// as "Soup".
				if (cdname.Length > 2 && cdname.Substring(cdname.Length - 2, 1) == ":") cdname = cdname.Substring(0, cdname.Length - 2);
                // Leaves out divider entries whose names contain six underscores or six dashes,
                // and dishes with 0.01 or less sold.
                if (cdname.IndexOf("______") == -1 && cdname.IndexOf("------") == -1 && qty1 > 0.01) {
                    // The quantity column carries the text from CNN.get_DishDesc, then the amount
                    // to two decimals, then the padded dish name.
                    ListBox1.Items.Add(Globals.rdstr(qty1.ToString()+dishLabel, 5) + " $" + Globals.StringFormat(amt1, ".00").Trim() + "  " + Globals.rdstr(cdname, width));
                }
			}
			ListBox1.Items.Add("");
			if (voidDishTable.Rows.Count > 0) {
				ListBox1.Items.Add(CNN.funcLang("Void Dish Report"));
				ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Date") + " ", 10) + " " + Globals.rdstr(CNN.funcLang("OrdID#"), 4) + " " + Globals.rdstr(CNN.funcLang("Dish Name"), 18) + " " + Globals.rdstr("Price", 8) + " " + Globals.rdstr("Quant", 6) + " " + Globals.rdstr("Chinese Name", 18));
				foreach (DataRow dr in voidDishTable.Rows) {
                    submenuId = dr["DishID"].ToString();
                    string dishLabel = CNN.get_DishDesc(submenuId);
					DateTime timstamp = Convert.ToDateTime(dr["timstamp"]);
					string todaysID = Globals.rdstr(Convert.ToString(dr["TodaysID"]), 4) + " ";
                    // With NoShowTodaysID set, the order-number column is dropped from each void
                    // line.
                    if (CNN.boolConfig("NoShowTodaysID")) todaysID = "";
					ListBox1.Items.Add(Globals.rdstr(timstamp.ToShortDateString(), 10) + " " + todaysID + " " + Globals.rdstr(Convert.ToString(dr["ename"]), 18) + " " + Globals.rdstr(Globals.rdm(Convert.ToDouble(dr["dishprice"])), 8) + " " + Globals.rdstr(Convert.ToString(dr["Quantity"]), 6) +dishLabel +" " + Convert.ToString(dr["cname"]));
				}
				ListBox1.Items.Add("");
			}
		}

		/// <summary>
		/// Single-query variant of the default report, with no day windows and no host filter.
		/// Amounts are quantity times dishprice from the grouped row.
		/// </summary>
		protected void GetReportby2() {
			MyDBC dc = new MyDBC();
			string tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity,orders.WaiterID, DishID,dishprice FROM " +
			" orderdetails,submenu,orders where " +
			" orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and timstamp>=" + st + " and timstamp<" +
			et + " and "+
			"  orderdetails.deleted =0  group by DishID order by sum(quantity) desc";
			if (isHistory) {
				tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity,orders.WaiterID, DishID,dishprice FROM " +
				" orderdetailshistory,submenu,ordersHistory where " +
				"  orderdetailshistory.DishID=submenu.submenuid and " +
				" ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and timstamp>=" + st + " and timstamp<" +
				et + " and "+
				"   orderdetailshistory.deleted =0  group by DishID order by  sum(quantity) desc";
			}
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			// Second query over deleted lines joined to employee for waiter names, filling
			// voidDishTable for the void section below.
			tempQuer = " SELECT orders.WaiterID,fname,lname FROM orders,  orderdetails,employee,submenu where " +
			"   orderdetails.DishID=submenu.submenuid and " +
			" orders.WaiterID=staffid and  orderdetails.OrderID=orders.OrderID and " +
			" timstamp>=" + st + " and orderdate<" +
			et + " and " +
			"  orderdetails.deleted =1 " +
			"  orders.OrderID ";

			if (isHistory) {
				tempQuer = " SELECT orders.WaiterID,fname,lname FROM  ordershistory,   orderdetailshistory,employee,submenu where " +
				"    orderdetailshistory.DishID=submenu.submenuid and " +
				"  ordershistory.WaiterID=staffid and   orderdetailshistory.OrderID=ordersHistory.OrderID and " +
				" timstamp>=" + st + " and orderdate<" +
				et + " and " +
				"   orderdetailshistory.deleted =1 " +
				" group by WaiterID order by ordershistory.OrderID ";
			}

			dc.TableFill(dc.Mysqlconn, tempQuer, ref voidDishTable);
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;

			// Here dishtotal counts sold dishes, so an empty period returns before any header is
			// printed.
			dishtotal = dishtable.Rows.Count;

			if (dishtotal == 0) return;	
			
			ListBox1.Items.Add(Globals.rdstr("#" + funcLang("Quantity")+ " " + funcLang("Amount"), 17)+ " " + Globals.rdstr(funcLang("Dish Name"), 12));

			string dishLabel = "";
            for (int i = 0; i <= dishtotal - 1; i++) {
				String ename = dishtable.Rows[i]["ename"].ToString();
				string cname = dishtable.Rows[i]["cname"].ToString().Trim();
                if (CNN.Lang3 && CNN.LangStatus == 3) {
                    int tmpi2 = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (tmpi2 != -1) cname = cname.Substring(tmpi2 + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1) {
                    int tmpi2 = cname.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (tmpi2 != -1) cname = cname.Substring(0, tmpi2);
                }
				// The query aliases the summed quantity as quantity here, unlike quantity1 in
				// GetReportby.
				double qty = Convert.ToDouble(dishtable.Rows[i]["quantity"]);
				double dishprice = Convert.ToDouble(dishtable.Rows[i]["dishprice"]);
                string submenuId = dishtable.Rows[i]["DishID"].ToString();
                dishLabel = CNN.get_DishDesc(submenuId);

				cname = enLang ? ename : cname;
				if (cname == "") cname = ename;
				if (cname.Length > 2 && cname.Substring(cname.Length - 2, 1) == ":") cname = cname.Substring(0, cname.Length - 2);
                if (cname.IndexOf("______") == -1 && cname.IndexOf("------") == -1 && qty > 0.01) {
                    // Same filters as the default report: divider names and quantities of 0.01 or
                    // less are skipped.
                    ListBox1.Items.Add(Globals.rdstr(qty.ToString()+dishLabel, 5) + " $" + Globals.StringFormat(qty * dishprice, ".00").Trim() + "  " + Globals.rdstr(cname, width));
                }
			}
			ListBox1.Items.Add("");
			if (voidDishTable.Rows.Count > 0) {
				ListBox1.Items.Add(CNN.funcLang("Void Dish Report"));
				ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Date") + " ", 10) + " " + Globals.rdstr(CNN.funcLang("OrdID#"), 4) + " " + Globals.rdstr(CNN.funcLang("Dish Name"), 18) + " " + Globals.rdstr("Price", 8) + " " + Globals.rdstr("Quant", 6) + " " + Globals.rdstr("Chinese Name", 18));
				foreach (DataRow dr in voidDishTable.Rows) {
                    string submenuId = dr["DishID"].ToString();
                    dishLabel = CNN.get_DishDesc(submenuId);
					DateTime timstamp = Convert.ToDateTime(dr["timstamp"]);
					string todaysID = Globals.rdstr(Convert.ToString(dr["TodaysID"]), 4) + " ";
                    if (CNN.boolConfig("NoShowTodaysID")) todaysID = "";
					ListBox1.Items.Add(Globals.rdstr(timstamp.ToShortDateString(), 10) + " " + todaysID +" " + Globals.rdstr(Convert.ToString(dr["ename"]), 18) + " " + Globals.rdstr(Globals.rdm(Convert.ToDouble(dr["dishprice"])), 8) + " " + Globals.rdstr(Convert.ToString(dr["Quantity"]), 6) + dishLabel  + " " + Convert.ToString(dr["cname"]));
				}
				ListBox1.Items.Add("");
			}
		}

		/// <summary>
		/// Per-waiter report. The first query sums each dish per waiter; the second lists waiters
		/// with non-deleted lines in the period, highest WaiterID first. Each waiter heading is
		/// followed by that waiter's dishes. There is no host filter.
		/// </summary>
		public void ReportByWaiter() {
			MyDBC dc = new MyDBC();
			string tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity,orders.WaiterID, DishID,dishprice FROM " +
			" orderdetails,submenu,orders where " +
			" orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and timstamp>=" + st + " and timstamp<" +
			et + " and "+
			"  orderdetails.deleted =0  group by DishID,orders.WaiterID order by WaiterID,sum(quantity) desc";
			if (isHistory) {
				tempQuer = "SELECT enDishName as ename,cnDishName as cname, sum(quantity) as quantity,ordersHistory.WaiterID, DishID,dishprice FROM " +
				" orderdetailshistory,submenu,ordersHistory where " +
				"  orderdetailshistory.DishID=submenu.submenuid and " +
				" ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and timstamp>=" + st + " and timstamp<" +
				et + " and "+
                "   orderdetailshistory.deleted =0  group by DishID,ordersHistory.WaiterID order by WaiterID,sum(quantity) desc";
            }
			string dishLabel = "";
			// The per-dish, per-waiter rows arrive ordered by WaiterID and then by quantity
			// descending.
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			tempQuer = " SELECT orders.WaiterID,fname,lname FROM orders,  orderdetails,employee,submenu where " +
			"   orderdetails.DishID=submenu.submenuid and " +
			" orders.WaiterID=staffid and  orderdetails.OrderID=orders.OrderID and " +
			" timstamp>=" + st + " and orderdate<" +
			et + " and " +
			"  orderdetails.deleted =0 " +
			"  group by WaiterID order by WaiterID desc ";

			if (isHistory) {
				tempQuer = " SELECT ordersHistory.WaiterID,fname,lname FROM  ordershistory,   orderdetailshistory,employee,submenu where " +
				"    orderdetailshistory.DishID=submenu.submenuid and " +
				"  ordershistory.WaiterID=staffid and   orderdetailshistory.OrderID=ordersHistory.OrderID and " +
				" timstamp>=" + st + " and orderdate<" +
				et + " and " +
				"   orderdetailshistory.deleted =0 " +
				" group by WaiterID order by WaiterID desc ";
			}
			DataTable dsp = new DataTable();
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dsp);
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;

			// With no dish rows the waiter list is not printed either.
			dishtotal = dishtable.Rows.Count;
			if (dishtotal == 0) return;

			ListBox1.Items.Add(Globals.rdstr("#" + funcLang("Quantity") + " " + funcLang("Amount"), 17) + " " + Globals.rdstr(funcLang("Dish Name"), 12));
			ListBox1.Items.Add("");
			// Waiters come from the second query, so a dish row whose WaiterID has no matching
			// employee row is never printed.
			foreach (DataRow dr in dsp.Rows) {
				int WaiterID = Convert.ToInt32(dr["WaiterID"]);
				string fname = Convert.ToString(dr["fname"]);
				string lName = Convert.ToString(dr["lName"]);
				ListBox1.Items.Add("*** " + funcLang("Waiter") + ": " + fname + " " + lName);
                // In-memory filter on the already-fetched rows, keeping the query's order within
                // each waiter.
                DataRow[] drs = dishtable.Select("WaiterID=" + WaiterID);
				for (int i = 0; i <= drs.Length - 1; i++) {
					String ename = drs[i]["ename"].ToString();
					string cname = drs[i]["cname"].ToString();
					double dishprice = Convert.ToDouble(drs[i]["dishprice"]);
					double qty = Convert.ToDouble(drs[i]["quantity"]);
                    dishLabel = CNN.get_DishDesc(drs[i]["DishID"].ToString());
					string cdname = enLang ? ename : cname;
					if (cdname == "") cdname = ename;
					if (cdname.Length > 2 && cdname.Substring(cdname.Length - 2, 1) == ":") cdname = cdname.Substring(0, cdname.Length - 2);

					// Unlike the default report, no divider-name or minimum-quantity filter is
					// applied here.
					ListBox1.Items.Add(Globals.rdstr(qty.ToString()+dishLabel, 5) + " $" + Globals.StringFormat(qty * dishprice, ".00").Trim() + " " + Globals.rdstr(cdname, width));
				}

				ListBox1.Items.Add("");
			}
		}

		/// <summary>
		/// Category totals from one SQL statement that unions three queries. Child dishes (parentid
		/// not 0) are counted under their parent's category through the s2 self-join. Top-level
		/// dishes count under their own non-zero category. The submenuid 999999 row with category 0
		/// is labelled "Quick Cahier". The outer query then regroups by MenuCatagoryID.
		/// </summary>
		public void ReportByMenuCatagoryID2() {
			MyDBC dc = new MyDBC();
			// The amount includes fee: each line adds (dishprice + fee) * quantity.
			string tempQuer = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
			" orderdetails,submenu,orders,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and  " +
			"   orderdetails.DishID=s2.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid " +
			" and "+
			"  orderdetails.deleted =0" +
			"  group by submenu.MenuCatagoryID " ;
			if (isHistory) {
				tempQuer = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and  " +
				"   orderdetailshistory.DishID=s2.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid " +
				" and "+
				"   orderdetailshistory.deleted =0" +
				"  group by submenu.MenuCatagoryID " ;
			}

			string tempQuer2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
			" orderdetails,submenu,orders,menucatagory where " +
            "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
            "   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and submenu.parentid =0  and submenu.MenuCatagoryID <>0 " +
			" and "+
			"  orderdetails.deleted =0" +
			"  group by MenuCatagoryID " ;
			if (isHistory) {
				tempQuer2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
                "   orderdetailshistory.DishID=submenu.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and submenu.parentid =0  and submenu.MenuCatagoryID <>0 " +
				" and "+
				"   orderdetailshistory.deleted =0" +
				"  group by MenuCatagoryID " ;
			}
			string tempQuer3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
			" orderdetails,submenu,orders,menucatagory where " +
            "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
            "   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and submenu.parentid =0  and submenu.MenuCatagoryID =0 and submenu.submenuid=999999 " +
			" and "+
			"  orderdetails.deleted =0" +
			"  group by MenuCatagoryID " ;
			if (isHistory) {
				tempQuer3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
                "   orderdetailshistory.DishID=submenu.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and submenu.parentid =0  and submenu.MenuCatagoryID =0 and submenu.submenuid=999999 " +
				" and "+
				"   orderdetailshistory.deleted =0" +
				"  group by MenuCatagoryID " ;
			}


			// The three partial results are wrapped in a derived table named temporders and summed
			// per category.
			tempQuer = "select ename, cname,sum(subtotal1) as subtotal,sum(quantitiy1) as quantitiy,MenuCatagoryID from ( " + tempQuer + " union " + tempQuer2 + " union " + tempQuer3 + " ) temporders group by MenuCatagoryID"; 

			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dishtotal = dishtable.Rows.Count;
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			// Nothing is added after the heading when no category has sales.
			if (dishtotal == 0) return;

			ListBox1.Items.Add(Globals.rdstr("#" + funcLang("Quantity"), 10) + funcLang("English Name [Chinese Name]"));
			ListBox1.Items.Add("");


			for (int i = 0; i <= dishtotal - 1; i++) {
				String ename = dishtable.Rows[i]["ename"].ToString();
				string cname = dishtable.Rows[i]["cname"].ToString();
				double amount = Convert.ToDouble(dishtable.Rows[i]["subtotal"]);

				// Each line shows the rounded subtotal through Globals.rdm, then the English and
				// Chinese category names.
				ListBox1.Items.Add(Globals.rdm(amount) + "  " + ename + " [" + cname + "]");
			}
			ListBox1.Items.Add("");
		}

		/// <summary>
		/// Section totals built like ReportByMenuCatagoryID2 but leaving out free dishes. Each
		/// category's section is joined to sections.roomid and the totals are grouped by section.
		/// </summary>
		public void ReportBySection2() {
			MyDBC dc = new MyDBC();
			string tempQuer = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
			" orderdetails,submenu,orders,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and  " +
			"   orderdetails.DishID=s2.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid " +
			" and "+
			"  orderdetails.deleted =0  and  orderdetails.freedish=0 " +
			"  group by submenu.MenuCatagoryID " ;
			if (isHistory) {
				tempQuer = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and  " +
				"   orderdetailshistory.DishID=s2.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid " +
				" and "+
				"   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0 " +
				"  group by submenu.MenuCatagoryID " ;
			}

			string tempQuer2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
			" orderdetails,submenu,orders,menucatagory where " +
                "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
			"   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and submenu.parentid =0  and submenu.MenuCatagoryID <>0 " +
			" and "+
			"  orderdetails.deleted =0   and  orderdetails.freedish=0 " +
			"  group by MenuCatagoryID " ;
			if (isHistory) {
				tempQuer2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
				"   orderdetailshistory.DishID=submenu.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and submenu.parentid =0  and submenu.MenuCatagoryID <>0 " +
				" and "+
				"   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0 " +
				"  group by MenuCatagoryID " ;
			}

			string tempQuer3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
			" orderdetails,submenu,orders,menucatagory where " +
            "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
            "   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and submenu.parentid =0  and submenu.MenuCatagoryID =0 and submenu.submenuid=999999 " +
			" and "+
			"  orderdetails.deleted =0   and  orderdetails.freedish=0 " +
			"  group by MenuCatagoryID " ;
			if (isHistory) {
				tempQuer3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM " +
				" orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                "menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and"+
                "   orderdetailshistory.DishID=submenu.submenuid and ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and submenu.parentid =0  and submenu.MenuCatagoryID =0 and submenu.submenuid=999999 " +
				" and "+
				"   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0 " +
				"  group by MenuCatagoryID " ;
			}



			// The join to sections drops any category whose section has no matching roomid.
			tempQuer = "select  sections.enname as ename,  sections.cnname as cname,sum(subtotal1) as subtotal,sum(quantitiy1) as quantitiy ,section from ( " + tempQuer + " union " + tempQuer2 + " union " + tempQuer3 + " ) temporders ,sections " +
			"where  temporders.section =  sections.roomid group by section"; 


			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dishtotal = dishtable.Rows.Count;
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			if (dishtotal == 0) return;

			ListBox1.Items.Add(Globals.rdstr("#" + funcLang("Quantity"), 10) + Globals.rdstr("#" + funcLang("SaleTotal"), 10) + " " + funcLang("EnName [CnName]"));
			ListBox1.Items.Add("");
			// Only sections with a positive quantity are printed, sorted by section ID.
			DataRow[] drs = dishtable.Select(" quantitiy >0 ", "section");
			for (int i = 0; i < drs.Length; i++) {
				String ename = drs[i]["ename"].ToString();
				string cname = drs[i]["cname"].ToString();
				double quantitiy = Convert.ToDouble(drs[i]["quantitiy"]);
				double subtotal = Convert.ToDouble(drs[i]["subtotal"]);

				// Format "0.00" followed by removing ".00" prints 3.00 as "3" and leaves 2.50 as
				// "2.50".
				ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(quantitiy, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(subtotal, "$0.00"), 10) + " " + ename + " [" + cname + "]");
			}
			ListBox1.Items.Add("");
		}

		/// <summary>
		/// Category report used by the By Category option. It copies the full category table, sums
		/// each dish's sales per one-day window, moves child dishes to their parent's category, and
		/// adds each dish into its category row. It prints every enabled category with a positive
		/// ID.
		/// </summary>
		public void ReportByMenuCatagoryID() {
			string beginning = "";
			string beginningHistory = "";
			if (chShowCashDrawerHost.Checked) {
				beginning = " and orders.host='" + System.Net.Dns.GetHostName() + "' ";
				beginningHistory = " and ordersHistory.host='" + System.Net.Dns.GetHostName() + "' " ;
				ListBox1.Items.Add( "   ### "+ funcLang("Cashier Machine") + ": " + System.Net.Dns.GetHostName()+" ###");
				ListBox1.Items.Add("");
			}
			MyDBC dc = new MyDBC();
			#region build sumDishTable

			// Copy so the added Amount and Qty columns stay off the shared CNN.menucattableAll.
			DataTable sumDishTable = CNN.menucattableAll.Copy();
					DataColumn dc7 = new DataColumn("Amount", typeof(double));
					dc7.DefaultValue = 0;
					sumDishTable.Columns.Add(dc7);
					DataColumn dc72 = new DataColumn("Qty", typeof(double));
					dc72.DefaultValue = 0;
					sumDishTable.Columns.Add(dc72);

			#endregion
			string tempQuer = "";
			// startday and endday keep their quotes so they can go straight into the SQL text.
			string startday = st;
			// The first window runs from st to one day later, cut at et. Windows advance by a whole
			// day while the window start is before et.
			string endday = "'" + Convert.ToDateTime(startday.Replace("'", "")).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "'";		

			while (Convert.ToDateTime(startday.Replace("'", "")) < Convert.ToDateTime(et.Replace("'", ""))) {
				// The last window is cut at et so nothing past the period is counted.
				if (Convert.ToDateTime(endday.Replace("'", "")) > Convert.ToDateTime(et.Replace("'", ""))) endday = et;

				tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid " +
			" from  orderdetails,submenu,orders " +
			" where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + startday + " and orders.timstamp<" + endday + beginning +
			  " and "+
			"  orderdetails.deleted =0" +
			"   group by submenu.submenuid " ;
			if (isHistory) {
				tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid " +
				" from  orderdetailshistory,submenu,ordersHistory " +
				" where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + startday + " and  ordershistory.timstamp<" + endday + beginningHistory +
					" and "+
				"   orderdetailshistory.deleted =0" +
				"   group by submenu.submenuid " ;
				}
				dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
				// Overwritten per window; here it only decides whether the window has rows to add.
				dishtotal = dishtable.Rows.Count;
				if (dishtotal > 0) {
					for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
						// A dish stored with category 0 but a non-zero parent is moved to the
						// category CNN.getmenucatid returns for its ID.
						if (dishtable.Rows[i2]["MenuCatagoryID"].ToString().Trim() == "0" && dishtable.Rows[i2]["parentid"].ToString().Trim() != "0") {
							dishtable.Rows[i2]["MenuCatagoryID"] = CNN.getmenucatid(dishtable.Rows[i2]["submenuid"].ToString().Trim());
						}
					}
					for (int i = 0; i < sumDishTable.Rows.Count; i++) {
						for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
							// Categories are matched as integers, so "05" and "5" count as the
							// same ID.
							if (Convert.ToInt32(dishtable.Rows[i2]["MenuCatagoryID"]) == Convert.ToInt32(sumDishTable.Rows[i]["MenuCatagoryID"])) {
								double sumAmount = Convert.ToDouble(dishtable.Rows[i2]["subtotal1"]) + Convert.ToDouble(sumDishTable.Rows[i]["Amount"]);
								sumDishTable.Rows[i]["Amount"] = sumAmount;
								double sumQty = Convert.ToDouble(dishtable.Rows[i2]["quantitiy1"]) + Convert.ToDouble(sumDishTable.Rows[i]["Qty"]);
								sumDishTable.Rows[i]["Qty"] = sumQty;
							}
						}
					}
				}
				// The next window starts exactly where the last one ended. The query uses >= start
				// and < end, so adjacent days neither overlap nor leave a gap: a start of 10:00
				// gives windows from 10:00 to 10:00 the next day.
				startday = endday;
				endday = "'" + Convert.ToDateTime(startday.Replace("'", "")).AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "'";
			}

                        dishtable.AcceptChanges();
                        sumDishTable.AcceptChanges();

			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			// This method has no zero-sales return, so the heading is always written. With no
			// sales, every enabled category prints 0 and $0.00.
			ListBox1.Items.Add(Globals.rdstr(funcLang("Quantity"), 10) + Globals.rdstr("#" + funcLang("Amount"), 10) + " " + funcLang("EnName [CnName]"));
			ListBox1.Items.Add("");
			for (int i = 0; i < sumDishTable.Rows.Count; i++) {
				// Disabled categories are skipped even if they had sales, and so is category ID 0.
				if(!Convert.ToBoolean( sumDishTable.Rows[i]["disabled"])){
				if (Convert.ToInt32(sumDishTable.Rows[i]["MenuCatagoryID"]) > 0) {
					ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(Convert.ToDouble(sumDishTable.Rows[i]["Qty"]), "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(Convert.ToDouble(sumDishTable.Rows[i]["Amount"]), "$0.00"), 10) + " " + CNN.getMenuCataName(Convert.ToInt32(sumDishTable.Rows[i]["MenuCatagoryID"])));
				}
			}}

			ListBox1.Items.Add("");

		}

		/// <summary>
		/// Single-query category variant. It fetches per-dish totals for the whole period, fixes
		/// child dishes' categories, then sums the rows for each distinct category ID in memory.
		/// </summary>
		public void ReportByMenuCatagoryID3() {
			MyDBC dc = new MyDBC();
			string tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid " +
			" from  orderdetails,submenu,orders " +
			" where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and "+
			"  orderdetails.deleted =0" +
			"   group by submenu.submenuid " ;
			if (isHistory) {
				tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid " +
				" from  orderdetailshistory,submenu,ordersHistory " +
				" where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and "+
				"   orderdetailshistory.deleted =0" +
				"   group by submenu.submenuid " ;
			}
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dishtotal = dishtable.Rows.Count;
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			if (dishtotal == 0) return;
			for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
				if (dishtable.Rows[i2]["MenuCatagoryID"].ToString().Trim() == "0" && dishtable.Rows[i2]["parentid"].ToString().Trim() != "0") {
					dishtable.Rows[i2]["MenuCatagoryID"] = CNN.getmenucatid(dishtable.Rows[i2]["submenuid"].ToString().Trim());
				}
			}
                        dishtable.AcceptChanges();
			DataView dv1 = dishtable.DefaultView;
			// ToTable(true, ...) gives one row per distinct MenuCatagoryID, which drives the
			// summing loop.
			DataTable dsp1 = dv1.ToTable(true, new String[1] { "MenuCatagoryID" });
			ListBox1.Items.Add(Globals.rdstr(funcLang("Quantity"), 10) + Globals.rdstr("#" + funcLang("Amount"), 10) + " " + funcLang("EnName [CnName]"));
			ListBox1.Items.Add("");
			for (int i = 0; i < dsp1.Rows.Count; i++) {
				double sumAmount = 0;
				double sumQty = 0;
				for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
					if (Convert.ToInt32(dishtable.Rows[i2]["MenuCatagoryID"]) == Convert.ToInt32(dsp1.Rows[i]["MenuCatagoryID"])) {
						sumAmount += Convert.ToDouble(dishtable.Rows[i2]["subtotal1"]);
						sumQty += Convert.ToDouble(dishtable.Rows[i2]["quantitiy1"]);
					}
				}
				// Category 0 is totalled but not printed.
				if (Convert.ToInt32(dsp1.Rows[i]["MenuCatagoryID"]) > 0) {
					ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(sumQty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(sumAmount, "$0.00"), 10) + " " + CNN.getMenuCataName(Convert.ToInt32(dsp1.Rows[i]["MenuCatagoryID"])));
				}
			}
			ListBox1.Items.Add("");
		}

		/// <summary>
		/// Single-query section variant. Each dish's category maps to a section through
		/// CNN.getSectionId, and totals are printed for every room in CNN.roomdatatable, including
		/// rooms with no sales.
		/// </summary>
		public void ReportBySection3() {
			MyDBC dc = new MyDBC();
			// "0 as sectionid" adds a writable column that is filled in per row below.
			string tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid " +
			" from  orderdetails,submenu,orders " +
			" where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
			" and orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and "+
			"  orderdetails.deleted =0" +
			"   group by submenu.submenuid " ;
			if (isHistory) {
				tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid " +
				" from  orderdetailshistory,submenu,ordersHistory " +
				" where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
				" and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and "+
				"   orderdetailshistory.deleted =0" +
				"   group by submenu.submenuid " ;
			}
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dishtotal = dishtable.Rows.Count;
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			if (dishtotal == 0) return;
			for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
				// Rows whose category is DBNull keep sectionid 0 and are counted only under a room
				// whose roomid is 0.
				if (!(dishtable.Rows[i2]["MenuCatagoryID"] == System.DBNull.Value )) {
				if (dishtable.Rows[i2]["MenuCatagoryID"].ToString().Trim() == "0" && dishtable.Rows[i2]["parentid"].ToString().Trim() != "0") {
					dishtable.Rows[i2]["MenuCatagoryID"] = CNN.getmenucatid(dishtable.Rows[i2]["submenuid"].ToString().Trim());
				}
				dishtable.Rows[i2]["sectionid"] = CNN.getSectionId(Convert.ToInt32( dishtable.Rows[i2]["MenuCatagoryID"]));
			}
			}
                        dishtable.AcceptChanges();
			ListBox1.Items.Add(Globals.rdstr(funcLang("Quantity"), 10) + Globals.rdstr(funcLang("Amount"), 10) + " " + funcLang("EnName [CnName]"));
			ListBox1.Items.Add("");
			for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++) {
				double sumAmount = 0;
				double sumQty = 0;
				for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
					if (Convert.ToInt32(dishtable.Rows[i2]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) {
						sumAmount += Convert.ToDouble(dishtable.Rows[i2]["subtotal1"]);
						sumQty += Convert.ToDouble(dishtable.Rows[i2]["quantitiy1"]);
					}
				}
				ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(sumQty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(sumAmount, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
			}
			ListBox1.Items.Add("");
		}

		/// <summary>
		/// Section report used by the By Section option. It queries one-day windows grouped by dish
		/// and order type, without free dishes, and merges them into a local table. It resolves
		/// each dish's section, prints per-room totals with an order-type breakdown for configured
		/// rooms, and ends with a line for special dishes over the whole period.
		/// </summary>
		public void ReportBySection() {
			string beginning = "";
			string beginningHistory = "";
			if (chShowCashDrawerHost.Checked) {
				beginning = " and orders.host='" + System.Net.Dns.GetHostName() + "' ";
				beginningHistory = " and ordersHistory.host='" + System.Net.Dns.GetHostName() + "' " ;
				ListBox1.Items.Add( "   ### "+ funcLang("Cashier Machine") + ": " + System.Net.Dns.GetHostName()+" ###");
				ListBox1.Items.Add("");
			}
			DateTime startDt = Convert.ToDateTime(st.Replace("'", "").Replace("'", ""));
			DateTime endDt = Convert.ToDateTime(et.Replace("'", "").Replace("'", ""));
			int range = 1; //number of days in tempQuer;

			// A window runs from startDt to one day minus one second later, cut at endDt.
			DateTime timEnd = startDt.AddDays(range).AddSeconds(-1);
			if (timEnd > endDt) timEnd = endDt;

			MyDBC dc = new MyDBC();
			string tempQuer = "";
			// Local table that hides the field, so this report does not change the shared
			// dishtable.
			DataTable dishtable = new DataTable();

			while (timEnd <= endDt && startDt < endDt) {
				tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid,orders.ordertype "+
				" from  orderdetails,submenu,orders " +
				" where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
				" and orders.timstamp>=" + CNN.GetDateStr(startDt) + " and orders.timstamp<" +
				CNN.GetDateStr(timEnd) + beginning + " and "+
				"  orderdetails.deleted =0 " +
				"  and  orderdetails.freedish=0 " +
				"   group by submenu.submenuid, orders.ordertype " ;
				if (isHistory) {
					tempQuer = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid,ordersHistory.ordertype " +
					" from  orderdetailshistory,submenu,ordersHistory " +
					" where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
					" and ordershistory.timstamp>=" + CNN.GetDateStr(startDt) + " and  ordershistory.timstamp<" +
					CNN.GetDateStr(timEnd) + beginningHistory + " and "+
					"   orderdetailshistory.deleted =0  and   orderdetailshistory.freedish=0 " +
					"   group by submenu.submenuid, ordersHistory.ordertype " ;
				}

				DataTable dt99 = new DataTable();
				dc.TableFill(dc.Mysqlconn, tempQuer, ref dt99);

                                // The first non-empty day is copied to set up the columns; later
                                // days are merged in. Rows for the same dish and order type on
                                // different days stay separate, and the room sums below add them
                                // all.
                                if (dishtable.Rows.Count == 0 && dt99.Rows.Count > 0)
                                {
                                    dishtable = dt99.Copy();
                                }
                                else
                                {
                                    if (dt99.Rows.Count > 0)
                                    {
                                        dishtable.Merge(dt99);
                                    }
                                }

				// Advances one second past the previous timEnd, giving a one-day window each time.
				startDt = timEnd.AddSeconds(1);
				timEnd = startDt.AddDays(range).AddSeconds(-1);
				if (timEnd > endDt && startDt < endDt) timEnd = endDt;
			}
			dishtotal = dishtable.Rows.Count;
			if (dishtotal == 0) return;

			// Category fixes and section lookup are done after merging, once per row.
			for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
				if (!(dishtable.Rows[i2]["MenuCatagoryID"] == System.DBNull.Value )) {
				if (dishtable.Rows[i2]["MenuCatagoryID"].ToString().Trim() == "0" && dishtable.Rows[i2]["parentid"].ToString().Trim() != "0") {
					dishtable.Rows[i2]["MenuCatagoryID"] = CNN.getmenucatid(dishtable.Rows[i2]["submenuid"].ToString().Trim());
				}
				dishtable.Rows[i2]["sectionid"] = CNN.getSectionId(Convert.ToInt32( dishtable.Rows[i2]["MenuCatagoryID"]));
			}
			}
                        dishtable.AcceptChanges();
			// With more than one room, the header and rows carry a section-name column; with a
			// single room the name is left out.
			if (CNN.roomdatatable.Rows.Count > 1)
				ListBox1.Items.Add(Globals.rdstr(funcLang("Quantity"), 10) + Globals.rdstr(funcLang("Amount"), 10) + " " + funcLang("EnName [CnName]"));
			else
				ListBox1.Items.Add(Globals.rdstr(funcLang("Quantity"), 10) + Globals.rdstr(funcLang("Amount"), 10));
			ListBox1.Items.Add("");
			// Loads the order-type table on first use.
			if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
			// Enabled order types sorted by isdefault. sumOT[j] holds the amount for dr2[j], so
			// the two arrays must stay in step.
			DataRow[] dr2 = CNN.OrderTypeTB.Select("isenable =1","isdefault");
			double[] sumOT = new double[dr2.Length];
			string[] sectionOT = CNN.config("SectionTotalReport").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++) {
				double sumAmount = 0;
				double sumQty = 0;
				// The per-type amounts are reset for each room.
				for (int h = 0; h < sumOT.Length; h++) {
					sumOT[h] = 0;
				}
				for (int i2 = 0; i2 < dishtable.Rows.Count; i2++) {
					if (Convert.ToInt32(dishtable.Rows[i2]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) {
						sumAmount += Convert.ToDouble(dishtable.Rows[i2]["subtotal1"]);
						sumQty += Convert.ToDouble(dishtable.Rows[i2]["quantitiy1"]);
						// A line whose order type is not enabled still counts in the room total
						// but in none of the sumOT entries.
						for (int j = 0; j < dr2.Length; j++) {
							if (Convert.ToInt32(dishtable.Rows[i2]["ordertype"])== Convert.ToInt32(dr2[j]["id"])) {
							sumOT[j] += Convert.ToDouble(dishtable.Rows[i2]["subtotal1"]);
							}
						}
					}
				}
				if (CNN.roomdatatable.Rows.Count > 1)
					ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(sumQty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(sumAmount, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
				else
					ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(sumQty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(sumAmount, "$0.00"), 10));
					// The per-type breakdown is printed only for rooms whose roomid text appears
					// in the SectionTotalReport list; "1|3" gives breakdowns for rooms 1 and 3.
					if (sectionOT.Length > 0 ) {
						int isectionOT = Array.IndexOf(sectionOT, CNN.roomdatatable.Rows[i]["roomid"].ToString().Trim());
						if (isectionOT != -1) {
							for (int j = 0; j < dr2.Length; j++) {
							ListBox1.Items.Add("            ( " + CNN.OrdertypeName(Convert.ToInt32(dr2[j]["id"])) + ":" + Globals.rdstr(Globals.StringFormat(sumOT[j], "$0.00"), 10).Trim() + " )");
							}
						}						
					}			
				}

			// startDt and endDt are parsed again from st and et because the window loop moved
			// startDt forward.
			startDt = Convert.ToDateTime(st.Replace("'", "").Replace("'", ""));
			endDt = Convert.ToDateTime(et.Replace("'", "").Replace("'", ""));
			range = 1; //number of days in tempQuer;

			timEnd = startDt.AddDays(range).AddSeconds(-1);
			if (timEnd > endDt) timEnd = endDt;
			// Special dishes use IDs starting with XXXSP. They are counted only on orders that are
			// paid or have a paid amount. This query covers startDt to endDt, the whole
			// period.
			tempQuer = "select   sum((OrderDetails.dishprice+OrderDetails.fee) *  orderdetails.quantity) as subtotal1,sum(OrderDetails.quantity) as quantitiy1  "+
                " from  orderdetails,orders  where  orderdetails.DishID like 'XXXSP%'and orders.OrderID=orderdetails.OrderID " +
                " and orders.timstamp>=" + CNN.GetDateStr(startDt) + " and orders.timstamp<" +
                CNN.GetDateStr(endDt) +  "  and (orders.paystatus =1 or orders.paidamount >0 ) " + 
				"  and  orderdetails.deleted =0 "  +
                "  and  orderdetails.freedish=0 " ;
                
            if (isHistory) {
                tempQuer = "select   sum((OrderDetailsHistory.dishprice+OrderDetailsHistory.fee) *   orderdetailshistory.quantity) as subtotal1,sum(OrderDetailsHistory.quantity) as quantitiy1  "+
                " from   orderdetailshistory,ordersHistory  where   orderdetailshistory.DishID like 'XXXSP%'and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
                " and  ordershistory.timstamp>=" + CNN.GetDateStr(startDt) + " and  ordershistory.timstamp<" +
                CNN.GetDateStr(endDt) +"  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) " + 
				"   and   orderdetailshistory.deleted =0 " +
                "  and   orderdetailshistory.freedish=0 " ;
            }
		// Single-row result with the quantity and amount of special dishes over the whole period.
		DataTable dt = new DataTable();
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dt);

			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			try {
            if (dt.Rows.Count>0) {
                // The special line is added only when the summed amount is positive.
                if (Convert.ToDouble(dt.Rows[0]["subtotal1"])> 0)
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt.Rows[0]["quantitiy1"]), "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt.Rows[0]["subtotal1"]), "$0.00"), 10) + " special  Dish 特别菜");
            }
			}
			catch {}

			ListBox1.Items.Add("");

		}

		/// <summary>
		/// Phone report. It sums the subtotals of paid orders per customer, biggest spender first,
		/// and prints the phone, the name and, when a street is stored, the address.
		/// </summary>
		public void ReportByPhone() {
			MyDBC dc = new MyDBC();
			// customerid > -1 leaves out orders with no linked customer.
			string tempQuer = "SELECT sum(Orders.subtotal) as total,customer.* FROM Orders,customer where orders.timstamp>=" + st + " and orders.timstamp<" + et + " and orders.customerid >-1 and Orders.paystatus =1 and orders.customerid =customer.customerid group by customerid  order by sum(subtotal) desc";
			if (isHistory) {
				tempQuer = "SELECT sum(OrdersHistory.subtotal) as total,customer.* FROM  ordershistory,customer where  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and  ordershistory.customerid >-1 and  ordershistory.paystatus =1 and  ordershistory.customerid =customer.customerid group by customerid  order by sum(subtotal) desc";
			}
			DataTable dt = new DataTable();
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dt);
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;

			// Nothing is added below the period heading when no paid customer orders exist.
			if (dt.Rows.Count == 0) return;
			ListBox1.Items.Add("#   " + funcLang("Amount") + "    " + funcLang("Phone") + "     " + funcLang("Name") + "   " + funcLang("Address"));
			ListBox1.Items.Add("");
			int i = 0;
			foreach (DataRow dr in dt.Rows) {
				// Only customers whose phone1 is at least 7 characters and numeric are listed and
				// numbered; the others are skipped without using a number.
				if (dr["phone1"].ToString().Trim().Length >= 7 && Common.Globals.IsNumeric(dr["phone1"].ToString().Trim())) {
					i++;
					ListBox1.Items.Add(i + " $" + Globals.StringFormat(Convert.ToDouble(dr["total"]), ".00").Trim() + "  " + Convert.ToString(dr["phone1"]) + "  " + Convert.ToString(dr["Name"]));
					// The address line is written only when Street is not blank, as street, city
					// and zip joined by commas.
					if (Convert.ToString(dr["Street"]).Trim().Length > 0) {
						string add1 = Convert.ToString(dr["Street"]) + "," + Convert.ToString(dr["city"]) + "," + Convert.ToString(dr["zip"]);
						ListBox1.Items.Add(Globals.rdstr(" ", 5) + add1);
					}
					ListBox1.Items.Add("");
					// The check runs after printing, so with maxCallidQueue at 10 the loop stops
					// after the 11th listed customer.
					if (i > CNN.maxCallidQueue ) {
						break;
					}
				}
			}
		}

		/// <summary>
		/// Checked buttons turn white and the rest BurlyWood, then the report is rebuilt. The same
		/// pattern repeats for each option below.
		/// </summary>
		private void rdByWaiter_CheckedChanged(object sender, EventArgs e) {
			rdByWaiter.BackColor = rdByWaiter.Checked ? Color.White : Color.BurlyWood;
			GetReport();

		}

		private void rdDefault_CheckedChanged(object sender, EventArgs e) {
			rdDefault.BackColor = rdDefault.Checked ? Color.White : Color.BurlyWood;
			GetReport();

		}

		private void rdByCategory_CheckedChanged(object sender, EventArgs e) {
			rdByCategory.BackColor = rdByCategory.Checked ? Color.White : Color.BurlyWood;
			GetReport();

		}

		private void rdBySection_CheckedChanged(object sender, EventArgs e) {
			rdBySection.BackColor = rdBySection.Checked ? Color.White : Color.BurlyWood;
			GetReport();

		}

		private void rdByPhone_CheckedChanged(object sender, EventArgs e) {
			rdByPhone.BackColor = rdByPhone.Checked ? Color.White : Color.BurlyWood;
			GetReport();

		}

		/// <summary>
		/// First detail report. It replaces the list with a heading that uses the configured
		/// caption, fetches every non-deleted line of paid orders in the period, then prints
		/// per-line detail and per-dish summaries for DetailCataIDs. This button does not apply the
		/// host filter.
		/// </summary>
		private void btDetail_Click(object sender, EventArgs e) {
			if (DetailTxt.Length == 0 || DetailCataIDs.Length == 0) return;
			ListBox1.Items.Clear();
			ListBox1.Items.Add(CNN.resname);
			ListBox1.Items.Add("   " + (CNN.enLang ? DetailTxt[0] : (DetailTxt.Length > 1 ? DetailTxt[1] : DetailTxt[0])) + ":");
			// The period heading follows the same rules as in GetReport.
			if (TIME_START == string.Empty && TIME_END == string.Empty) {
				if (this.startDate.Date == this.endDate.AddDays(-1.0).Date) {
					this.ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + this.st.Substring(1, 10));
				} else {
					this.ListBox1.Items.Add(string.Concat(new string[] {
				"   ",
				CNN.funcLang("From"),
				" ",
				this.st.Substring(1, 10),
				"  ",
				CNN.funcLang("To"),
				" ",
				this.endDate.AddDays(-1.0).Date.ToString("yyyy-MM-dd")
					}));
				}
			} else {
				this.ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + this.st.Replace("'", ""));
				this.ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + this.et.Replace("'", ""));
			}
			MyDBC dc = new MyDBC();
			string tempQuer = "";
			DataTable dishtable = new DataTable();
			// SaleAmount here is quantity * dishprice without fee, unlike the category and section
			// reports.
			tempQuer = "SELECT " +
			"  orderdetails.dishid,orderdetails.quantity,(" +
			"  orderdetails.quantity *  orderdetails.dishprice) as SaleAmount,orders.timstamp,orders.todaysid,submenu.EnDishName,submenu.CnDishName FROM " +
			"  orderdetails,orders,submenu  where " +
			"  orderdetails.deleted=0 and  orderdetails.dishid =submenu.submenuid   and  " +
			"  orderdetails.orderid =orders.orderid and " +
			"orders.timstamp>=" + st + " and orders.timstamp<" +
			et + " and Orders.paystatus =1 ";
			if (isHistory) {
				tempQuer = "SELECT " +
				"   orderdetailshistory.dishid,orderdetailsHistory.quantity,(" +
				"   orderdetailshistory.quantity *   orderdetailshistory.dishprice) as SaleAmount,ordersHistory.timstamp,ordersHistory.todaysid,submenu.EnDishName,submenu.CnDishName FROM " +
				"   orderdetailshistory,ordersHistory,submenu  where " +
				"   orderdetailshistory.deleted=0 and   orderdetailshistory.dishid =submenu.submenuid   and  " +
				"     orderdetailshistory.orderid =ordersHistory.orderid and " +
				" ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + " and  ordershistory.paystatus =1  ";
			}
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			// With no paid lines, only the heading remains.
			if (dishtable.Rows.Count > 0) {
				ShowDetail(dishtable, true, DetailCataIDs);
				// Select("true", "dishid") returns every row sorted by dish ID, so lines of one
				// dish sit next to each other. ShowSumDish's running grouping depends on that
				// order.
				ShowSumDish(dishtable.Select("true", "dishid"), true, DetailCataIDs);
			}
		}
		/// <summary>
		/// Second detail report. It matches btDetail_Click but uses the second caption and category
		/// lists and adds the cashier-machine host filter when the box is checked.
		/// </summary>
		private void btDetail2_Click(object sender, EventArgs e) {
			if (DetailTxt2.Length == 0 || DetailCataIDs2.Length == 0) return;
			ListBox1.Items.Clear();
			ListBox1.Items.Add(CNN.resname);

			ListBox1.Items.Add("   " + (CNN.enLang ? DetailTxt2[0] : (DetailTxt2.Length > 1 ? DetailTxt2[1] : DetailTxt2[0])) + ":");
			if (TIME_START == string.Empty && TIME_END == string.Empty) {
				if (this.startDate.Date == this.endDate.AddDays(-1.0).Date) {
					this.ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + this.st.Substring(1, 10));
				} else {
					this.ListBox1.Items.Add(string.Concat(new string[] {
				"   ",
				CNN.funcLang("From"),
				" ",
				this.st.Substring(1, 10),
				"  ",
				CNN.funcLang("To"),
				" ",
				this.endDate.AddDays(-1.0).Date.ToString("yyyy-MM-dd")
					}));
				}
			} else {
				this.ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + this.st.Replace("'", ""));
				this.ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + this.et.Replace("'", ""));
			}

			string beginning = "";
			string beginningHistory = "";
			if (chShowCashDrawerHost.Checked) {
				beginning = " and orders.host='" + System.Net.Dns.GetHostName() + "' ";
				beginningHistory = " and ordersHistory.host='" + System.Net.Dns.GetHostName() + "' ";
				ListBox1.Items.Add( "   ### "+ funcLang("Cashier Machine") + ": " + System.Net.Dns.GetHostName()+" ###");
				ListBox1.Items.Add("");
			}
			MyDBC dc = new MyDBC();

			string tempQuer = "";
			DataTable dishtable = new DataTable();
			tempQuer = "SELECT " +
			"  orderdetails.dishid,orderdetails.quantity,(" +
			"  orderdetails.quantity *  orderdetails.dishprice) as SaleAmount,orders.timstamp,orders.todaysid,submenu.EnDishName,submenu.CnDishName FROM " +
			"  orderdetails,orders,submenu  where " +
			"  orderdetails.deleted=0 and  orderdetails.dishid =submenu.submenuid   and  " +
			"  orderdetails.orderid =orders.orderid and " +
			"orders.timstamp>=" + st + " and orders.timstamp<" +
			et + beginning +" and Orders.paystatus =1  ";
			if (isHistory) {
				tempQuer = "SELECT " +
				"   orderdetailshistory.dishid,orderdetailsHistory.quantity,(" +
				"   orderdetailshistory.quantity *   orderdetailshistory.dishprice) as SaleAmount,ordersHistory.timstamp,ordersHistory.todaysid,submenu.EnDishName,submenu.CnDishName FROM " +
				"   orderdetailshistory,ordersHistory,submenu  where " +
				"   orderdetailshistory.deleted=0 and   orderdetailshistory.dishid =submenu.submenuid   and  " +
				"     orderdetailshistory.orderid =ordersHistory.orderid and " +
				" ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" +
				et + beginningHistory +" and  ordershistory.paystatus =1  ";
			}
			dc.TableFill(dc.Mysqlconn, tempQuer, ref dishtable);
			dc.Mysqlconn.Close();
			dc.Mysqlconn.Dispose();
			dc = null;
			if (dishtable.Rows.Count > 0) {
				ShowDetail(dishtable, true, DetailCataIDs2);
				ShowSumDish(dishtable.Select("true", "dishid"), true, DetailCataIDs2);
			}
		}
		/// <summary>
		/// Lists each paid line whose dish belongs to one of CatIDs, one category at a time in
		/// configured order, with a subtotal per category and a grand total. A category with no
		/// countable lines prints "(No Items)", and the grand total appears only when it is above
		/// zero.
		/// </summary>
		void ShowDetail( DataTable dishtable, bool isPaid, string[] CatIDs) {
			int cataID = -1;
			double sumQty = 0;
			double sumAmt = 0;
			if (dishtable.Rows.Count > 0) {
				this.ListBox1.Items.Add("");
				// isPaid false adds an "UnPaid List" label; both detail buttons pass true.
				if (!isPaid) this.ListBox1.Items.Add(" UnPaid List");
				for (int j = 0; j < CatIDs.Length; j++) {
					double subQty = 0;
					double subAmt = 0;
					bool isFirst = true;
					// Each configured ID must be an integer string, or Convert.ToInt32 throws
					// here.
					cataID = Convert.ToInt32( CatIDs[j]);
					this.ListBox1.Items.Add(CNN.funcLang("Catagory") + ":" + CNN.getMenuCataName(cataID, enLang));
					for (int i = 0; i < dishtable.Rows.Count; i++) {
						// Category is looked up per dish through CNN.getmenucatid, so each row is
						// checked once for each configured category.
						if (CNN.getmenucatid(dishtable.Rows[i]["dishid"].ToString()) == cataID) {
							// The column header is written before the first matching line only, so
							// an empty category shows just its name and "(No Items)".
							if (isFirst) {
								this.ListBox1.Items.Add(" " + CNN.funcLang("OrderID") + "# " + CNN.funcLang("Dish Name") +" [" +  CNN.funcLang("Quantity") + "] " + CNN.funcLang("Amount") + " " + CNN.funcLang("Order Time"));
								isFirst = false;
							}
							double quantity = Convert.ToDouble(dishtable.Rows[i]["quantity"]);
							double saleamout = Convert.ToDouble(dishtable.Rows[i]["SaleAmount"]);
							string cdname = enLang ? dishtable.Rows[i]["EnDishName"].ToString().Trim() : dishtable.Rows[i]["CnDishName"].ToString().Trim();
							if (cdname.Trim() == "") cdname = dishtable.Rows[i]["EnDishName"].ToString().Trim();
							// A length of at least 2 keeps Substring(Length - 2, 1) in range;
							// "Tea:2" becomes "Tea".
							if (cdname.Length > 1) {
								if (cdname.Substring(cdname.Length - 2, 1) == ":") cdname = cdname.Substring(0, cdname.Length - 2);
							}
							DateTime ts = Convert.ToDateTime(dishtable.Rows[i]["timstamp"]);
							int day1 = ts.Day;
							int month = ts.Month;
							int hour = ts.Hour;
							int minute = ts.Minute;

							// Time is built without zero padding: a line at 09:05 on the 7th of
							// March prints as "3/7 9:5".
							string tmDate = month + "/" + day1 + " " + hour + ":" + minute;
							// Divider entries are neither listed nor added to the subtotals.
							if (cdname.IndexOf("______") == -1 && cdname.IndexOf("------") == -1) {
								string ordId = dishtable.Rows[i]["todaysid"].ToString().Trim() + "# ";
                                                                if (CNN.boolConfig("NoShowTodaysID")) ordId = "";
								this.ListBox1.Items.Add(" " + ordId + Common.Globals.rdstr(cdname, 20) + " [" + Globals.StringFormat(quantity, "0.00").Replace(".00", "") + "] " + Globals.StringFormat(saleamout, "$0.00") + " " + tmDate);
								subQty += quantity;
								subAmt += saleamout;
							}
						}
					}
					if (subAmt > 0)
						this.ListBox1.Items.Add(CNN.funcLang("Items") + ":" + Globals.StringFormat(subQty, "0.00").Replace(".00", "") + "     " + CNN.funcLang("Amount") + ":" + Globals.StringFormat(subAmt, "$0.00"));
					else
						this.ListBox1.Items.Add("(No Items)");
					this.ListBox1.Items.Add("");
					sumQty += subQty;
					sumAmt += subAmt;
				}
				if (sumAmt > 0) this.ListBox1.Items.Add(CNN.funcLang("Total Items") + ":" + Globals.StringFormat(sumQty, "0.00").Replace(".00", "") + "     " + CNN.funcLang("Total Amount:") + Globals.StringFormat(sumAmt, "$0.00") + "  [" + (isPaid ? CNN.funcLang("PAID") : CNN.funcLang("UnPaid") ) +"]");
			}
		}
		/// <summary>
		/// Prints one total line per dish name within each configured category, walking rows that
		/// must already be sorted so equal dishes are adjacent. The lines running into a subtotal,
		/// category totals and the grand total follow the same rules as ShowDetail.
		/// </summary>
		void ShowSumDish(DataRow[] Drs, bool isPaid, string[] CatIDs){
			int cataID = -1;
			double sumQty = 0;
			double sumAmt = 0;
			string sumDishid = "";
			string sumcdname= "";
			if (Drs.Length> 0) {
				this.ListBox1.Items.Add("");
				this.ListBox1.Items.Add("------------------- Summary -------------------");
				if (!isPaid) this.ListBox1.Items.Add(" UnPaid List");
				for (int j = 0; j < CatIDs.Length; j++) {
					double subQty = 0;
					double subAmt = 0;
					bool isFirst = true;
					cataID = Convert.ToInt32( CatIDs[j]);
					this.ListBox1.Items.Add(CNN.funcLang("Catagory") + ":" + CNN.getMenuCataName(cataID, enLang));
                    // disQty and disAmt hold the running total of the dish name currently being
                    // grouped.
                    double disQty = 0;
                    double disAmt = 0;

                    for (int i = 0; i < Drs.Length; i++) {
						sumDishid = Drs[i]["dishid"].ToString() ;
						if (CNN.getmenucatid(sumDishid) == cataID) {
							if (isFirst) {
								this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Quantity"),8) + " " + Globals.rdstr(CNN.funcLang("Amount"),6) + " " + CNN.funcLang("Dish Name") );
								isFirst = false;
							}
							double quantity = Convert.ToDouble(Drs[i]["quantity"]);
							double saleamout = Convert.ToDouble(Drs[i]["SaleAmount"]);
							string cdname = enLang ? Drs[i]["EnDishName"].ToString().Trim() : Drs[i]["CnDishName"].ToString().Trim();
							if (cdname.Trim() == "") cdname = Drs[i]["EnDishName"].ToString().Trim();
							string runName = cdname;
							if (runName.Length > 1) {
								if (runName.Substring(runName.Length - 2, 1) == ":") runName = runName.Substring(0, runName.Length - 2);
							}
							// The first matching row sets the group name.
							if (sumcdname =="") sumcdname =runName;
                            disQty += quantity;
                            disAmt += saleamout;
                            // When the name changes, the current row has already been added, so
                            // the finished group prints its total minus this row. Rows A(2,$10),
                            // A(1,$5), B(3,$9): at B the totals are 6 and $24, so A prints 3 and
                            // $15, and the group restarts at 3 and $9 for B.
                            if (runName != sumcdname && sumcdname !="" && disAmt > 0) {
                                if (sumcdname.IndexOf("______") == -1 && sumcdname.IndexOf("------") == -1) {
                                    this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(disQty - quantity, "0.00").Replace(".00", ""),12) + " " + Globals.rdstr(Globals.StringFormat(disAmt- saleamout, "$0.00").Replace(".00", ""), 12) + " " + sumcdname);
                                }
                                disQty = quantity;
                                disAmt = saleamout;
                                // The new group name is the current row's name with the same ":x"
                                // ending stripped as runName.
                                sumcdname = cdname;
                                if (sumcdname.Length > 1) {
                                    if (sumcdname.Substring(sumcdname.Length - 2, 1) == ":") sumcdname = sumcdname.Substring(0, sumcdname.Length - 2);
                                }
                            } 
							// Subtotals leave out rows whose current group name is a divider
							// entry.
							if (sumcdname.IndexOf("______") == -1 && sumcdname.IndexOf("------") == -1) {
								subQty += quantity;
								subAmt += saleamout;
							}
						}
					}
					// The last group in a category is printed after the loop, because no later
					// name change triggers it.
					if (disAmt > 0) {
						if (sumcdname.IndexOf("______") == -1 && sumcdname.IndexOf("------") == -1) {
							this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(disQty , "0.00").Replace(".00", ""),12) + " " + Globals.rdstr(Globals.StringFormat(disAmt, "$0.00").Replace(".00", ""), 12) + " " + sumcdname);
						}
					}
					// The grouping is reset per category, so a dish name never spans two
					// categories.
					disQty = 0;
                    disAmt = 0;
					sumcdname ="";
					if (subAmt > 0)
						this.ListBox1.Items.Add(CNN.funcLang("Items") + ":" + Globals.StringFormat(subQty, "0.00").Replace(".00", "") + "     " + CNN.funcLang("Amount") + ":" + Globals.StringFormat(subAmt, "$0.00").Replace(".00", ""));
					else
						this.ListBox1.Items.Add("(No Items)");
					this.ListBox1.Items.Add("");
					sumQty += subQty;
					sumAmt += subAmt;
				}
				if (sumAmt > 0) this.ListBox1.Items.Add(CNN.funcLang("Total Items") + ":" + Globals.StringFormat(sumQty, "0.00").Replace(".00", "") + "     " + CNN.funcLang("Total Amount:") + Globals.StringFormat(sumAmt, "$0.00") + "  [" + (isPaid ? CNN.funcLang("PAID") : CNN.funcLang("UnPaid") ) +"]");

			}
		}

		/// <summary>
		/// Releases designer components, then lets the base form dispose its own resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and places the controls. rdDefault starts checked and white and the other
		/// options start BurlyWood, matching the colours the CheckedChanged handlers set. Both
		/// detail buttons and the host check box start hidden until baseDataLoad decides to show
		/// them. SetChildIndex(…, 0) brings each listed control to the front.
		/// </summary>
		private void InitializeComponent() {
			this.btDetail = new System.Windows.Forms.Button();
			this.btDetail2  = new System.Windows.Forms.Button();
			this.rdDefault = new System.Windows.Forms.RadioButton();
			this.rdByWaiter = new System.Windows.Forms.RadioButton();
			this.rdBySection = new System.Windows.Forms.RadioButton();
			this.rdByCategory = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rdByPhone = new System.Windows.Forms.RadioButton();
			this.chShowCashDrawerHost = new System.Windows.Forms.CheckBox();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// rdDefault
			// 
			this.rdDefault.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdDefault.BackColor = System.Drawing.Color.White;
			this.rdDefault.Checked = true;
			this.rdDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdDefault.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdDefault.Location = new System.Drawing.Point(2, 20);
			this.rdDefault.Name = "rdDefault";
			this.rdDefault.Size = new System.Drawing.Size(100, 80);
			this.rdDefault.TabIndex = 168;
			this.rdDefault.TabStop = true;
			this.rdDefault.Text = "Default";
			this.rdDefault.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdDefault.UseVisualStyleBackColor = false;
			this.rdDefault.CheckedChanged += new System.EventHandler(this.rdDefault_CheckedChanged);
			// 
			// rdByWaiter
			// 
			this.rdByWaiter.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdByWaiter.BackColor = System.Drawing.Color.BurlyWood;
			this.rdByWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdByWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdByWaiter.Location = new System.Drawing.Point(106, 20);
			this.rdByWaiter.Name = "rdByWaiter";
			this.rdByWaiter.Size = new System.Drawing.Size(100, 80);
			this.rdByWaiter.TabIndex = 167;
			this.rdByWaiter.Text = "By Waiter";
			this.rdByWaiter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdByWaiter.UseVisualStyleBackColor = false;
			this.rdByWaiter.CheckedChanged += new System.EventHandler(this.rdByWaiter_CheckedChanged);
			// 
			// rdBySection
			// 
			this.rdBySection.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdBySection.BackColor = System.Drawing.Color.BurlyWood;
			this.rdBySection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdBySection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdBySection.Location = new System.Drawing.Point(313, 20);
			this.rdBySection.Name = "rdBySection";
			this.rdBySection.Size = new System.Drawing.Size(100, 80);
			this.rdBySection.TabIndex = 166;
			this.rdBySection.Text = "By Section";
			this.rdBySection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdBySection.UseVisualStyleBackColor = false;
			this.rdBySection.CheckedChanged += new System.EventHandler(this.rdBySection_CheckedChanged);
			// 
			// rdByCategory
			// 
			this.rdByCategory.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdByCategory.BackColor = System.Drawing.Color.BurlyWood;
			this.rdByCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdByCategory.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdByCategory.Location = new System.Drawing.Point(210, 20);
			this.rdByCategory.Name = "rdByCategory";
			this.rdByCategory.Size = new System.Drawing.Size(100, 80);
			this.rdByCategory.TabIndex = 165;
			this.rdByCategory.Text = " By Category";
			this.rdByCategory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdByCategory.UseVisualStyleBackColor = false;
			this.rdByCategory.CheckedChanged += new System.EventHandler(this.rdByCategory_CheckedChanged);

			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.rdByPhone);
			this.groupBox3.Controls.Add(this.rdDefault);
			this.groupBox3.Controls.Add(this.rdBySection);
			this.groupBox3.Controls.Add(this.rdByWaiter);
			this.groupBox3.Controls.Add(this.rdByCategory);
			this.groupBox3.Location = new System.Drawing.Point(475, 420);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(518, 100);
			this.groupBox3.TabIndex = 169;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Accounted by";
			// 
			// rdByPhone
			// 
			this.rdByPhone.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdByPhone.BackColor = System.Drawing.Color.BurlyWood;
			this.rdByPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rdByPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdByPhone.Location = new System.Drawing.Point(416, 20);
			this.rdByPhone.Name = "rdByPhone";
			this.rdByPhone.Size = new System.Drawing.Size(100, 80);
			this.rdByPhone.TabIndex = 169;
			this.rdByPhone.Text = "By Phone";
			this.rdByPhone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdByPhone.UseVisualStyleBackColor = false;
			this.rdByPhone.CheckedChanged += new System.EventHandler(this.rdByPhone_CheckedChanged);
			// 
			// btDetail
			// 
			this.btDetail.BackColor = System.Drawing.Color.BurlyWood;
			this.btDetail.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDetail.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btDetail.Location = new System.Drawing.Point(657, 528);
			this.btDetail.Name = "btDetail";
			this.btDetail.Size = new System.Drawing.Size(157, 85);
			this.btDetail.TabIndex = 173;
			this.btDetail.Text = "Detail";
			this.btDetail.UseVisualStyleBackColor = false;
            this.btDetail.Visible = false;
			this.btDetail.Click += new System.EventHandler(this.btDetail_Click);

			this.btDetail2.BackColor = System.Drawing.Color.BurlyWood;
			this.btDetail2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDetail2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btDetail2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btDetail2.Location = new System.Drawing.Point(657, 528);
			this.btDetail2.Name = "btDetail2";
			this.btDetail2.Size = new System.Drawing.Size(157, 85);
			this.btDetail2.TabIndex = 173;
			this.btDetail2.Text = "Detail";
			this.btDetail2.UseVisualStyleBackColor = false;
            this.btDetail2.Visible = false;
			this.btDetail2.Click += new System.EventHandler(this.btDetail2_Click);

			// 
			// chShowCashDrawerHost
			// 
			this.chShowCashDrawerHost.Appearance = System.Windows.Forms.Appearance.Button;
			this.chShowCashDrawerHost.BackColor = System.Drawing.Color.Transparent;
			this.chShowCashDrawerHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chShowCashDrawerHost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chShowCashDrawerHost.Location = new System.Drawing.Point(890, 440);
			this.chShowCashDrawerHost.Name = "chShowCashDrawerHost";
			this.chShowCashDrawerHost.Size = new System.Drawing.Size(102, 80);
			this.chShowCashDrawerHost.TabIndex = 172;
			this.chShowCashDrawerHost.Text = "Show Cashier Machine";
            this.chShowCashDrawerHost.Visible = false;
			this.chShowCashDrawerHost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.chShowCashDrawerHost.UseVisualStyleBackColor = false;
			this.chShowCashDrawerHost.CheckedChanged += new System.EventHandler(this.chShowCashDrawerHost_CheckedChanged);
			// 
			// frmDishReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 733);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btDetail);
			this.Controls.Add(this.btDetail2);
			this.Controls.Add(this.chShowCashDrawerHost);
			this.Name = "frmDishReport";
			this.Controls.SetChildIndex(this.BtLang, 0);
			this.Controls.SetChildIndex(this.btToday, 0);
			this.Controls.SetChildIndex(this.btPeriod, 0);
			this.Controls.SetChildIndex(this.groupBox3, 0);
			this.Controls.SetChildIndex(this.btDetail, 0);
			this.Controls.SetChildIndex(this.btDetail2, 0);
			this.Controls.SetChildIndex(this.chShowCashDrawerHost, 0);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

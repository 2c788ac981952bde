using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using log4net.Layout;
using log4net.Appender;
using CommonBase;
using NorraRo.Properties;

namespace NorraRo
{
	/// <summary>
	/// Set order.
	/// </summary>
	public partial class SetOrder : Form
	{
		public string isFirstTime = "";
		private DataTable Labledatatable = new DataTable();// label print
		private DataTable LabelOrderDetail = new DataTable();// label print

		public double dishQuantity = 1.0;

		public System.Collections.ArrayList CouponList = new System.Collections.ArrayList();
		private int numPerson = 1;
		private ArrayList comboArray = new ArrayList();
		private ArrayList mainItemArray = new ArrayList();
		private ArrayList subItemArray = new ArrayList();
		private ArrayList arrayNextCat = new ArrayList();

		private Font bnfont = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Point);
		private Font sectionFont = new Font("Arial", 12, FontStyle.Bold);
		private int sectionRows = 2;
		private Font specialfont = new Font("Arial", 12, FontStyle.Bold);

		private DishDisc dishDisc = new DishDisc(false, 0, 0);
		private string TableStr = string.Empty;

		private int GuestNumber = 1;
		public string sessionCurrentComboDishID = ""; // for combsets
		private int catpagenum = 1;
		private int menupagenum = 1;
		private int SpMenuPageNum = 1;
		private int QSpMenuPageNum = 1;
		private int dindex = 1;
		private string OutTimeDish = "";
		private bool buffetDishadd = true; // for TimeSlot Buffet Charge
		private ArrayList arrPnlistItemHeight = new ArrayList();
		private int SpCatPageNum = 1;
		private int SpPageNum = 1;
		private int method = 1; //Method to use if a combo button is clicked. If 1, then use Combo. If 2, then use Combos
		private String filter = String.Empty;
		private int _qty = 1;
		private int iScaleInterval = 50;
		private int category_table_row_size = 11;
		private bool PrintCheck = true;

		private string sloadEasyPanel = "false";
		private string saddBtnCustomer = "true";
		private string saddBtnPay = "true";
		private string saddBtnQuantity = "true";
		private string saddBtnSplit = "true";
		private string saddBtnSplitPackage = "true";
		private string saddBtnDelete = "true";
		private string saddBtnPrintCheck = "true";
		private string saddBtnNoTax = "true";
		private string saddBtnDiscount = "true";
		private string saddBtnGratuity = "true";
		private string saddBtnSpecialDish = "true";
		private string saddBtnChangeOrderType = "true";
		private string saddBtnPreOrder = "true";
		private string saddBtnNextOrder = "true";
		private string saddBtnActions = "true";
		private string saddBtnQuickInput = "true";
		private string saddBtnOperation = "true";
		private string saddBtnQuickCashier = "true";
		private int spseq = 1;
		// multithreading variables
		private bool localLoadDefaultPage = true;
		private bool succCloseOrder = true;

        /// <summary>
        /// SetOrder initialization, used for PrepaidCardPay.cs PayThread class
        /// 1. Calls InitializeComponent()
        /// 2. Sets colours, fonts and waiter ID, order ID, order type and customer ID
        /// 3. Calls ShowSection()
        /// 4. Adds the Myradiobutton_CheckedChanged and SPcatbutton_click handlers
        /// 5. Determines if more sections need to be handled
        /// 6. Calls rdact_CheckedChanged()
        /// </summary>
        /// <param name="WaiterID">Waiter ID</param>
        /// <param name="OrderType">Order type</param>
        /// <param name="OrderID">Order ID</param>
        /// <param name="cid">Customer ID</param>
        /// <param name="payFlag">Required to initialize PrepaidCardPay form</param>
        protected SetOrder(int WaiterID, int OrderType, int OrderID, int cid, bool payFlag)
		{
			catbuncolor = Color.Khaki;
			catclickedcolor = Color.LemonChiffon;
			color1 = Color.Salmon;
			color2 = Color.PapayaWhip;
			selectedcolor = Color.Pink;
			finishedcolor = Color.Silver;
			printcolor = Color.LawnGreen;
			sectionBgcolor = Color.DarkMagenta;
			sectionCurrentColor = Color.MediumOrchid;
			sectioncolor = Color.White;
			colors = new System.Drawing.Color[] { 
													Color.LightCyan, 
													Color.LightSteelBlue, 
													Color.Orchid, 
													Color.Lime, 
													Color.PapayaWhip, 
													Color.LightPink, 
													Color.LightSalmon, 
													Color.Gold,
													Color.DodgerBlue,
													Color.NavajoWhite
												};
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Set important fonts
			SetOrder.fontCat = this.plcategory.Font;
			SetOrder.fontsubMenuNew = this.Plmenu.Font;
			SetOrder.fontQuickSpecial = this.Plmenu.Font; 

			this.OrderID = OrderID;
			this.OrderType = OrderType;			
			this.loginWaiterID = WaiterID;
			this.cid = cid;
			payFl = payFlag;
			ShowSection();			
			rd9.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd10.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd11.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd12.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd13.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd14.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd15.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd16.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd17.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd18.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd19.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd20.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd21.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd22.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd23.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd24.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd25.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd26.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			// With the default of two section rows, rd1 to rd4 get no Myradiobutton_CheckedChanged
			// handler here; rd3 and rd4 are wired only below two rows, rd1 and rd2 only at zero
			// rows.
			if (sectionRows < 2)
			{
				rd3.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
				rd4.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			}
			if (sectionRows == 0)
			{
				rd1.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
				rd2.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			}

			btnSpCat1.Click += new EventHandler(SPcatbutton_click);
			btnSpCat2.Click += new EventHandler(SPcatbutton_click);
			btnSpcat3.Click += new EventHandler(SPcatbutton_click);
			btnSpCat4.Click += new EventHandler(SPcatbutton_click);
			
			// Called with null sender and args to apply the initial tab state once all controls
			// and handlers exist; it must stay after ShowSection and the handler wiring.
			rdact_CheckedChanged(null, null);
			// dflag starts false on every path; only the OrderID/deflag constructor sets it
			// afterwards.
			dflag = false;
		}

        /// <summary>
        /// SetOrder initialization, used for PrepaidCardPay.cs PayThread and multithreading
        /// 1. Calls InitializeComponent()
        /// 2. Sets colours, fonts and waiter ID, order ID, order type and customer ID
        /// 3. Calls ShowSection()
        /// 4. Adds the Myradiobutton_CheckedChanged and SPcatbutton_click handlers
        /// 5. Determines if more sections need to be handled
        /// 6. Calls rdact_CheckedChanged()
        /// If default page == 3 (Include 2nd main menu for quick input)
        /// 7. Shows 2nd main menu button
        /// </summary>
        /// <param name="WaiterID">Waiter ID</param>
        /// <param name="OrderType">Order type</param>
        /// <param name="OrderID">Order ID</param>
        /// <param name="cid">Customer ID</param>
        protected SetOrder(int WaiterID, int OrderType, int OrderID, int cid)
		{
			catbuncolor = Color.Khaki;
			catclickedcolor = Color.LemonChiffon;
			color1 = Color.Salmon;
			color2 = Color.PapayaWhip;
			selectedcolor = Color.Pink;
			finishedcolor = Color.Silver;
			printcolor = Color.LawnGreen;
			sectionBgcolor = Color.DarkMagenta;
			sectionCurrentColor = Color.MediumOrchid;
			sectioncolor = Color.White;
			colors = new System.Drawing.Color[] { 
													Color.LightCyan, 
													Color.LightSteelBlue, 
													Color.Orchid, 
													Color.Lime, 
													Color.PapayaWhip, 
													Color.LightPink, 
													Color.LightSalmon, 
													Color.Gold,
												Color.DodgerBlue,
												Color.NavajoWhite
												};
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Set important fonts
			SetOrder.fontCat = this.plcategory.Font;
			SetOrder.fontsubMenuNew = this.Plmenu.Font;
			SetOrder.fontQuickSpecial = this.Plmenu.Font; 


			this.OrderID = OrderID;
			this.OrderType = OrderType;
			this.loginWaiterID = WaiterID;
			this.cid = cid;
			ShowSection();
			rd9.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd10.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd11.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd12.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd13.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd14.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd15.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd16.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd17.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd18.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd19.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd20.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd21.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd22.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd23.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd24.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd25.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			rd26.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			if (sectionRows < 2)
			{
				rd3.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
				rd4.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			}
			if (sectionRows == 0)
			{
				rd1.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
				rd2.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
			}

			btnSpCat1.Click += new EventHandler(SPcatbutton_click);
			btnSpCat2.Click += new EventHandler(SPcatbutton_click);
			btnSpcat3.Click += new EventHandler(SPcatbutton_click);
			btnSpCat4.Click += new EventHandler(SPcatbutton_click);
			
			rdact_CheckedChanged(null, null);
			dflag = false;
			
            // Override default screen size if using 2nd main menu
            if (CNN.defaultloadpage == 3)
            {
                btn2Main.Visible = true;
            }
        }

        /// <summary>
        /// SetOrder initialization, used for SeatingManage.cs
        /// 1. Calls SetOrder(int WaiterID, int OrderType, int OrderID, int cid) to assign values and do required overrides
        /// 2. Sets number of guests
        /// If default page == 3 (Include 2nd main menu for quick input)
        /// 3. Shows 2nd main menu button
        /// </summary>
        /// <param name="WaiterID">Waiter ID</param>
        /// <param name="OrderType">Order type</param>
        /// <param name="OrderID">Order ID</param>
        /// <param name="cid">Customer ID</param>
        /// <param name="numperson">Number of people in reservation</param>
        protected SetOrder(int WaiterID, int OrderType, int OrderID, int cid, int numperson)
			: this(WaiterID, OrderType, OrderID, cid)
		{
			// Runs after the chained constructor, so the guest count is set only once all controls
			// are built.
			myNumPerson = numperson;
			
            // Override default screen size if using 2nd main menu
            if (CNN.defaultloadpage == 3)
            {
                btn2Main.Visible = true;
            }
		}

        /// <summary>
        /// SetOrder initialization, used for Main.cs
        /// 1. Calls SetOrder(int WaiterID, int OrderType, int OrderID, int cid) with the order ID
        /// 2. Refuses an order ID of 0
        /// 3. Sets dflag
        /// If default page == 3 (Include 2nd main menu for quick input)
        /// 4. Shows 2nd main menu button
        /// </summary>
        /// <param name="OrderID">Order ID</param>
        protected SetOrder(int OrderID, bool deflag) : this(0, 0, OrderID, 0)
		{
			// The chained constructor only stores the ID, so an ID of 0 would mean a brand-new
			// order; this entry point is for existing orders and throws instead.
			if (this.OrderID == 0)
			{
				throw new Exception();
			}
			dflag = deflag;
            // Override default screen size if using 2nd main menu
            if (CNN.defaultloadpage == 3)
            {
                btn2Main.Visible = true;
            }
		}

		/// <summary>
		/// Called in the Main class (Main.cs). Key method that creates a new instance of MainOrder for ordering foods 
		/// and returns the single instance of the class.
		/// </summary>
		/// <param name="WaiterID">ID of the staff</param>
		/// <param name="OrderType">Dining type, take out, delivery or dine in</param>
		/// <param name="OrderID">System-assigned ID of the current order instance</param>
		/// <param name="cid">ID of the customer</param>
		/// <returns>A new instance of SetOrder class</returns>
		public static SetOrder GetInstance(int WaiterID, int OrderType, int OrderID, int cid)
		{
			// All GetInstance overloads share synobj, so two callers cannot both swap singleFrm at
			// once and leave two open order windows.
			lock(synobj)
			{
				// The old form is captured before the new one is built so that both exist briefly;
				// the new instance becomes singleFrm first, then the old one is hidden, closed and
				// disposed, so only one order window stays live.
				SetOrder preOrderForm = singleFrm;
				singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid);
				if (preOrderForm != null)
				{
					preOrderForm.Visible=false;
					preOrderForm.Hide();
					// Cleared before Close so the closing form does not go on to load its default
					// page while it is being replaced.
					preOrderForm.localLoadDefaultPage = false;
					preOrderForm.Close();
					preOrderForm.Dispose();
				}
				// A constructor that disposes the form (for example when the order cannot be
				// loaded) leaves a dead instance; one fresh attempt is made so callers never
				// receive a disposed form from here.
				if(singleFrm.IsDisposed)
				{
					singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid);
				}
				return singleFrm;
			}
		}

        /// <summary>
        /// Bypasses updates when creating a new instance of MainOrder for early exits
        /// </summary>
        /// <param name="WaiterID">ID of the staff</param>
        /// <param name="OrderType">Dining type, take out, delivery or dine in</param>
        /// <param name="OrderID">System-assigned ID of the current order instance</param>
        /// <param name="cid">ID of the customer</param>
        /// <param name="payFlag">Prepaid card payment indicator</param>
		public static SetOrder GetInstance(int WaiterID, int OrderType, int OrderID, int cid, bool payFlag)
		{
			lock(synobj)
			{
				SetOrder preOrderForm = singleFrm;
				singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid, payFlag);
				if (preOrderForm != null)
				{
					preOrderForm.Visible=false;
					preOrderForm.Hide();
					preOrderForm.localLoadDefaultPage = false;
					preOrderForm.Close();
					preOrderForm.Dispose();
				}
				if(singleFrm.IsDisposed)
				{
					singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid, payFlag);
				}
				return singleFrm;
			}
		}

        /// <summary>
        /// Used if there is a reservation
        /// </summary>
        public static SetOrder GetInstance(int WaiterID, int OrderType, int OrderID, int cid, int numperson)
		{
			lock(synobj)
			{
				SetOrder preOrderForm = singleFrm;
				singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid, numperson);
				if (preOrderForm != null)
				{
					preOrderForm.Visible=false;
					preOrderForm.Hide();
					preOrderForm.localLoadDefaultPage = false;
					preOrderForm.Close();
					preOrderForm.Dispose();
				}
				if(singleFrm.IsDisposed)
				{
					singleFrm = new SetOrder(WaiterID, OrderType, OrderID, cid, numperson);
				}
				return singleFrm;
			}
		}

		public static SetOrder GetInstance(int OrderID, bool deflag)
		{
			lock (synobj)
			{
				// Unlike the other overloads, this one does not retry when the new form is already
				// disposed, so callers may get back a disposed instance and must check IsDisposed.
				SetOrder preOrderForm = singleFrm;
				singleFrm = new SetOrder(OrderID, deflag);
				if (preOrderForm != null)
				{
					preOrderForm.Visible=false;
					preOrderForm.Hide();
					preOrderForm.localLoadDefaultPage = false;
					preOrderForm.Close();
					preOrderForm.Dispose();
                    // Every replacement through this overload is logged together with the owner of
                    // the replaced form.
                    GlobalFunctions.WriteLog(" SetOrder not closed: deflag", CNN.CreditLogFile);
                    GlobalFunctions.WriteFormOwner(preOrderForm);
				}
				return singleFrm;
			}
		}

		public void ShowSectionBt(int num, string buttontext, string roomid)
		{

			// Searches child controls recursively for a radio button named "rd" plus the number;
			// an unknown number is ignored without error.
			Control[] rd = this.Controls.Find("rd" + num.ToString(), true);
			if (rd.Length > 0)
			{
				((RadioButton)rd[0]).Tag = roomid;
				SetSectionBT(((RadioButton)rd[0]), buttontext);

			}
		}

		public void SetSectionBT(RadioButton rd, string buttontext)
		{
			rd.BackColor = sectionBgcolor;
			rd.ForeColor = sectioncolor;
			rd.Font = sectionFont;
			rd.Text = buttontext;			
			// Each call adds another Click handler, so setting up the same button twice makes
			// rdA_CheckedChanged_1 run twice per click.
			rd.Click+=new EventHandler(rdA_CheckedChanged_1);
			
			
		}

        /// <summary>
        /// Method that opens and manages database connection and calls various methods to fill out the POS form and menu panels.
        /// </summary>
        /// <returns></returns>
        internal bool InitDatabase() 
		{
				dbupdateflag = false;
            if (CommonBase.GlobalConstants.blnAutoAddTip)
            {
                isTipRateBeforePay = true;
            }
				string query;

				// The connection stays open until all tables are filled and must be closed on
				// every early return; the locked-order path closes it but does not dispose the
				// form.
				System.Data.IDbConnection con = GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				bool OrderIDNOTFOUND = false;
				bool OrderIDLOCKED = false;
				{
					// Reads the order and tries to take its lock in one call; the two flags report
					// a missing row or a lock held by someone else.
					CommonBase.CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref OrderIDLOCKED, ref OrderIDNOTFOUND);
					// Order ID 0 is a new order: the returned table is replaced by one in-memory
					// row built from the form's fields, marked locked and accepted, so it reads as
					// unchanged.
					if (OrderID == 0)
					{
						CommonBase.CNN.ordertable.Clear();
						DataRow dnew = CommonBase.CNN.ordertable.NewRow();
						dnew["OrderID"] = OrderID;
						dnew["TodaysID"] = this.TodaysID;
						dnew["customerid"] = this.cid;
						dnew["WaiterID"] = this.loginWaiterID;
						dnew["OrderType"] = OrderType;
						dnew["dcharge"] = this.dcharge;
						dnew["Tables"] = "";
						dnew["locked"] = true;
						dnew["numPerson"] = myNumPerson;
                        dnew["OrderIsVoid"] = OrderIsVoid;
                        dnew["ServiceCharge"] = phone_service_charge;

						CommonBase.CNN.ordertable.Rows.Add(dnew);
						CommonBase.CNN.ordertable.AcceptChanges();
					}
					else
					{
						if (OrderIDNOTFOUND)
						{
							MessageBox.Show("OrderID:" + OrderID + " cannot be found!!");
							// -1 tells callers the load failed; the form is disposed here because
							// it cannot show an order that does not exist.
							OrderID = -1;
							con.Close();
							this.Dispose();
							return false;
						}
						DataRow dr_ord = CommonBase.CNN.ordertable.Rows[0];
						if (OrderIDLOCKED)
						{
							CommonBase.GlobalFunctions.WriteLog(" The order " + OrderID.ToString() + " is locked by others. SetOrder_Init", CommonBase.CNN.CreditLogFile);
							MessageBox.Show("This order is locked");
							OrderID = -1;
							con.Close();

							return false;
						}
						OrderType = Convert.ToInt32(dr_ord["OrderType"]);
						server = Convert.ToInt32(dr_ord["WaiterID"]);
						cid = Convert.ToInt32(dr_ord["customerid"]);

                        OrderIsVoid = CommonBase.CNN.GetBoolean(dr_ord["OrderIsVoid"]);

						GuestNumber = Convert.ToInt32(dr_ord["numPerson"]);
						TodaysID = Convert.ToInt32(dr_ord["TodaysID"]);
						TableStr = dr_ord["Tables"].ToString();
						// Adding 0.0001 before rounding to 2 places pushes values stored just
						// below a half-cent up, e.g. 2.344999 becomes 2.345099 and rounds to 2.35
						// instead of 2.34.
						Discount = Math.Round(Convert.ToDouble(dr_ord["Discount"]) + 0.0001, 2);
						dcharge = Math.Round(Convert.ToDouble(dr_ord["dcharge"]) + 0.0001,2);
            // when coming back, if tax was not applied on this order, switch will be off for no tax
            if (CommonBase.CNN.GetBoolean(dr_ord["taxable"]))
                chktaxable.Checked = false;
            else
                chktaxable.Checked = true;
						// Marks the row as locked in memory only; nothing here writes it back.
						dr_ord["locked"] = true;

						dGratuity = Convert.ToDouble(dr_ord["Gratuity"]);
						// The other charge is read only when a credit-card percentage is
						// configured, otherwise the field keeps its current value.
						if(CommonBase.CNN.CreditChargePcent > 0)
							CreditCharge = Convert.ToDouble(dr_ord["othercharge"]);
                        if (CommonBase.CNN.EnablePhoneServiceCharges)
                            phone_service_charge = Convert.ToDouble(dr_ord["ServiceCharge"]);
						if (isTipRateBeforePay) {
                            _Tip = Convert.ToDouble(dr_ord["tipratebeforepay"]);
						} 
						else 
						{
							_Tip = 0.0D;
						}

						//for paytherest
						query = "select * from invoice where OrderID=" + OrderID;
						invoicetable = CommonBase.GlobalLib.TableFill(con, query);


					}

					// Large dine-in parties turn on automatic tip before payment once the guest
					// count reaches the configured threshold, e.g. 8 guests with a threshold of 8
					// qualifies.
					if (!isTipRateBeforePay && OrderType == 1 
                        && CommonBase.CNN.IfNeedHostFunction && CommonBase.CNN.DineInPartyFunction  
                        && CommonBase.CNN.DineInPartyAutoTip && GuestNumber >= CommonBase.CNN.DineInPartyNumberOfPeople) {
							 isTipRateBeforePay = true;
					}

					// The unique literal column changes the query text on every call so no cached
					// result is reused.
					query = "SELECT qs.*, '" + GlobalFunctions.GuidAvoidCache() + "' FROM quickspecial qs";
					CommonBase.CNN.quicksptable = GlobalLib.TableFill(con, query);
						
					// The primary key on ID lets rows be found with Rows.Find later on.
					CommonBase.CNN.quicksptable.PrimaryKey = new DataColumn[] {CommonBase.CNN.quicksptable.Columns["ID"]};
					CommonBase.CNN.quicksptable.TableName = "quicksptable";

					//only load other info if server is not 0, 
					//for self-serve, it is 0		
					CommonBase.MainLib.loadMENUtable(ref con);
					CommonBase.MainLib.loadSPtable(ref con);

						// Server 0 means no staff member, as in self-serve, so the staff name line
						// is skipped; an ID missing from emdatatable shows an empty name.
						if (server != 0) 
						{
							DataRow emdatarow;
							emdatarow = CommonBase.CNN.emdatatable.Rows.Find(server);
							string empname;
							if (emdatarow == null) 
							{
									empname = "";
							} 
							else 
							{
								empname = emdatarow["Lname"].ToString()+" "+emdatarow["Fname"].ToString();
							}
							this.lbinfo.Text = empname + GlobalConstants.CRLF;
						}
						txtnumP.Text = GuestNumber.ToString();

						CommonBase.CNN.GetOrderDetailInfo(ref con, OrderID, ref this.OrderDetailDataTable);
							
						// These extra columns are screen-only state added after the fill; their
						// defaults apply to every loaded row.
						DataColumn clckflag = new DataColumn("clicked", typeof(bool));
						clckflag.DefaultValue = false;

						OrderDetailDataTable.Columns.Add(clckflag);

						DataColumn discnt = new DataColumn("discount", typeof(double));
						discnt.DefaultValue = 0;
						OrderDetailDataTable.Columns.Add(discnt);

						DataColumn label = new DataColumn("SetLabel", typeof(int));
						label.DefaultValue = 0;
	                
						OrderDetailDataTable.Columns.Add(label);

						foreach (DataRow drw in OrderDetailDataTable.Rows)
						{
							if (!drw["printtime"].Equals(DBNull.Value))
							{
								drw["printtime"] = drw["printtime"];
							}

							// Each line records whether its dish prints a label, as 1 or 0.
							drw["Setlabel"] = CommonBase.CNN.getDishLabelPrt(drw["dishid"].ToString()) == true
								? 1
								: 0;
						}

						//need to query for customer information
						CommonBase.CNN.GetCustomerInfo(con, ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref this.dchargeamount);

						CommonBase.CNN.GetSpecialDetailInfo(con, OrderID, ref this.SpecialDetailTable);

						//pay the rest				
						query = "select * from invoice where OrderID=" + OrderID;
						invoicetable = CommonBase.GlobalLib.TableFill(con, query);
						paidtotal = 0;
						paidTipsTotal = 0;
						orderPayment = new OrderPayment(CommonBase.CNN.ordertable, invoicetable, OrderDetailDataTable);

						paidtotal = orderPayment.getPaidTotal();
						paidTipsTotal = orderPayment.getPaidTipTotal();

						con.Close();

						// The easy panel replaces every tab with tabPage5, and each switched-off
						// quick action is disabled with its caption blanked so it appears as an
						// empty key.
						if (CommonBase.CNN.loadEasyPanel)
						{
							//load Easy Panel				
							TabControl1.TabPages.Clear();				
							TabControl1.TabPages.Add(tabPage5);
							if (!CommonBase.CNN.addBtnNextOrder)
							{
								bnNextOrder.Enabled = false;
								bnNextOrder.Text = "";
							}
							if (!CommonBase.CNN.addBtnPreOrder)
							{
								bnPrevOrder.Enabled = false;
								bnPrevOrder.Text = "";
							}
							if (!CommonBase.CNN.addBtnActions)
							{
								rdact.Enabled = false;
								rdact.Text = "";
							}
							if (!CommonBase.CNN.addBtnQuickInput)
							{
								rdquic.Enabled = false;
								rdquic.Text = "";
							}
							if (!CommonBase.CNN.addBtnOperation)
							{
								rdOP.Enabled = false;
								rdOP.Text = "";
							}
							if (!CommonBase.CNN.addBtnQuickCashier)
							{
								RadioButtonQuickCasher.Enabled = false;
								RadioButtonQuickCasher.Text = "";
							}
							if (!CommonBase.CNN.addBtnCustomer)
							{
								bnCustomer.Enabled = false;
								bnCustomer.Text = "";
							}
							if (!CommonBase.CNN.addBtnQuantity)
							{
								btnSimQuantity.Enabled = false;
								btnSimQuantity.Text = "";
							}
							if (!CommonBase.CNN.addBtnSplit)
							{
								btnSimSplit.Enabled = false;
								btnSimSplit.Text = "";
							}
							if (!CommonBase.CNN.addBtnDelete)
							{
								btnSimDelete.Enabled = false;
								btnSimDelete.Text = "";
							}
							if (!CommonBase.CNN.addBtnPay)
							{
								btnSimPay.Enabled = false;
								btnSimPay.Text = "";
							}
							if (!CommonBase.CNN.addBtnSpecialDish)
							{
								btnSimSpeDish.Enabled = false;
								btnSimSpeDish.Text = "";
							}
							if (!CommonBase.CNN.addBtnChangeOrderType)
							{
								btnSimChangeOrderT.Enabled = false;
								btnSimChangeOrderT.Text = "";
							}
							if (!CommonBase.CNN.addBtnSplitPackage)
							{
								btnSimSplitPackage.Enabled = false;
								btnSimSplitPackage.Text = "";
							}
							if (!CommonBase.CNN.addBtnGratuity)
							{
								btnSimGratuity.Enabled = false;
								btnSimGratuity.Text = "";
							}
							if (!CommonBase.CNN.addBtnDiscount)
							{
								btnSimDiscount.Enabled = false;
								btnSimDiscount.Text = "";
							}
							if (!CommonBase.CNN.addBtnPrintCheck)
							{
								btnSimPrintCheck.Enabled = false;
								btnSimPrintCheck.Text = "";
							}
							if (!CommonBase.CNN.addBtnNoTax)
							{
								btnSimNoTax.Enabled = false;
								btnSimNoTax.Text = "";
							}
							if (!CommonBase.CNN.addBtnMinusOne)
							{
								Button2.Enabled = false;
								Button2.Text = "";
							}

						}
						else
						{
							//do not need to load easy panel
							if (!CommonBase.CNN.addBtnNoTax)
							{
								bnTAXchange.Enabled = false;
								bnTAXchange.Text = "";
							}
						}
				}
			
				return true;
		}

		/// <summary>
        /// The possibile format for TableStr are:
        ///      rd5-rd6-rd7-rd15
        ///      rd5-rd9
        ///      rd9      
        /// </summary>
		private void GetInfo()
		{

			// Table names are shown only for order types 1 and 4.
			if (OrderType == 1 | OrderType == 4)
			{
				lbinfo.Text += TableStr + GlobalConstants.CRLF; 
			}
			
			// The phone takes precedence: with a phone the name and phone share a line, with only
			// a name the phone is left out, with neither no customer lines are added.
			if (cphone != "")
				lbinfo.Text += cname
					+ " (" + cphone + ")" + GlobalConstants.CRLF + caddr;
			else if (cname != "")
				lbinfo.Text += cname + GlobalConstants.CRLF + caddr;
		}

		private void InitOrder()
		{
			
			GetInfo();

			// A TodaysID of 0 means no daily number has been assigned yet, so the order is
			// labelled as new.
			if (TodaysID == 0)
				lbOrderType.Text = "New Order: " + GlobalConstants.CRLF +CommonBase.CNN.Ordertypes(OrderType);
			else
				lbOrderType.Text = "Order #:" + TodaysID + GlobalConstants.CRLF + CommonBase.CNN.Ordertypes(OrderType);
			

			frmspobj = new frmSpecial(OrderID);
			ClearFlag();
		}


		private void SectionSetup() 
		{
			// Only rooms 1 to 4 select a section button; any other room leaves the selection
			// unchanged.
			switch (CommonBase.CNN.currroomid) 
			{
				case 1:
					rd1.Checked = true;
					break;
				case 2:
					rd2.Checked = true;
					break;
				case 3:
					rd3.Checked = true;
					break;
				case 4:
					rd4.Checked = true;
					break;
			}
		}
	}
}

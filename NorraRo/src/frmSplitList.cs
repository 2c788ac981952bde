/*
 * Shows an order and the orders split from it as a paged grid of buttons, and returns the one the
 * user picks. On load, initdatabase fills orderTable and InvoiceTable; ShowButt then lays out one
 * page of buttons from both tables, so it must run after them. The page buttons change pagenum and
 * redraw the grid. Hovering a button queries that order's detail lines into a floating label.
 * Clicking stores the order ID in OrderID, sets status to true and closes, while Close leaves
 * status false.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace NorraRo
{
	public class frmSplitList : Form
	{
		protected DataTable orderTable;
		protected DataTable InvoiceTable;
		protected DataTable IsvoidTable;
		private Panel PalOrderList;
		protected Button bnNextPage;
		protected Button btnPrevPage;
		internal Label lbOrderInfo;
		public Button btExit;
		/// <summary>
		/// Set by the constructor to pick which orders are listed; after a button click it holds
		/// the chosen order's ID instead.
		/// </summary>
		public int OrderID = -1;
		/// <summary>
		/// True only after an order button is clicked, letting callers tell a selection from a
		/// plain close.
		/// </summary>
		public bool status = false;
		public bool showAllType = false;
		public string ShowTitle = "Split Order List";
		/// <summary>
		/// Read by index in ShowButt and setcolor: 0 is for unfinished orders and combo text, 1 for
		/// finished unprinted orders, 2 for combo backgrounds and 4 for void orders.
		/// </summary>
		public Color[] mycolors = new Color[]
		{
			Color.GreenYellow,
			Color.Pink,
			Color.Blue,
			Color.Salmon,
			Color.DarkTurquoise
		};
		/// <summary>
		/// One-based page index; page n starts at row (n-1) times the page size.
		/// </summary>
		private int pagenum = 1;
		public Color finishedcolor = Color.LightBlue;
		private Font BtFont = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
		private System.ComponentModel.IContainer components = null;
		public frmSplitList(int orgOrderID)
		{
			this.OrderID = orgOrderID;
			this.InitializeComponent();
		}
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				if (CNN.EnableDoubleBuffer)
				{
					// 0x02000000 is the Win32 WS_EX_COMPOSITED extended style, which paints the
					// window and its children double-buffered to reduce flicker while buttons are
					// rebuilt.
					cp.ExStyle |= 33554432;
				}
				return cp;
			}
		}
		/// <summary>
		/// Captions are translated first; the tables are then loaded before ShowButt reads them.
		/// </summary>
		private void frmOrderFilter_Load(object sender, EventArgs e)
		{
			this.Text = CNN.funcLang(this.ShowTitle);
			this.btExit.Text = CNN.funcLang("Close");
			this.btnPrevPage.Text = CNN.funcLang("Prev Page");
			this.bnNextPage.Text = CNN.funcLang("Next Page");
			this.initdatabase();
			this.ShowButt();
		}
		protected void initdatabase()
		{
			// Matches the given order plus each order listed as newID for it in splitinfor; both
			// queries reuse it so the invoices cover the same orders.
			string whereOrder = string.Concat(new object[]
			{
				" orders.OrderID =",
				this.OrderID,
				" or orders.OrderID in (SELECT newID FROM splitinfor  where orderid = ",
				this.OrderID,
				") "
			});
			MyDBC myDBC = new MyDBC();
			string sql = "SELECT orders.*, customer.*  FROM  orders LEFT JOIN customer  ON orders.customerid= customer.customerid where " + whereOrder + " order by orders.OrderID";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.orderTable);
			DataTable keyTable = this.orderTable;
			DataColumn[] keyColumns = new DataColumn[1];
			keyColumns[0] = this.orderTable.Columns["OrderID"];
			keyTable.PrimaryKey = keyColumns;
			// Only invoices with OpTag = 1 are loaded; ShowButt filters them per order.
			sql = "select invoice.*   from invoice  where  OpTag = 1 and OrderID in (SELECT OrderID FROM  orders  LEFT JOIN customer  ON orders.customerid= customer.customerid  where  " + whereOrder + ") ";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.InvoiceTable);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
		}
		private void ShowButt()
		{
			if (this.orderTable == null)
			{
				return;
			}
			DataRow[] rows = this.orderTable.Select();
			int mybuttonW = 138;
			// With the designer panel size of 587x300: disnum = 573/138 = 4 columns, gap =
			// (573-552)/4 = 5, mybuttonH = 280/3 = 93, so a page holds 12 buttons.
			int disnum = Convert.ToInt32((this.PalOrderList.Width - 14) / mybuttonW);
			int gap = Convert.ToInt32((this.PalOrderList.Width - 14 - 138 * disnum) / disnum);
			int mybuttonH = Convert.ToInt32((this.PalOrderList.Height - 20) / 3);
			int pagerownum = 3 * disnum;
			int startrow = (this.pagenum - 1) * pagerownum;
			int rowlen = rows.Length;
			int endrow = this.pagenum * pagerownum - 1;
			// With 20 rows, page 1 has endrow 11 and Next is enabled; page 2 has endrow 23, so
			// Next is disabled.
			if (rowlen > pagerownum && rowlen > endrow)
			{
				this.bnNextPage.Enabled = true;
			}
			else
			{
				this.bnNextPage.Enabled = false;
			}
			// Clamps to the last row, so 20 rows on page 2 draw rows 12 through 19.
			if (endrow > rowlen - 1)
			{
				endrow = rowlen - 1;
			}
			if (this.pagenum > 1)
			{
				this.btnPrevPage.Enabled = true;
			}
			else
			{
				this.btnPrevPage.Enabled = false;
			}
			int buttonIndex = 0;
			// This also removes lbOrderInfo, which the hover handler puts back by setting its
			// Parent.
			this.PalOrderList.Controls.Clear();
			for (int i = startrow; i <= endrow; i++)
			{
				// Column is buttonIndex % disnum and row is buttonIndex / disnum; with 4 columns,
				// gap 5 and height 93, index 5 lands at x = 150, y = 106.
				int x = 7 + buttonIndex % disnum * (mybuttonW + gap);
				int y = 12 + Convert.ToInt32(Math.Floor((double)(buttonIndex / disnum)) * (double)(mybuttonH + 1));
				DataRow r = rows[i];
				int LinkOrderID = Convert.ToInt32(r["OrderID"]);
				int TodayID = Convert.ToInt32(r["TodaysID"]);
				bool isvoid = CNN.GetBoolean(r["OrderIsVoid"]);
				int driver = 0;
				string DriverStr = string.Empty;
				// Any invoice for this order with voidflag '1' marks it IsCombo. The variable is
				// then reused for all of the order's loaded invoices, which tamount totals.
				DataRow[] invoices = this.InvoiceTable.Select("OrderID=" + LinkOrderID + " and voidflag='1'");
				bool IsCombo = false;
				try
				{
					// A WaiterID that cannot be converted counts as no waiter.
					driver = Convert.ToInt32(r["WaiterID"]);
				}
				catch (Exception)
				{
					driver = 0;
				}
				DriverStr = "";
				if (invoices.Length > 0)
				{
					IsCombo = true;
				}
				else
				{
					IsCombo = false;
				}
				invoices = this.InvoiceTable.Select("OrderID=" + LinkOrderID);
				int otype = Convert.ToInt32(r["OrderType"]);
				// Only type 0 orders without a waiter get the "(No Assign)" tag.
				if (otype == 0 && driver == 0)
					DriverStr = "(No Assign)";
				string cusid = r["customerid"].ToString().Trim();
				// An empty customerid becomes -1, which selects an empty customer block instead of
				// phone, street and name.
				cusid = ((cusid.Length == 0) ? "-1" : cusid);
				string outputstr;
				if (otype == 1)
				{
					outputstr = r["tables"] + "  [" + r["numPerson"] + "]";
				}
				else
				{
					if (Convert.ToInt32(cusid) != -1)
					{
						outputstr = string.Concat(new string[]
						{
							r["phone1"].ToString(),
							Globals.CRLF,
							r["Street"].ToString(),
							Globals.CRLF,
							r["Name"].ToString()
						});
					}
					else
					{
						outputstr = string.Empty;
					}
				}
				// The delivery charge line is prefixed only for type 0 orders with dcharge above
				// 0.01 when the config flag is on.
				if (otype == 0 && Convert.ToDouble(r["dcharge"]) > 0.01 && CNN.boolConfig("ShowDeliveryChargeInOrderList"))
				{
					outputstr = string.Concat(new string[]
					{
						"(dcharge:",
						string.Format("{0:$0.00}", Convert.ToDouble(r["dcharge"])),
						")",
						Globals.CRLF,
						outputstr
					});
				}
				double amount2 = (double)CNN.tamount(r, invoices);
				int i2 = Convert.ToInt32(r["OrderType"]);
				string type = CNN.enLang ? CNN.OrdertypesEn[i2] : CNN.OrdertypesCn[i2];
				string sDate = Convert.ToDateTime(r["timstamp"]).ToShortTimeString();
				string sFrom = string.Empty;
				sFrom = CNN.SplitFrom(LinkOrderID);
				// When SplitFrom returns a non-blank ID, the source order's TodaysID is shown.
				string outputstrin = (sFrom.Trim() != "") ? string.Concat(new object[]
				{
					"(",
					CNN.funcLang("Split From"),
					":#",
					CNN.getTodaysID(Convert.ToInt32(sFrom)),
					")",
					Globals.CRLF
				}) : "";
				// Caption lines: time and type, optional split source, [#TodaysID] total (paid
				// amount), customer or table text, then the waiter tag.
				string outstr = string.Concat(new object[]
				{
					sDate,
					"     ",
					type,
					Globals.CRLF,
					outputstrin,
					"[#",
					TodayID,
					"] ",
					string.Format("{0:$0.00}", amount2),
					"(",
					string.Format("{0:0.00}", Convert.ToDouble(r["paidamount"])),
					")",
					Globals.CRLF,
					outputstr,
					Globals.CRLF,
					DriverStr
				});
				Button button = new Button();
				bool finished = CNN.GetBoolean(r["paystatus"]);
				if (otype == 0 && Convert.ToDouble(r["dcharge"]) > 0.01 && CNN.config("OrderColorForDeliFeeNotZero") != "")
				{
					Color mycolor = Color.FromName(CNN.config("OrderColorForDeliFeeNotZero"));
					// The click and hover handlers parse the button's Name as an int, so the
					// button must carry the order ID there.
					Globals.SetMyButton(button, LinkOrderID.ToString(), outstr, x, y, mybuttonW, mybuttonH, buttonIndex, FlatStyle.Flat, mycolor);
				}
				else
				{
					Globals.SetMyButton(button, LinkOrderID.ToString(), outstr, x, y, mybuttonW, mybuttonH, buttonIndex, FlatStyle.Flat);
				}
				// Colour precedence is combo, then void, then setcolor for unpaid orders, then
				// finishedcolor; each overrides what SetMyButton set.
				if (IsCombo)
				{
					button.BackColor = this.mycolors[2];
					button.ForeColor = this.mycolors[0];
				}
				else
				{
					if (isvoid)
					{
						button.BackColor = this.mycolors[4];
					}
					else
					{
						if (!finished)
						{
							this.setcolor(button, r);
						}
						else
						{
							button.BackColor = this.finishedcolor;
						}
					}
				}
				button.Font = new Font("Arial", 9.5f, FontStyle.Regular, GraphicsUnit.Point);
				this.PalOrderList.Controls.Add(button);
				button.Click += new EventHandler(this.Mybuton_click);
				button.MouseHover += new EventHandler(this.Mybuton_MouseHover);
				button.MouseLeave += new EventHandler(this.Mybuton_MouseLeave);
				buttonIndex++;
			}
		}
		/// <summary>
		/// Uses the finished column, not paystatus: finished and printed gives Chocolate, finished
		/// and unprinted gives mycolors[1], otherwise mycolors[0].
		/// </summary>
		protected void setcolor(Button mybutton, DataRow myDataRow)
		{
			bool printed = CNN.GetBoolean(myDataRow["IsPrintChecked"]);
			if (CNN.GetBoolean(myDataRow["finished"]))
			{
				if (printed)
				{
					mybutton.BackColor = Color.Chocolate;
					return;
				}
				mybutton.BackColor = this.mycolors[1];
				return;
			}
			else
			{
				mybutton.BackColor = this.mycolors[0];
			}
		}
		public void Mybuton_click(object sender, EventArgs e)
		{
			this.OrderID = int.Parse(((Button)sender).Name);
			this.status = true;
			base.Close();
		}
		public void Mybuton_MouseHover(object sender, EventArgs e)
		{
			int OrderID = int.Parse(((Button)sender).Name);
			this.lbOrderInfo.Text = this.GetOrderDetailString(OrderID);
			this.lbOrderInfo.Parent = this.PalOrderList;
			this.lbOrderInfo.BringToFront();
			Point Orderloc = ((Button)sender).Location;
			// The label goes 80 px right and 50 px below the button, flipping left or up when it
			// would run past the panel edge.
			if (Orderloc.X + 80 + this.lbOrderInfo.Width > this.PalOrderList.Size.Width)
			{
				this.lbOrderInfo.Left = Orderloc.X - this.lbOrderInfo.Width + 40;
			}
			else
			{
				this.lbOrderInfo.Left = Orderloc.X + 80;
			}
			if (Orderloc.Y + 50 + this.lbOrderInfo.Height > this.PalOrderList.Size.Height)
			{
				this.lbOrderInfo.Top = Orderloc.Y - this.lbOrderInfo.Height + 46;
			}
			else
			{
				this.lbOrderInfo.Top = Orderloc.Y + 50;
			}
			this.lbOrderInfo.Visible = true;
		}
		public void Mybuton_MouseLeave(object sender, EventArgs e)
		{
			this.lbOrderInfo.Text = string.Empty;
			this.lbOrderInfo.Visible = false;
		}
		/// <summary>
		/// Header comes from a direct orders query and lines from CNN.GetOrderDetailInfo. Rows[0]
		/// requires that the order exists, and deleted lines are skipped.
		/// </summary>
		private string GetOrderDetailString(int OrderID)
		{
			string orderInfo = string.Empty;
			string sqlstr = string.Empty;
			string DishDesc = "";
			MyDBC myDBC = new MyDBC();
			DataTable dtDetail = new DataTable();
			DataTable dtOrder = new DataTable();
			sqlstr = "select orders.*  from  orders where OrderID=" + OrderID;
			myDBC.TableFill(myDBC.Mysqlconn, sqlstr, ref dtOrder);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
			CNN.GetOrderDetailInfo(OrderID, ref dtDetail);
			string dishname = "";
			orderInfo = "Order #: " + Convert.ToString(dtOrder.Rows[0]["TodaysID"]) + "\r\n";
			foreach (DataRow r in dtDetail.Rows)
			{
				if (!CNN.GetBoolean(r["deleted"]))
				{
					CNN.getDishName(Convert.ToString(r["DishID"]), ref dishname);
					DishDesc = CNN.get_DishDesc(Convert.ToString(r["DishID"]));
					orderInfo = string.Concat(new string[]
					{
						orderInfo,
						Convert.ToString(r["quantity"]),
						DishDesc,
						" x ",
						dishname,
						"\r\n"
					});
				}
			}
			// Height counts all detail rows, deleted ones included: 2 rows give 80 px and 5 rows
			// give 100 px.
			int ccnt = dtDetail.Rows.Count;
			if (ccnt < 3)
			{
				this.lbOrderInfo.Height = 20 * (ccnt + 2);
			}
			else
			{
				this.lbOrderInfo.Height = 20 * ccnt;
			}
			dtOrder.Dispose();
			dtDetail.Dispose();
			return orderInfo;
		}
		private void btExit_Click_1(object sender, EventArgs e)
		{
			this.status = false;
			this.Close();
		}
		private void bnNextPage_Click(object sender, EventArgs e)
		{
			this.pagenum++;
			this.ShowButt();
		}
		private void btnPrevPage_Click(object sender, EventArgs e)
		{
			// Keeps pagenum at least 1.
			this.pagenum--;
			if (this.pagenum == 0)
				this.pagenum = 1;
			this.ShowButt();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// The tooltip label starts hidden inside the panel. The caption set here is replaced in
		/// the Load handler, which is also wired up here.
		/// </summary>
		private void InitializeComponent()
		{
			this.PalOrderList = new Panel();
			this.lbOrderInfo = new Label();
			this.bnNextPage = new Button();
			this.btnPrevPage = new Button();
			this.btExit = new Button();
			this.PalOrderList.SuspendLayout();
			base.SuspendLayout();
			this.PalOrderList.AutoSize = true;
			this.PalOrderList.Controls.Add(this.lbOrderInfo);
			this.PalOrderList.Location = new Point(24, 12);
			this.PalOrderList.Name = "PalOrderList";
			this.PalOrderList.Size = new Size(587, 300);
			this.PalOrderList.TabIndex = 177;
			this.lbOrderInfo.BackColor = SystemColors.Info;
			this.lbOrderInfo.BorderStyle = BorderStyle.FixedSingle;
			this.lbOrderInfo.Font = new Font("Times New Roman", 9.75f);
			this.lbOrderInfo.ImeMode = ImeMode.NoControl;
			this.lbOrderInfo.Location = new Point(172, 106);
			this.lbOrderInfo.Name = "lbOrderInfo";
			this.lbOrderInfo.Size = new Size(232, 88);
			this.lbOrderInfo.TabIndex = 2;
			this.lbOrderInfo.Text = "OrderInfo";
			this.lbOrderInfo.Visible = false;
			this.bnNextPage.BackColor = SystemColors.Control;
			this.bnNextPage.Cursor = Cursors.Hand;
			this.bnNextPage.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold);
			this.bnNextPage.ImeMode = ImeMode.NoControl;
			this.bnNextPage.Location = new Point(160, 320);
			this.bnNextPage.Name = "bnNextPage";
			this.bnNextPage.Size = new Size(130, 80);
			this.bnNextPage.TabIndex = 178;
			this.bnNextPage.Text = "Next Page";
			this.bnNextPage.UseVisualStyleBackColor = false;
			this.bnNextPage.Click += new EventHandler(this.bnNextPage_Click);
			this.btnPrevPage.BackColor = SystemColors.Control;
			this.btnPrevPage.Cursor = Cursors.Hand;
			this.btnPrevPage.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold);
			this.btnPrevPage.ImeMode = ImeMode.NoControl;
			this.btnPrevPage.Location = new Point(24, 320);
			this.btnPrevPage.Name = "btnPrevPage";
			this.btnPrevPage.Size = new Size(130, 80);
			this.btnPrevPage.TabIndex = 179;
			this.btnPrevPage.Text = "Prev Page";
			this.btnPrevPage.UseVisualStyleBackColor = false;
			this.btnPrevPage.Click += new EventHandler(this.btnPrevPage_Click);
			this.btExit.BackColor = Color.FromArgb(128, 128, 255);
			this.btExit.Font = new Font("Microsoft Sans Serif", 14.25f, FontStyle.Bold);
			this.btExit.Location = new Point(481, 320);
			this.btExit.Name = "btExit";
			this.btExit.Size = new Size(130, 80);
			this.btExit.TabIndex = 180;
			this.btExit.Text = "Close";
			this.btExit.UseVisualStyleBackColor = false;
			this.btExit.Click += new EventHandler(this.btExit_Click_1);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(634, 412);
			base.Controls.Add(this.btExit);
			base.Controls.Add(this.bnNextPage);
			base.Controls.Add(this.btnPrevPage);
			base.Controls.Add(this.PalOrderList);
			base.Name = "frmSplitList";
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Set Order Type Filter";
			base.Load += new EventHandler(this.frmOrderFilter_Load);
			this.PalOrderList.ResumeLayout(false);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}

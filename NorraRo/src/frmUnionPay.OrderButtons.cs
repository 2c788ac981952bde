/*
 * Builds the union payment's order picker. initdatabase loads every order that is not paid and not
 * void into orderTable, with an isUnion flag and zeroed Pre* share columns. Two paged button lists
 * draw from that table: ShowButt shows orders not yet picked, optionally of one order type, and
 * ShowButt2 shows the picked ones, both through ShowOrderButtons. Clicking a button flips the
 * row's isUnion, so the order moves to the other list, and both lists and the receipt are redrawn.
 * initdatabase must run before either list is shown, because orderTable is null until then.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public partial class frmUnionPay : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shared source of both lists; a row's isUnion decides which list shows it.
        /// </summary>
        private DataTable orderTable;
        private DataTable orderdetailtable = new DataTable();
        private DataTable SpecialDetailTable = new DataTable();
        private DataTable InvoiceTable2 = new DataTable();
        private creditNFC myCredSaleInfoNFC = new creditNFC();
        private VIPCardService.VipPoint vipPoint;
        private ArrayList CouponList = new ArrayList();
        private int paymenttype = (int)PayType.Cash;  //1:Visa;2:MC;3:AE;4:DS;5:cash
        private int EDCTypeNFC = 1;
        private int CardPayType = 1;
        private int cid = -1;
        private int WaiterID = CNN.WaiterID;
        /// <summary>
        /// Pages last shown for the unpicked (PageNum) and picked (PageNum2) lists, as clamped by
        /// ShowOrderButtons; a click redraws both at these pages.
        /// </summary>
        private int PageNum = 1;
        private int PageNum2 = 1;
        private int conditionint = 0;  //0: all order types, n: order type n-1
        private bool payenable = true;
        private string TermPayAcctNo = "";
        private string mGiftCardNo = "";
        private string CreditHolder = "";
        private string strPreUnionPay = "|";
        private double tipAmt, PreGratuity, PreDiscount, CurrentCouponAmount, CouponAmount, BefAllTotal, NotDiscountAmount;
        private double AllOrderTotal, AllSubTotal, AllTax, AllTip, AllDcharge, AllDiscount, AllOtherCharge;

        public frmUnionPay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the open orders (not paid, not void) with their customers; isUnion marks the orders
        /// picked for the union payment, the Pre* columns hold their share of the shared amounts.
        /// </summary>
        private void initdatabase()
        {
            MyDBC DBC = new MyDBC();
            string SQL = "SELECT orders.*, customer.* FROM orders LEFT JOIN customer ON orders.customerid = customer.customerid"
                + " where orders.paystatus <> 1 and orders.OrderIsVoid <> 1 order by orders.OrderID";
            DBC.TableFill(DBC.Mysqlconn, SQL, ref orderTable);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            // The default is set only after the column joins an already filled table, so the loop
            // below writes the zeros into the loaded rows themselves.
            orderTable.Columns.Add("isUnion", typeof(int)).DefaultValue = 0;
            foreach (string col in new string[] { "PreDiscount", "Precoupon", "PreGratuity", "PrePayAmount" })
                orderTable.Columns.Add(col, typeof(double)).DefaultValue = 0.0;
            foreach (DataRow row in orderTable.Rows)
            {
                row["isUnion"] = 0;
                row["PreDiscount"] = 0.0;
                row["Precoupon"] = 0.0;
                row["PreGratuity"] = 0.0;
                row["PrePayAmount"] = 0.0;
            }
            // Commits the zero fills so the rows carry no pending changes.
            orderTable.AcceptChanges();
        }

        /// <summary>Orders not yet picked, of the order type chosen by bnNS.</summary>
        private void ShowButt(int pagenum)
        {
            // For example, conditionint 3 gives " isUnion = 0  and OrderType = 2"; 0 leaves only
            // the isUnion test.
            string cond = " isUnion = 0 " + (conditionint > 0 ? " and OrderType = " + (conditionint - 1) : "");
            PageNum = ShowOrderButtons(PalOrderList, lbOrderInfo, orderTable.Select(cond), pagenum, btnPrevPage, bnNextPage, 1);
        }

        /// <summary>Orders picked for the union payment.</summary>
        private void ShowButt2(int pagenum)
        {
            PageNum2 = ShowOrderButtons(PalOrderList2, lbOrderInfo2, orderTable.Select(" isUnion <> 0 "), pagenum, btPrevPage, btNextPage, 0);
        }

        /// <summary>
        /// Lays one page of order buttons into the group box; a click sets the order's isUnion to
        /// unionTag and redraws both lists and the receipt. Returns the page shown.
        /// </summary>
        private int ShowOrderButtons(GroupBox box, Label info, DataRow[] rows, int pagenum, Button prev, Button next, int unionTag)
        {
            int W = 130, H = 80;
            // For a 400x300 box: cols = 390/130 = 3, rows per page = 270/80 = 3, so 9 buttons a
            // page.
            int cols = Math.Max(1, (box.Width - 10) / W);
            int showcount = cols * Math.Max(1, (box.Height - 30) / H);
            // Ceiling division: 20 rows at 9 a page give 3 pages, and no rows still give 1, so
            // pagenum is never clamped to 0.
            int pages = Math.Max(1, (rows.Length + showcount - 1) / showcount);
            pagenum = Math.Min(Math.Max(pagenum, 1), pages);
            prev.Enabled = pagenum > 1;
            next.Enabled = pagenum < pages;
            // Clearing drops the old page's buttons, and the info label is added back so the hover
            // popup stays in this box.
            box.Controls.Clear();
            box.Controls.Add(info);
            info.Visible = false;
            for (int i = (pagenum - 1) * showcount, n = 0; i < rows.Length && n < showcount; i++, n++)
            {
                DataRow row = rows[i];
                // Declared inside the loop, so each button's handlers capture their own row and
                // OrderID.
                int OrderID = Convert.ToInt32(row["OrderID"]);
                int iOrderType = Convert.ToInt32(row["OrderType"]);
                Button bt = new Button();
                bt.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
                bt.BackColor = unionTag == 0 ? Color.Khaki : Color.BurlyWood;
                // n = 4 with 3 columns lands at x = 5 + 130 = 135, y = 25 + 80 = 105.
                bt.Location = new Point(5 + n % cols * W, 25 + n / cols * H);
                bt.Size = new Size(W - 4, H - 4);
                bt.Text = "#" + row["TodaysID"] + " " + (CNN.enLang ? CNN.OrdertypesEn[iOrderType] : CNN.OrdertypesCn[iOrderType])
                    + "\r\n" + (iOrderType == GlobalConstants.ORDER_TYPE_DINE_IN ? row["Tables"].ToString() : row["name"].ToString())
                    + "\r\n" + Globals.StringFormat(getBeforeTotal(new DataRow[] { row }), "$0.00");
                // Picking is locked while palPay is shown. The unpicked list passes unionTag 1 and
                // the picked list 0, so a click moves the order across.
                bt.Click += delegate
                {
                    if (palPay.Visible) return;
                    row["isUnion"] = unionTag;
                    orderTable.AcceptChanges();
                    ShowButt(PageNum);
                    ShowButt2(PageNum2);
                    showreciept();
                };
                bt.MouseEnter += delegate
                {
                    info.Text = GetOrderDetailString(OrderID);
                    // Places the popup at the button's middle and bottom edge, clamped so it stays
                    // inside the box.
                    info.Left = Math.Min(bt.Left + bt.Width / 2, box.Width - info.Width - 2);
                    info.Top = Math.Min(bt.Top + bt.Height, box.Height - info.Height - 2);
                    info.Visible = true;
                    info.BringToFront();
                };
                bt.MouseLeave += delegate { info.Visible = false; };
                box.Controls.Add(bt);
            }
            return pagenum;
        }
    }
}

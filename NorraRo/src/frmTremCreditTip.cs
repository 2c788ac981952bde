/*
 * Shows the invoices with payment type 1 to 4 paid within one business day as a grid of buttons,
 * 24 per page, coloured by whether a tip is recorded or confirmed. initdb loads the joined invoice
 * and order rows into orderTable for the range from creditfilter, and searchorder draws the
 * current page. When isManage is set, the calendar picks the day, and changing it reloads both.
 * Hovering a button shows the order's dishes in lbOrderInfo; clicking opens frmTermTip for that
 * invoice and then reloads the screen.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using MySql.Data.MySqlClient;

using NorraRo.PosControl;
using Common;


namespace NorraRo
{
    public class frmTremCreditTip : frmGetorder
    {
        public DataTable myVoidDataTableT = new DataTable();

        Panel panel2;
        Label lbTips;
        internal Label label2;
        MonthCalendar mc1;

        /// <summary>
        /// Defaults to true. It shows the calendar and makes creditfilter use the selected day
        /// instead of the server's date.
        /// </summary>
        public bool isManage = true;

        /// <summary>
        /// Adds an extended window style bit to the window handle created for this form.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        IContainer components = null;

        public frmTremCreditTip()
        {
            InitializeComponent();
            // The list and its caption are of this screen's own calendar's day (today until one is picked).
            datestr = mc1.SelectionEnd;
        }

        /// <summary>
        /// Returns an SQL fragment that limits paytime to one business day beginning at the hour of
        /// BIZ_DAY_START_TIME. Before that hour the day started yesterday: with a start of 4,
        /// server hour 2 on day D gives D-1 04:00 to D 04:00, while hour 10 gives D 04:00 to D+1
        /// 04:00. Dates are written without zero padding.
        /// </summary>
        public string creditfilter()
        {
            int datestart;
            string retstr;
            DateTime nowDate;
            datestart = Convert.ToDateTime(CNN.config("BIZ_DAY_START_TIME")).Hour;
            nowDate = MainLib.GetServerDateTime();
            if (isManage)
            {
                // MonthCalendar selections carry no time of day, so this yields the picked date at
                // the server's current hour and keeps the same before-or-after-start test.
                nowDate = mc1.SelectionEnd.AddHours(nowDate.Hour - mc1.SelectionEnd.Hour);
            }
            if (nowDate.Hour >= datestart)
            {
                retstr = " and paytime>='" + nowDate.Year.ToString()
                    + "-" + nowDate.Month.ToString()
                    + "-" + nowDate.Day.ToString()
                    + " " + datestart + ":00:00' and "
                    + " paytime<' " + nowDate.AddDays(1d).Year.ToString()
                    + "-" + nowDate.AddDays(1d).Month.ToString()
                    + "-" + nowDate.AddDays(1d).Day.ToString()
                    + " " + datestart + ":00:00'  ";
            }
            else
            {
                retstr = " and paytime>='" + nowDate.AddDays(-1d).Year.ToString()
                    + "-" + nowDate.AddDays(-1d).Month.ToString()
                    + "-" + nowDate.AddDays(-1d).Day.ToString()
                    + " " + datestart + ":00:00' and "
                    + " paytime<' " + nowDate.Year.ToString()
                    + "-" + nowDate.Month.ToString()
                    + "-" + nowDate.Day.ToString()
                    + " " + datestart + ":00:00'  ";
            }
            return retstr;
        }
        private void mc1_DateChanged(object sender, DateRangeEventArgs e)
        {
            MonthCalendar mf = (MonthCalendar)sender;
            datestr = mf.SelectionEnd;
            lbDateTime.Text = datestr.ToShortDateString();
            initdb();
            searchorder(condistions[conditionint]);
        }

        protected void initdb()
        {
            string cmdtxt;
            MyDBC connection = new MyDBC();
            // Rows are ordered by TodaysID. conditionint is reset so the next search applies the
            // first condition.
            cmdtxt = "SELECT invoice.*,orders.* FROM invoice,  orders  where invoice.OrderID=orders.OrderID  and invoice.paymenttype>0 and  invoice.paymenttype<5 " + creditfilter() + "order by  TodaysID ";
            connection.TableFill(connection.Mysqlconn, cmdtxt, ref orderTable);
            connection.Mysqlconn.Close();
            connection.Mysqlconn.Dispose();
            connection = null;
            conditionint = 0;
        }

        protected override void sLang()
        {
            CNN.enLang = !CNN.enLang;
            baseDataLoad();
        }

        public override void baseDataLoad()
        {
            // Rebuilds the whole screen: panel2 is pinned 15 pixels from the right edge, the
            // labels are set again, and the data is reloaded and redrawn.
            panel2.Left = this.Width - panel2.Width - 15;
            setLang();
            setLang2();
            if (isManage)
                mc1.Visible = true;
            initdb();
            searchorder(condistions[conditionint]);
        }

        private void setLang2()
        {
            lbTips.Text = CNN.funcLang("Tip Added"); ;
        }
        /// <summary>
        /// Pages hold 24 buttons of 138 by 100 pixels in six columns, and PageNum counts from 1.
        /// With 30 rows on page 2, su is 24 and th is 47, clamped to 29, so six buttons are drawn
        /// and Next is disabled.
        /// </summary>
        protected override void searchorder(string conditionstr)
        {
            if (orderTable == null)
                return;
            TripleDES tds = new TripleDES();

            DataRow[] icustomerdr = orderTable.Select(conditionstr);
            int su = (PageNum - 1) * 24;
            int th;
            int pageallnum = icustomerdr.Length;

            th = PageNum * 24 - 1;

            if (pageallnum > 24 && pageallnum > th)
            {
                bnNextPage.Enabled = true;
            }
            else
            {
                bnNextPage.Enabled = false;
            }
            if (th > (pageallnum - 1))
            {
                th = pageallnum - 1;
            }
            if (PageNum > 1)
            {
                btnPrevPage.Enabled = true;
            }
            else
            {
                btnPrevPage.Enabled = false;
            }
            int numi = 0;
            PalOrderList.Controls.Clear();
            for (int i = su; i <= th; i++)
            {
                int buttonRight = 7 + numi % 6 * 138;
                int buttonTop = 20 + Convert.ToInt32(System.Math.Floor((double)numi / (double)6) * (0 + 100));
                DataRow row1 = icustomerdr[i];
                int intOrderNumber = Convert.ToInt32(row1["TodaysID"]);
                int invoiceNum = Convert.ToInt32(row1["InvoiceID"]);
                int paytypeid = Convert.ToInt32(row1["PaymentType"]);
                bool IsHaveTip = false;
                bool TipConfirm = Convert.ToBoolean(row1["TipConfirm"]);
                double Amount = Convert.ToDouble(row1["Amount"]);
                double TipsValue = Convert.ToDouble(row1["tip"]);
                if (TipsValue > 0.001)
                {
                    IsHaveTip = true;
                }
                else
                {
                    IsHaveTip = false;
                }
                int paymentField = Convert.ToInt32(row1["PaymentType"]);
                int ordertypeField = Convert.ToInt32(row1["ordertype"]);
                string ordertype = CNN.hashpayment[paymentField] + Globals.CRLF + CNN.OrdertypeName(ordertypeField);
                string paytimestr = Convert.ToDateTime(row1["paytime"]).ToShortTimeString();
                string btxt = paytimestr.ToString() + "     " + ordertype + Globals.CRLF + "[" + intOrderNumber + "] " + Globals.StringFormat(Math.Round(Amount, 2), "$0.00") + Globals.CRLF + "  Tip: " + Globals.StringFormat(TipsValue, "$0.00");
                Button btnO = new Button();

                // The button's Name carries the invoice number and its Tag the TodaysID; the click
                // and hover handlers parse both back.
                Globals.SetMyButton(btnO,invoiceNum.ToString(),btxt,buttonRight,buttonTop,138,100,numi,FlatStyle.Flat);

                if (IsHaveTip || TipConfirm)
                {
                    btnO.BackColor = mycolors[0];
                }
                else
                {
                    btnO.BackColor = finishedcolor;
                }
                btnO.Tag = intOrderNumber.ToString();
                btnO.Font = new System.Drawing.Font("Arial", 9.5f, FontStyle.Regular, GraphicsUnit.Point);
                PalOrderList.Controls.Add(btnO);
                btnO.Click += new EventHandler(Mybuton_click_Cc);
                btnO.MouseHover += new EventHandler(Mybuton_MouseHover_Cc);
                btnO.MouseLeave += new EventHandler(Mybuton_MouseLeave);
                numi++;
            }

        }

        private void Mybuton_click_Cc(object sender, EventArgs e)
        {
            int invoiceID = int.Parse(((Button)sender).Name);
            int orderid = int.Parse(((Button)sender).Tag.ToString());
            CCmodify(invoiceID, orderid);
            // Reloads after the modal dialog closes so colours and tips reflect any change.
            baseDataLoad();
            
        }
        /// <summary>
        /// Places the detail label beside the hovered button inside PalOrderList. It flips left or
        /// up when it would run past the panel's right or bottom edge.
        /// </summary>
        public void Mybuton_MouseHover_Cc(object sender, EventArgs e)
        {
            int invoiceid = int.Parse(((Button)sender).Name);
            int todayid = int.Parse(((Button)sender).Tag.ToString());
            lbOrderInfo.Text = GetOrderDetailString_Cc(invoiceid, todayid);
            lbOrderInfo.Parent = PalOrderList; ;
            lbOrderInfo.BringToFront();
            System.Drawing.Point p = ((Button)sender).Location;
            if ((p.X + 80 + lbOrderInfo.Width) > PalOrderList.Size.Width)
            {
                lbOrderInfo.Left = p.X - lbOrderInfo.Width + 40;
            }
            else
            {
                lbOrderInfo.Left = p.X + 80;
            }

            if ((p.Y + 50 + lbOrderInfo.Height) > PalOrderList.Size.Height)
            {
                lbOrderInfo.Top = p.Y - lbOrderInfo.Height + 46;
            }
            else
            {
                lbOrderInfo.Top = p.Y + 50;
            }
            lbOrderInfo.Visible = true;
        }

        /// <summary>
        /// Looks up the order for the invoice and lists each non-deleted dish as quantity,
        /// description, "x" and name. lbOrderInfo gets 20 pixels per detail row, deleted rows
        /// included, plus two rows when there are fewer than three: 1 row gives 60, 5 rows give
        /// 100.
        /// </summary>
        private string GetOrderDetailString_Cc(int InvoiceID, int TodaysID)
        {
            string s = string.Empty;

            string sqlcmd,strDesc="";



            MyDBC connection = new MyDBC();

            DataTable orderdetail = new DataTable();

            DataTable invoicetmp = new DataTable();
            sqlcmd = "select orderid from invoice  where invoiceid=" + InvoiceID;
            connection.TableFill(connection.Mysqlconn, sqlcmd, ref invoicetmp);
            int orderid = Convert.ToInt32(invoicetmp.Rows[0]["OrderID"]);
            CNN.GetOrderDetailInfo(orderid, ref orderdetail);


            string dname = "";

            s = "Order #: " + Convert.ToString(TodaysID) + "\r\n";

            foreach (DataRow dr in orderdetail.Rows)
            {
                if (!CNN.GetBoolean(dr["deleted"]))
                {
                    CNN.getDishName(Convert.ToString(dr["DishID"]), ref dname);
                    strDesc = CNN.get_DishDesc(Convert.ToString(dr["DishID"]));
                    s = s + Convert.ToString(dr["quantity"]) + strDesc+" x " + dname + "\r\n";
                }
            }
            connection.Mysqlconn.Close();
            connection.Mysqlconn.Dispose();
            connection = null;


            int dishcount = orderdetail.Rows.Count;
            if (dishcount < 3)

                lbOrderInfo.Height = 20 * (dishcount + 2);

            else

                lbOrderInfo.Height = 20 * (dishcount);

            invoicetmp.Dispose();orderdetail.Dispose();

            return s;

        }
        /// <summary>
        /// The dialog is modal, so this returns only after frmTermTip closes, then disposes it.
        /// </summary>
        private void CCmodify(int InvoidID, int TodaysID)
        {
            frmTermTip m = new frmTermTip(InvoidID, TodaysID);
            m.ShowDialog();
            m.Dispose();

        }

        protected override void btClose_Click()
        {

            Close();
            this.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds the tip legend panel and the hidden calendar, moves the controls inherited from
        /// frmGetorder, and brings each to the front with SetChildIndex 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lbTips = new System.Windows.Forms.Label();
            this.mc1 = new System.Windows.Forms.MonthCalendar();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btExit
            // 
            this.btExit.Location = new System.Drawing.Point(640, 606);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point(640, 408);
            // 
            // bnNextPage
            // 
            this.bnNextPage.Location = new System.Drawing.Point(640, 507);
            // 
            // lbDateTime
            // 
            this.lbDateTime.Location = new System.Drawing.Point(288, 12);
            this.lbDateTime.Text = "2013-06-02";
            // 
            // PalOrderList
            // 
            this.PalOrderList.Size = new System.Drawing.Size(842, 395);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.lbTips);
            this.panel2.Location = new System.Drawing.Point(823, 187);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(166, 110);
            this.panel2.TabIndex = 170;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Blue;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.label2.ForeColor = System.Drawing.Color.GreenYellow;
            this.label2.ImeMode = ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(96, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 30);
            this.label2.TabIndex = 172;
            this.label2.Text = "Void";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTips
            // 
            this.lbTips.BackColor = System.Drawing.Color.GreenYellow;
            this.lbTips.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.lbTips.ImeMode = ImeMode.NoControl;
            this.lbTips.Location = new System.Drawing.Point(5, 52);
            this.lbTips.Name = "lbTips";
            this.lbTips.Size = new System.Drawing.Size(85, 32);
            this.lbTips.TabIndex = 174;
            this.lbTips.Text = "Tip Added";
            this.lbTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mc1
            // 
            this.mc1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mc1.Location = new System.Drawing.Point(18, 71);
            this.mc1.Name = "mc1";
            this.mc1.TabIndex = 173;
            this.mc1.Visible = false;
            this.mc1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.mc1_DateChanged);
            // 
            // frmTremCreditTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 760);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.mc1);
            this.Name = "frmTremCreditTip";
            this.Controls.SetChildIndex(this.mc1, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.lbDateTime, 0);
            this.Controls.SetChildIndex(this.btExit, 0);
            this.PalOrderList.Parent.Controls.SetChildIndex(this.PalOrderList, 0);
            this.bnNextPage.Parent.Controls.SetChildIndex(this.bnNextPage, 0);
            this.btnPrevPage.Parent.Controls.SetChildIndex(this.btnPrevPage, 0);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }


    }
}

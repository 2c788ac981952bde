/*
 * Drives the back-office report screens end to end against the program's MySQL database. Each test
 * picks a past day that holds no orders, seeds a menu dish and paid orders on it, and opens a
 * report through the home screen's System Management after the manager's login. It then chooses
 * the period and reads the report's list box, or draws its print pages on a bitmap and searches
 * them for a line. Exec and Scalar write and read rows, and AssertLine matches words in order on a
 * line. Tests that change program-wide flags, settings or the printer port put them back in
 * finally blocks.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// The back-office reports, opened from System Management (frmManage2) after a manager login, for a day of
    /// their own in the past that holds only the orders the test pays.
    /// </summary>
    [Collection("Program")]
    public class ReportTests
    {
        /// <summary>
        /// Staff ids of the employees these tests write: role 0, 1 and 2 as inserted. The manager's
        /// password row is the one Login types.
        /// </summary>
        internal const int Manager = 9501, Waiter = 9502, Driver = 9503;
        /// <summary>
        /// One shared generator, unseeded, so FreeDay lands on different days from run to run.
        /// </summary>
        static readonly Random random = new Random();

        /// <summary>
        /// xUnit builds a new instance for every test, so these rows are rewritten before each one.
        /// </summary>
        public ReportTests()
        {
            // Reading Master makes the program's main form exist before any database or screen
            // work starts.
            _ = TestProgram.Master;
            // replace into lets every test write the same employee again without piling up rows.
            // The password 'g5m9501' is what Login types.
            Exec("replace into employee (staffid, fname, lname, role, password) values (@0, 'G5', 'Manager', 0, 'g5m9501')", Manager);
            Exec("replace into employee (staffid, fname, lname, role, password) values (@0, 'G5', 'Waiter', 1, 'g5w9502')", Waiter);
            // Cleared after the employee writes, the same way Dish clears the menu table after
            // writing its dish.
            CNN.emdatatable.Clear();
        }

        [Fact]
        public void ClosingReport_ShowsTheDaysSalesAndSavesTheCashCount()
        {
            // Cash pick-up #901 is 10.80. Visa dine-in #902 is 21.60 plus a 3.00 tip.
            DateTime day = TwoPaidOrders();
            string[] lines = Report("btClosingReport", f => Period(f, day));
            // Order-type totals include the tip: 20.00 + 1.60 + 3.00 = 24.60 for dine-in.
            AssertLine(lines, "Dine In", "1", "$24.60");
            AssertLine(lines, "PickUp", "1", "$10.80");
            // 24.60 + 10.80 = 35.40 over the two orders.
            AssertLine(lines, "Total Orders", "2", "$35.40");
            // The Visa line shows the paid 24.60 and the 3.00 tip inside it.
            AssertLine(lines, "Visa:", "24.60", "3.00");
            AssertLine(lines, "Total Cash Payment:", "$10.80");

            // A cash pick-up order of 10.80 half an hour before the database's now, so the current
            // business day has a sale.
            PaidOrder(Convert.ToDateTime(Scalar("select now()")).AddMinutes(-30), 904, 3, 10, 0.8, 5, 0);
            // No period is chosen here, so the report covers the current business day. Typing a
            // count and Confirm saves it to closereport.
            lines = Report("btClosingReport", f =>
            {
                TestProgram.Find<TextBox>(f, "txtCashDrawAmount").Text = "123.45";
                TestProgram.Click(f, "btConfirm");
            });
            // The discrepancy is whatever the report printed after the '$'. The saved row must
            // carry that same value.
            string discrepancy = lines.Single(l => l.StartsWith(">>DISCREPANCY:")).Split('$')[1];
            // The business day runs from CNN.iStartHour. At 02:30 with a start hour of 4, the
            // report date is the day before.
            DateTime today = Convert.ToDateTime(Scalar("select now()"));
            if (today.Hour < CNN.iStartHour) today = today.AddDays(-1);
            // Casting both columns to decimal(12,2) makes them print as "123.45" and the
            // discrepancy with two decimals.
            Assert.Equal("123.45 " + discrepancy, Scalar("select concat(cast(CashDrawAmount as decimal(12,2)), ' ', cast(Discrepancy as decimal(12,2))) from closereport where ReportDate = @0", today.Date));

            // Before the start hour, opened again, it shows the cash count saved for the business day.
            int startHour = CNN.iStartHour;
            // Filled by the second run's handler and checked after the start hour is restored.
            string shown = null;
            // One hour past the current database hour, at most 23, so that now falls before the
            // start hour. At 14:20 this gives 15.
            CNN.iStartHour = Math.Min(Convert.ToDateTime(Scalar("select now()")).Hour + 1, 23);
            // The finally block restores the start hour even if a run fails, because later tests
            // read it.
            try
            {
                // The first run saves 67.89. The second only reads what the box shows on opening.
                Report("btClosingReport", f =>
                {
                    TestProgram.Find<TextBox>(f, "txtCashDrawAmount").Text = "67.89";
                    TestProgram.Click(f, "btConfirm");
                });
                Report("btClosingReport", f => shown = TestProgram.Find<TextBox>(f, "txtCashDrawAmount").Text);
            }
            finally { CNN.iStartHour = startHour; }
            Assert.Equal("67.89", shown);
        }

        [Fact]
        public void ClosingReport_TotalsEveryCardAndShowsTheVoidedDishes()
        {
            // This test uses its own day, with only the orders written below.
            DateTime day = FreeDay();
            Dish(day);
            PaidOrder(day.AddHours(12), 902, 1, 20, 1.6, 1, 0);              // Visa 21.60
            int amex = PaidOrder(day.AddHours(13), 903, 1, 30, 2.4, 3, 0);   // Am Ex 32.40
            // A dish of 5.00 voided on the Am Ex order, with two modifiers of 0.50 and 0.25.
            Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable,freedish,IsPaid) values (2,@0,@1,1,0,5,1,1,@2,1,0,0)", "G5" + day.ToString("yyMMdd"), amex, day.AddHours(13));
            // The two modifiers reference the voided line through oid (the Am Ex order) and
            // DishIDindex 2, the voided dish's indexs.
            Exec("insert into specialdetails (oid,DishIDindex,specialid,methodid,subfee,item,addid) values (@0,2,1,0,0.5,1,1), (@0,2,2,0,0.25,1,2)", amex);
            // Set by the report's handler. It is held as a value rather than thrown, so the
            // finally block always clears the setting first.
            Exception showVoid = null;
            string[] lines;
            // The void check box is asked for with this setting on. Failing to find or check it is
            // recorded in showVoid.
            Setting("ReportShowVoidButton", "1");
            try
            {
                lines = Report("btClosingReport", f =>
                {
                    Period(f, day);
                    // Record.Exception turns a missing check box or a failing Checked handler into
                    // a value checked after the run.
                    showVoid = Record.Exception(() => TestProgram.Find<CheckBox>(f, "chShowVoid").Checked = true);
                });
            }
            finally { Setting("ReportShowVoidButton", ""); }
            AssertLine(lines, "Visa:", "21.60");
            AssertLine(lines, "Am Ex:", "32.40");
            // The credit total appears on two lines, and both must be 21.60 + 32.40 = 54.00.
            // Split(' ').Last() takes the final word.
            Assert.Equal(new[] { "$54.00", "$54.00" }, lines.Where(l => l.StartsWith("Total Credit Payment:")).Select(l => l.Split(' ').Last()));
            Assert.Null(showVoid);
            // Starts at the Am Ex order's line, so Take(2) holds that line and the one right after
            // it.
            string[] voided = lines.SkipWhile(l => !l.StartsWith("#903")).ToArray(); // the order, then its voided dish
            AssertLine(voided.Take(2).ToArray(), "x " + DishName(day), "5.00");
            // 5.00 dish + 0.50 + 0.25 modifiers = 5.75 voided.
            AssertLine(lines, "Void Total:  $5.75");
            AssertLine(lines, "Dishs Voided Total: $5.75");
        }

        [Fact]
        public void ClosingReport_PeriodCountsTheSpecialDishesOfEveryDay()
        {
            // Loops until day, day+1 and day+2 all hold no order, since the report's period spans
            // two days.
            DateTime day;
            do day = FreeDay();
            while (Scalar("select count(*) from orders where TimStamp >= @0 and TimStamp < @1", day, day.AddDays(3)) != "0");
            Dish(day); // the section report shows only when a menu dish was sold
            // A special dish of 7.50 on an order of each of two days.
            for (int i = 0; i < 2; i++)
                Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable,freedish,IsPaid) values (2,'XXXSPG5',@0,1,0,7.5,1,0,@1,1,0,1)",
                    PaidOrder(day.AddDays(i).AddHours(12), 905 + i, 1, 10, 0.8, 5, 0), day.AddDays(i).AddHours(12));
            // The period runs from day to the next day, so the calendars are set here rather than
            // through Period.
            string[] lines = Report("btClosingReport", f =>
            {
                TestProgram.Click(f, "btPeriod");
                TestProgram.Find<MonthCalendar>(f, "obtime1").SetDate(day);
                TestProgram.Find<MonthCalendar>(f, "obtime2").SetDate(day.AddDays(1));
                // The closing report confirms its period with button1, as Period also chooses.
                TestProgram.Click(f, "button1");
            });
            // Two specials at 7.50 each, one on each day, give 2 and 15.00.
            AssertLine(lines, "2", "$15.00", "special  Dish");
            // The Net Sale line is asserted as 15.00, the two specials' sum.
            AssertLine(lines, "Net Sale:", "$15.00");
        }

        [Fact]
        public void IncomeReport_ListsTheInvoicesByOrderTypeAndPaymentType()
        {
            DateTime day = TwoPaidOrders();
            // The flag is saved, set for the run and restored in finally, since other tests read
            // it.
            bool totalSales = CommonBase.CNN.PrtTotalSaleReport;
            CommonBase.CNN.PrtTotalSaleReport = true;
            string[] lines;
            try { lines = Report("btIncomeReport", f => Period(f, day)); }
            finally { CommonBase.CNN.PrtTotalSaleReport = totalSales; }
            AssertLine(lines, "#902", "21.60", "Visa");
            AssertLine(lines, "#901", "10.80", "Cash");
            AssertLine(lines, "Dine In", "21.60");
            AssertLine(lines, "PickUp", "10.80");
            // 21.60 paid plus the 3.00 tip gives 24.60 on the Visa line.
            AssertLine(lines, "Visa:", "24.60", "Inc Tips:$3.00");
            AssertLine(lines, "Cash:", "10.80");
            // Income is the orders' own totals: 10.80 + 21.60 = 32.40.
            AssertLine(lines, "Income(Include Tax):", "32.40");
            // 32.40 plus the 3.00 tip gives 35.40.
            AssertLine(lines, "Total Sales:", "35.40"); // the Visa payment paid at the terminal counted once
        }

        [Fact]
        public void IncomeReport_TakesEachDeliveryFeeOffOnceAndTotalsTheVoidedDishes()
        {
            DateTime day = FreeDay();
            Dish(day);
            // The same dish id that PaidOrder writes for this day, so the voided lines name the
            // menu dish.
            string dish = "G5" + day.ToString("yyMMdd");
            for (int i = 0; i < 3; i++)
            {
                // A delivery order paid 13.80 in cash, of which 3.00 is its delivery fee.
                int id = PaidOrder(day.AddHours(12 + i), 931 + i, 0, 13, 0.8, 5, 0);
                // Order 1 goes to the manager and orders 0 and 2 to the waiter. Assigning TimStamp
                // to itself keeps it at the seeded time if the column updates itself on change,
                // because MySQL leaves such a column alone when the statement sets it.
                Exec("update orders set dcharge = 3, WaiterID = @1, TimStamp = TimStamp where OrderID = @0", id, i == 1 ? Manager : Waiter);
                // Voided dishes: 5.00 and 3.00 on the waiter's first order, 4.00 on the manager's.
                foreach (double price in i == 0 ? new[] { 5.0, 3.0 } : i == 1 ? new[] { 4.0 } : new double[0])
                    Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable,freedish,IsPaid) values (@0,@1,@2,1,0,@3,1,1,@4,1,0,0)", 1 + (int)price, dish, id, price, day.AddHours(12 + i));
            }
            Font font = new Font("GulimChe", 10, CNN.font_Bold); // the page's own font
            // Tall enough for a whole page. DrawPages clears it before each handler.
            Bitmap page = new Bitmap(600, 2000);
            // Set inside the report handler and checked after the report has closed.
            Exception drawn = null;
            string[] lines = Report("btIncomeReport", f =>
            {
                Period(f, day);
                // Print Voided (btnPrtVoided) and Voided Invoices (Button7) hand these pages to the printer;
                // they are drawn here on a bitmap, the Voided Invoices page last.
                drawn = DrawPages(f, page, "PrintSimpleVoidedReportDoc_PrintPage", "PrintSimpleVoidedinvoice_PrintPage");
            });
            // Three delivery fees of 3.00 = 9.00.
            AssertLine(lines, "Total Delivery Charge:", "9.00");
            // 3 × 13.80 = 41.40 in cash. Without the fees it is 41.40 − 9.00 = 32.40.
            AssertLine(lines, "Cash:", "41.40", "No Deli Fee:", "32.40");
            // Invoke wraps a handler's exception in a TargetInvocationException, so the inner one
            // is reported when there is one.
            Assert.Null(drawn?.InnerException ?? drawn);
            // The waiter's voided dishes: 5.00 + 3.00 = 8.00.
            Assert.True(PageHasLine(page, font, "Voided Total:    8.00"), "no Voided Total 8.00 on the page");
            Assert.True(PageHasLine(page, font, "Waiter G5 VOIDED:    8.00"), "no waiter's VOIDED 8.00 on the page");
            // Both waiters' voided dishes: 8.00 + 4.00 = 12.00.
            Assert.True(PageHasLine(page, font, "TOTAL PAID VOIDED:   12.00"), "no TOTAL PAID VOIDED 12.00 on the page");
        }

        /// <summary>The income report's print-page handlers drawn in turn on the page; the first exception, or null.</summary>
        static Exception DrawPages(Form f, Bitmap page, params string[] handlers)
        {
            // Once a handler fails, ?? stops calling the rest, but each page is still cleared. The
            // bitmap then holds only the last handler's drawing.
            Exception drawn = null;
            foreach (string handler in handlers)
                using (Graphics g = Graphics.FromImage(page))
                {
                    g.Clear(Color.White);
                    Rectangle bounds = new Rectangle(0, 0, page.Width, page.Height);
                    // Handlers are found by name among frmIncomeReport's non-public instance
                    // methods. Each gets a null sender and print arguments whose margin and page
                    // bounds are the whole bitmap.
                    drawn = drawn ?? Record.Exception(() => typeof(frmIncomeReport).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(f, new object[] { null, new System.Drawing.Printing.PrintPageEventArgs(g, bounds, bounds, null) }));
                }
            return drawn;
        }

        [Fact]
        public void IncomeReport_ListsTheVoidedDishesOfAnOrderWithNoWaiter()
        {
            DateTime day = FreeDay();
            Dish(day);
            // A pick-up order taken with no waiter (-1), paid in cash, on which two of a 5.00 dish were voided.
            int id = PaidOrder(day.AddHours(12), 951, 3, 10, 0.8, 5, 0);
            // The no-waiter id is written after the order, with its time stamp held as it was.
            Exec("update orders set WaiterID = -1, TimStamp = TimStamp where OrderID = @0", id);
            // Quantity 2 of the 5.00 dish, deleted, gives 10.00 voided.
            Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable,freedish,IsPaid) values (2,@0,@1,2,0,5,1,1,@2,1,0,0)", "G5" + day.ToString("yyMMdd"), id, day.AddHours(12));
            string[] lines = Report("btIncomeReport", f => Period(f, day));
            // The order still lists with its cash payment even though it has no waiter.
            AssertLine(lines, "#951", "10.80", "Cash");
            AssertLine(lines, "Voided Total: ", "10.00");
            AssertLine(lines, "TOTAL Void Dishes: ", "10.00");
        }

        [Fact]
        public void IncomeReport_PrintedPagesTotalEveryCashiersCashAndListTheSections()
        {
            DateTime tipped = FreeDay();
            Dish(tipped);
            // The report runs on this day first, so its 3.00 tip must not carry into the second
            // day's page.
            PaidOrder(tipped.AddHours(12), 900, 1, 20, 1.6, 1, 3);            // a day with a 3.00 tip, shown first
            DateTime day = FreeDay();
            Dish(day);
            PaidOrder(day.AddHours(12), 901, 3, 10, 0.8, 5, 0);              // cash 10.80
            int second = PaidOrder(day.AddHours(13), 902, 3, 20, 1.6, 5, 0); // cash 21.60, taken by another cashier
            // The second invoice is moved to the manager's cashier id, so the day's cash comes
            // from two cashiers.
            Exec("update invoice set cashierid = @1 where orderid = @0", second, Manager);
            Font font = new Font("GulimChe", 10, CNN.font_Bold);
            Bitmap page = new Bitmap(600, 5000);
            Exception drawn = null;
            Report("btIncomeReport", f =>
            {
                Period(f, tipped);
                // The second run replaces the first. The printed pages describe this day alone.
                Period(f, day);
                // Print Income Report (Button5) and Print (btPrint) hand these pages to the printer; btPrint's page last.
                drawn = DrawPages(f, page, "PrintDocument3_PrintPage", "PrintDocument2_PrintPage");
            });
            Assert.Null(drawn?.InnerException ?? drawn);
            // 10.80 + 21.60 = 32.40 from both cashiers, with no tips taken off. The line is built
            // with CNN.rdstr and CNN.rdm, as written on the page.
            string cash = CNN.rdstr("###Cash After Payout Tips: ", 26) + CNN.rdm(32.40); // 10.80 + 21.60, no tips that day
            Assert.True(PageHasLine(page, font, cash), "no \"" + cash + "\" on the page");
        }

        [Fact]
        public void IncomeReport_WithHistoryCountsTheGuestsOfLiveAndHistoryOrders()
        {
            DateTime day = FreeDay();
            Dish(day);
            // Dine-in by Visa: 20.00 + 1.60 = 21.60.
            int id = PaidOrder(day.AddHours(12), 961, 1, 20, 1.6, 1, 0);
            Exec("update orders set numPerson = 3, TimStamp = TimStamp where OrderID = @0", id);
            // The history copy uses the negated order id, holds 2 guests and is timed an hour
            // later.
            Exec("insert into ordershistory (OrderID, OrderType, numPerson, TimStamp, orderdate) values (@0, 1, 2, @1, @1)", -id, day.AddHours(13));
            // Three program flags are saved here and restored in finally. The config row is
            // cleared there as well.
            bool host = CommonBase.CNN.IfNeedHostFunction, history = CommonBase.CNN.ReportIncludeHistory;
            string style = CommonBase.CNN.ReceiptStyle;
            CommonBase.CNN.IfNeedHostFunction = true;
            CommonBase.CNN.ReportIncludeHistory = true;
            Setting("ReportIncludeHistory", "1");
            string[] lines, byType, byTime;
            try
            {
                lines = Report("btIncomeReport", f => Period(f, day));
                // The same report under receipt style "3" gives the by-order-type layout.
                CommonBase.CNN.ReceiptStyle = "3"; // the sales by order type
                byType = Report("btIncomeReport", f => Period(f, day));
                CommonBase.CNN.ReceiptStyle = style;
                // An invoice that names no order is matched to its order by the order's time stamp.
                Exec("update invoice set orderid = 0, paytime = @1 where orderid = @0", id, day.AddHours(12));
                byTime = Report("btIncomeReport", f => Period(f, day));
            }
            finally
            {
                Setting("ReportIncludeHistory", "");
                CommonBase.CNN.IfNeedHostFunction = host;
                CommonBase.CNN.ReportIncludeHistory = history;
                CommonBase.CNN.ReceiptStyle = style;
            }
            // 3 guests live + 2 in history = 5.
            Assert.Contains("Total persons: 5", lines);
            AssertLine(lines, "Total Section Sale:", "21.60"); // the live order's dishes beside the history's
            // Net sale is the 20.00 subtotal, without tax.
            AssertLine(byType, "Net Sale:", "20.00");
            // With the invoice no longer naming the order, it must still land on #961 with its
            // 21.60 by Visa.
            AssertLine(byTime, "#961", "21.60", "Visa");
        }

        [Fact]
        public void IncomeReport_BooksEachGratuityUnderItsOwnPaymentAndTakesItOffTheSales()
        {
            DateTime day = FreeDay();
            Dish(day);
            // Payment type 5, the cash type in TwoPaidOrders.
            PaidOrder(day.AddHours(12), 981, 1, 10, 0.8, 5, 0);              // dine-in, cash 10.80
            int check = PaidOrder(day.AddHours(13), 982, 1, 20, 1.6, 7, 0);  // dine-in, check 21.60, 2.00 gratuity, 1.00 service charge
            Exec("update orders set gratuity = 2, servicecharge = 1, TimStamp = TimStamp where OrderID = @0", check);
            bool totalSales = CommonBase.CNN.PrtTotalSaleReport;
            CommonBase.CNN.PrtTotalSaleReport = true;
            string[] lines;
            // The report runs twice, so totals left over from the first run would show up doubled.
            try { lines = Report("btIncomeReport", f => { Period(f, day); Period(f, day); }); } // the second run alone counts
            finally { CommonBase.CNN.PrtTotalSaleReport = totalSales; }
            // hashpayment[7] gives the label for payment type 7. 21.60 + 2.00 gratuity = 23.60 on
            // that payment.
            AssertLine(lines, CommonBase.CNN.hashpayment[7] + ":", "23.60", "Tips:$2.00");
            AssertLine(lines, "Total Tips:", "2.00");
            AssertLine(lines, "Total Sales (No fee & Tip):", "31.40"); // 10.80 + 23.60 - 1.00 - 2.00
        }

        [Fact]
        public void CashierReport_TotalsTheShiftByPaymentType()
        {
            DateTime day = TwoPaidOrders();
            string[] lines = Report("btCashierReport", f => Period(f, day));
            // The cashier report splits the gross by order type: dine-in 21.60, pick-up 10.80.
            AssertLine(lines, "Dine Amount:", "21.60");
            AssertLine(lines, "Pick Amount:", "10.80");
            AssertLine(lines, "## Gross Sales: $32.40");
            // 0.80 + 1.60 tax = 2.40.
            AssertLine(lines, "## Total Tax: $2.40");
            AssertLine(lines, "Visa:", "$24.60", "$3.00");
            AssertLine(lines, "Cash:", "$10.80");

            lines = Report("btCashierInvoice", f => Period(f, day));
            // The cashier invoice list starts with the restaurant name from CNN.resname.
            Assert.Equal(CNN.resname, lines[0]);
            AssertLine(lines, "#901", "$10.80", "Cash");
            AssertLine(lines, "#902", "$21.60", "Visa");
        }

        [Fact]
        public void EmployeeReport_ShowsTheWaitersSalesAndTips()
        {
            DateTime day = TwoPaidOrders();
            // 20.50 + 1.64 = 22.14, paid by payment type 7.
            PaidOrder(day.AddHours(14), 903, 3, 20.5, 1.64, 7, 0); // paid by check, 22.14
            string[] lines = null, again = null;
            Form manage = Manage();
            // The first handler picks the waiter's button, named by staff id. The second runs the
            // period twice on the employee report and reads it after each run.
            TestProgram.Answer(f => TestProgram.Click(f, Waiter.ToString()), f => { Period(f, day); lines = Lines(f); Period(f, day); again = Lines(f); TestProgram.Click(f, "btClose"); });
            Open(manage, "btEmpReport");
            manage.Close();
            AssertLine(lines, "Employee Name: G5 Waiter");
            // 10.80 + 24.60 + 22.14 = 57.54 across the waiter's three orders.
            AssertLine(lines, "Total Amount:", "$57.54");
            AssertLine(lines, "Tips by credit card:", "$3.00");
            AssertLine(lines, "Total Cash Amount:", "$10.80");
            AssertLine(lines, "Pay By Check:", "$22.14");
            AssertLine(again, "Pay By Check:", "$22.14"); // the same period chosen again
        }

        [Fact]
        public void EmployeeReport_AddsTheOrderPaidTogetherWithTheWaitersOrder()
        {
            // The waiter's order 9431 (21.60) pays in cash for itself and order 94310 (10.80) together; ids of their
            // own, one within the other.
            DateTime day = FreeDay();
            // The order ids are fixed, so invoices from earlier runs are deleted first.
            Exec("delete from invoice where OrderID in (9431, 94310)");
            foreach (int id in new[] { 9431, 94310 })
                Exec("replace into orders (OrderID,WaiterID,OrderType,customerid,TodaysID,tables,custname,TimStamp,orderdate,subtotal,tax,discount,dcharge,gratuity,numperson,finished,taxable,host,paystatus,paidamount) values (@0,@1,3,0,@2,'','',@3,@3,@4,@5,0,0,0,1,1,1,@6,1,@4+@5)",
                    id, Waiter, id == 9431 ? 971 : 972, day.AddHours(12), id == 9431 ? 20 : 10, id == 9431 ? 1.6 : 0.8, System.Net.Dns.GetHostName());
            // One 32.40 cash invoice, filed under 9431, pays both orders. unionpay lists both ids
            // between '|' marks.
            Exec("insert into invoice (orderid,amount,Tip,paytime,OpTag,paymenttype,cashierid,unionpay) values (9431,32.40,0,@0,1,5,@1,'|9431|94310|')", day.AddHours(12.5), CNN.config("CashierID"));
            string[] lines = null;
            Form manage = Manage();
            TestProgram.Answer(f => TestProgram.Click(f, Waiter.ToString()), f => { Period(f, day); lines = Lines(f); TestProgram.Click(f, "btClose"); });
            Open(manage, "btEmpReport");
            manage.Close();
            // The combined payment counts once at 32.40. The 10.80 order is not added on top.
            AssertLine(lines, "Total Amount:", "$32.40");
        }

        [Fact]
        public void DishReport_CountsTheDishesSold()
        {
            DateTime day = TwoPaidOrders();
            string[] lines = Report("btDishReport", f => Period(f, day));
            // Quantities are subtotal / 10: 1 on #901 and 2 on #902, so 3 dishes and 30.00.
            AssertLine(lines, "3", "$30.00", DishName(day));
        }

        [Fact]
        public void DishReport_ByWaiter_GivesEachWaiterTheDishesTheySold()
        {
            DateTime day = FreeDay();
            Dish(day);
            PaidOrder(day.AddHours(12), 961, 1, 10, 0.8, 5, 0);            // the waiter: one of the dish
            int id = PaidOrder(day.AddHours(13), 962, 1, 20, 1.6, 5, 0);   // the manager: two of it
            Exec("update orders set WaiterID = @1, TimStamp = TimStamp where OrderID = @0", id, Manager);
            string[] lines = Report("btDishReport", f =>
            {
                TestProgram.Find<RadioButton>(f, "rdByWaiter").Checked = true;
                Period(f, day);
            });
            // Takes the lines under each waiter's heading up to the first empty line.
            string[] manager = lines.SkipWhile(l => !l.EndsWith("Waiter: G5 Manager")).Skip(1).TakeWhile(l => l != "").ToArray();
            string[] waiter = lines.SkipWhile(l => !l.EndsWith("Waiter: G5 Waiter")).Skip(1).TakeWhile(l => l != "").ToArray();
            AssertLine(manager, "2", "$20.00", DishName(day));
            AssertLine(waiter, "1", "$10.00", DishName(day));
        }

        [Fact]
        public void OrderTypeReport_SplitsTheSalesByOrderType()
        {
            DateTime day = TwoPaidOrders();
            string[] lines = Report("btOrderTypeReport", f => Period(f, day));
            // 20.00 of 30.00 is 66.67%, and 10.00 of 30.00 is 33.33%.
            AssertLine(lines, "Dine In", "(1)", "20.00", "66.67%");
            AssertLine(lines, "PickUp", "(1)", "10.00", "33.33%");
            AssertLine(lines, "Net Sale:", "30.00");
            AssertLine(lines, "Total Tax:", "2.40");
            // The order amount includes the Visa tip: 32.40 + 3.00 = 35.40.
            AssertLine(lines, "Order Amount:", "35.40");
        }

        [Fact]
        public void OrderTypeReport_TotalsTheDeliveryFeesOfEveryOrderType()
        {
            DateTime day = FreeDay();
            Dish(day);
            Exec("update orders set dcharge=3 where OrderID=@0", PaidOrder(day.AddHours(12), 906, 0, 10, 0.8, 5, 0));
            Exec("update orders set dcharge=2 where OrderID=@0", PaidOrder(day.AddHours(13), 907, 3, 10, 0.8, 5, 0));
            // The check box is set after the period run.
            string[] lines = Report("btOrderTypeReport", f => { Period(f, day); TestProgram.Find<CheckBox>(f, "chIncDcharge").Checked = true; });
            // 3.00 + 2.00 delivery charges = 5.00.
            AssertLine(lines, "Total Delivery char", "5.00");
            // 10.80 + 10.80 + 5.00 = 26.60.
            AssertLine(lines, "Order Amount:", "26.60");
        }

        [Fact]
        public void OrderReport_ListsTheOrdersAndSettlesLockedOnesWithAnInvoice()
        {
            DateTime day = TwoPaidOrders();
            // Order type 2, 7.00 + 0.56 = 7.56, with its invoice written by PaidOrder.
            int locked = PaidOrder(day.AddHours(14), 903, 2, 7, 0.56, 5, 0);
            // The order is marked unpaid and locked while its invoice stays, so the report has to
            // settle it from that invoice.
            Exec("update orders set paystatus = 0, paidamount = 0, locked = 1, TimStamp = TimStamp where OrderID = @0", locked);
            string[] lines = Report("btOrderReport", f => Period(f, day));
            AssertLine(lines, "#901", "10.80", "10.80", "Cash", "PickUp");
            AssertLine(lines, "#902", "21.60", "21.60", "Visa", "Dine In");
            AssertLine(lines, "#903", "7.56", "7.56"); // settled, it stays on its day
            // After the report, the order is paid at 7.56 and its time stamp is still the seeded
            // 14:00.
            Assert.Equal("1 7.56 " + day.AddHours(14).ToString("yyyy-MM-dd HH:mm:ss"), Scalar("select concat(paystatus, ' ', round(paidamount, 2), ' ', TimStamp) from orders where OrderID = @0", locked));
        }

        [Fact]
        public void OrderReport_RunAgainCountsADriveThruOrderOnce()
        {
            DateTime day = FreeDay();
            Dish(day);
            PaidOrder(day.AddHours(12), 905, 6, 10, 0.8, 5, 0);
            string[] lines = Report("btOrderReport", f => { Period(f, day); Period(f, day); });
            // The first "  Items:" line after the heading for order type 6. Running the period
            // twice must still count 1.
            string items = lines.SkipWhile(l => !l.StartsWith(CNN.Orderenname[6] + " Total:")).First(l => l.StartsWith("  Items:"));
            Assert.Equal("  Items: 1", items);
        }

        [Fact]
        public void CreditReport_TotalsTheCardPayments()
        {
            DateTime day = TwoPaidOrders();
            string[] lines = Report("btCreditReport", f => Period(f, day));
            AssertLine(lines, "Visa:", "$24.60", "$3.00");
            // Only #902 is a card payment, so one item, 24.60 − 3.00 = 21.60.
            AssertLine(lines, "Count items:1");
            AssertLine(lines, "Total(No Tip):$21.60");
        }

        [Fact]
        public void CreditReport_TakesTheDebitDeliveryChargeOffTheCreditTotal()
        {
            // A delivery order (type 0) of 20.00 + 1.60 tax with a 3.00 delivery charge, paid by debit with a 2.00 tip.
            DateTime day = FreeDay();
            Dish(day);
            // Payment type 8, a 21.60 invoice with a 2.00 tip.
            int order = PaidOrder(day.AddHours(18), 904, 0, 20, 1.6, 8, 2);
            Exec("update orders set dcharge=3 where OrderID=@0", order);
            string[] lines = Report("btCreditReport", f => Period(f, day));
            // 21.60 + 2.00 = 23.60. Without the 3.00 delivery charge it is 20.60, and the tip is
            // 2.00. The credit total repeats the same figures.
            AssertLine(lines, "A/Debit:", "$23.60", "$20.60", "$2.00");
            AssertLine(lines, "Credit Total:", "$23.60", "$20.60", "$2.00");
        }

        [Fact]
        public void TimeCardReport_AddsUpTheHoursAndPaysThem()
        {
            DateTime day = FreeDay();
            // The card id takes the tail of the clock's ticks, so each run has a new card. The
            // slip is a temporary file that stands in as the printer port.
            string card = "G5C" + DateTime.Now.Ticks.ToString().Substring(6), slip = System.IO.Path.GetTempFileName();
            Exec("replace into employee (staffid, fname, lname, role, password) values (@0, 'G5', 'Driver', 2, 'g5d9503')", Driver);
            Exec("delete from employeecard where staffID in (@0, @1)", Waiter, Driver);
            // The waiter's card pays 12 an hour. The driver's card id reuses the waiter card's
            // tail.
            Exec("insert into employeecard (cardID, staffID, wage) values (@0, @1, 12), (@2, @3, 10)", card, Waiter, "G5D" + card.Substring(3), Driver);
            // 09:00–13:30 is 4.5 hours and 14:00–16:00 is 2 hours, so 6.5 hours. At 12 an hour
            // that is 78.00.
            Exec("insert into employeelog (cardID, intime, outtime) values (@0, @1, @2), (@0, @3, @4)", card, day.AddHours(9), day.AddHours(13.5), day.AddHours(14), day.AddHours(16));
            string[] report = null, paid = null, picked = null;
            // The port is saved, pointed at the slip and restored in finally, together with the
            // two settings.
            string port = CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString();
            Setting("TimeCardPayment", "1");
            Setting("ESCModePrinter", "1");
            CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"] = slip;
            try
            {
                Form manage = Manage();
                // BeginInvoke lets the clicks run once the screen's modal loop is running. The
                // later handlers answer the time card report, then Employee Admin, then the report
                // View Report opens.
                TestProgram.Answer(f => f.BeginInvoke((Action)(() => { TestProgram.Click(f, "btAdminReport"); TestProgram.Click(f, "btAdmin"); f.Close(); })), f =>
                {
                    TestProgram.Find<ComboBox>(f, "cbEmployees").SelectedValue = Waiter;
                    TestProgram.Find<DateTimePicker>(f, "dtpFrom").Value = day;
                    TestProgram.Find<DateTimePicker>(f, "dtpTo").Value = day;
                    // Refresh lists the chosen waiter's hours for the one day. Pay then settles
                    // them, and the list is read again.
                    TestProgram.Click(f, "btnRefresh");
                    report = TestProgram.Find<ListBox>(f, "lbMessageBox").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    TestProgram.Click(f, "btPay");
                    paid = TestProgram.Find<ListBox>(f, "lbMessageBox").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    f.Close();
                }, f => f.BeginInvoke((Action)(() =>
                {
                    // Employee Admin: the waiter, after G5 Driver in the list, picked for View Report
                    TestProgram.Find<ComboBox>(f, "cbEmployees").SelectedValue = Waiter;
                    TestProgram.Click(f, "btnViewReport");
                    TestProgram.Click(f, "btnClose");
                })), f =>
                {
                    picked = TestProgram.Find<ListBox>(f, "lbMessageBox").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    f.Close();
                });
                TestProgram.Click(manage, "btAdminSel");
                manage.Close();
            }
            finally
            {
                Setting("TimeCardPayment", "");
                Setting("ESCModePrinter", "");
                CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"] = port;
            }
            AssertLine(report, "HOURS: 6,MINUTES:30");
            AssertLine(report, "PAY: $78.00");
            AssertLine(report, "UnPaid:", "$78.00");
            AssertLine(paid, "Paid:", "$78.00", "UnPaid:", "$0.00");
            // Both of the card's log rows end up paid, so the sum of their paystatus is 2.
            Assert.Equal("2", Scalar("select sum(paystatus) from employeelog where cardID = @0", card));
            // Paying printed a slip through the printer port, here the temporary file.
            Assert.Contains("NAME: G5 Waiter", System.IO.File.ReadAllText(slip));
            System.IO.File.Delete(slip);
            AssertLine(picked, "NAME: G5 Waiter");
        }

        [Fact]
        public void DriverSettlement_PaysTheDriversDeliveriesAndCreditsTheDeliveryCharge()
        {
            Exec("replace into employee (staffid, fname, lname, role, password) values (@0, 'G5', 'Driver', 2, 'g5d9503')", Driver);
            CNN.emdatatable.Clear();
            // Exec returns the new customer's auto id.
            int customer = (int)Exec("insert into customer (phone1, Name, street, city, zip) values ('5550109', 'G5 Customer', '1 Main St', 'Town', '12345')");
            int[] orders = new int[2];
            // i=0 writes #911: 20.00 + 1.60 tax + 3.00 delivery charge. i=1 writes #912: 10.00 +
            // 0.80 with no charge. Neither order has an invoice yet.
            for (int i = 0; i < 2; i++)
                orders[i] = (int)Exec("insert into orders (WaiterID,OrderType,customerid,TodaysID,TimStamp,orderdate,subtotal,tax,discount,dcharge,finished,host) values (@0,0,@1,@2,now(),now(),@3,@4,0,@5,1,@6)",
                    Driver, customer, 911 + i, 20 - 10 * i, 1.6 - 0.8 * i, 3 - 3 * i, System.Net.Dns.GetHostName());
            string[] lines = null;
            // The handlers answer the login, then the menu's btDlrp button, then the settlement
            // screen. There they choose the driver, read the list and pay.
            TestProgram.Answer(Login, f => f.BeginInvoke((Action)(() => { TestProgram.Click(f, "btDlrp"); f.Close(); })), f =>
            {
                TestProgram.Find<RadioButton>(f, Driver.ToString()).Checked = true;
                lines = TestProgram.Find<ListBox>(f, "lblist").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                TestProgram.Click(f, "bnpay");
                f.Close();
            });
            new frmLogin().showLoginForm(); // the older home menu's System Management: manager login, then frmManage
            new frmManage().ShowDialog();
            AssertLine(lines, "911", "G5 Customer", "1 Main St Town 12345");
            AssertLine(lines, "912", "G5 Customer");
            Assert.Equal("1 10.80", Scalar("select concat(paystatus, ' ', round(paidamount, 2)) from orders where OrderID = @0", orders[1]));
            // 20.00 + 1.60 + 3.00 = 24.60 paid.
            Assert.Equal("1 24.60", Scalar("select concat(paystatus, ' ', round(paidamount, 2)) from orders where OrderID = @0", orders[0]));
            // Two invoices: 21.60 for the food and 3.00 for the delivery charge.
            Assert.Equal("21.60 3.00", Scalar("select group_concat(round(amount, 2) order by InvoiceID separator ' ') from invoice where OrderID = @0", orders[0]));
            // The 3.00 invoice carries the driver's id.
            Assert.Equal(Driver.ToString(), Scalar("select cashierWaiterID from invoice where OrderID = @0 and amount = 3", orders[0]));
            Assert.Equal("10.80", Scalar("select group_concat(round(amount, 2)) from invoice where OrderID = @0", orders[1]));
        }

        /// <summary>
        /// The other screens System Management and the order page open modally close with their own Close, and
        /// the program goes on.
        /// </summary>
        [Fact]
        public void ModalScreens_CloseWithTheirOwnCloseButton()
        {
            Form manage = Manage();
            // Each Answer is queued before its Open, so the screen that opens is closed by its own
            // button while Open's timer watches.
            TestProgram.Answer(f => TestProgram.Click(f, "bnClose"));
            Open(manage, "btEmpSelect");
            TestProgram.Answer(f => TestProgram.Click(f, "btnClose"));
            Open(manage, "btSpRequestInfo");
            TestProgram.Answer(f => TestProgram.Click(f, "btExit"));
            Open(manage, "btMenuSet");
            manage.Close();
            // The order page's Split with no split yet (btSplitOrder_Click): the choice of split, closed.
            int order = PaidOrder(Convert.ToDateTime(Scalar("select now()")), 941, 0, 10, 0.8, 5, 0);
            TestProgram.Answer(f => TestProgram.Click(f, "btClose"));
            // The split dialog is shown inside Open, so the 20 s watch also covers it.
            Open("Split", () =>
            {
                frmSplitOrderMethod split = new frmSplitOrderMethod(order);
                split.ComeFromSetOrder = true;
                split.ShowDialog();
                split.Dispose();
            });
        }

        [Fact]
        public void KitchenTotals_CountTheDishesOfTodaysSentOrders()
        {
            // The database clock is used, so the orders fall on the database's today.
            DateTime now = Convert.ToDateTime(Scalar("select now()"));
            // The dish id and name take the clock's ticks, so each run sells a dish of its own.
            Exec("replace into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values (@0, 1, @1, @1, 10, 10)", "G5K" + now.Ticks, "G5 Kitchen " + now.Ticks);
            // Quantities 1 and 2 on two orders give the expected 3.
            for (int i = 0; i < 2; i++)
            {
                int id = (int)Exec("insert into orders (WaiterID,OrderType,TodaysID,TimStamp,orderdate,subtotal,finished,host) values (@0,3,@1,@2,@2,20,1,@3)", Waiter, 921 + i, now, System.Net.Dns.GetHostName());
                Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,dishprice,printtime) values (1,@0,@1,@2,10,@3)", "G5K" + now.Ticks, id, 1 + i, now);
            }
            frmMonitor monitor = new frmMonitor();
            // The monitor is shown as a child of the program's master form.
            monitor.MdiParent = TestProgram.Master;
            monitor.Show();
            TestProgram.Click(monitor, "btTotal");
            // btTotal opens the totals screen. The newest one is taken.
            frmMonitorTotal totals = Application.OpenForms.OfType<frmMonitorTotal>().Last();
            string[] lines = TestProgram.Find<ListBox>(totals, "listTotal").Items.Cast<object>().Select(o => o.ToString()).ToArray();
            TestProgram.Click(totals, "btClose");
            monitor.Close();
            AssertLine(lines, "3 x G5 Kitchen " + now.Ticks);
        }

        /// <summary>A setting as the settings screen keeps it for the running program.</summary>
        internal static void Setting(string key, string value)
        {
            CNN.config(key);  // loads the settings, which another test may have left cleared to be read again
            // Finds the loaded setting row by key. If none exists, a new row is added and filled.
            System.Data.DataRow[] rows = CNN.DTconfig.Select("configkey = '" + key + "'");
            System.Data.DataRow row = rows.Length > 0 ? rows[0] : CNN.DTconfig.Rows.Add();
            row["configkey"] = key;
            // An empty value is what the tests write back to turn a setting off.
            row["configvalue"] = value;
        }

        /// <summary>
        /// A day of the test's own: a pick-up order (#901) paid in cash, 10.00 + 0.80 tax, and a dine-in order
        /// (#902) paid by Visa, 20.00 + 1.60 tax + 3.00 tip, both of one dish of the menu by the waiter.
        /// </summary>
        static DateTime TwoPaidOrders()
        {
            DateTime day = FreeDay();
            // The dish must be on the menu before the orders that sell it.
            Dish(day);
            PaidOrder(day.AddHours(12), 901, 3, 10, 0.8, 5, 0);
            PaidOrder(day.AddHours(13), 902, 1, 20, 1.6, 1, 3);
            return day;
        }

        /// <summary>A past day with no orders yet.</summary>
        static DateTime FreeDay()
        {
            DateTime day;
            // Any of 10 000 days from 1 January 1990. Next returning 3650 gives 30 December 1999.
            do day = new DateTime(1990, 1, 1).AddDays(random.Next(10000));
            while (Scalar("select count(*) from orders where TimStamp >= @0 and TimStamp < @1", day, day.AddDays(1)) != "0");
            return day;
        }

        static string DishName(DateTime day) { return "G5 Dish " + day.ToString("yyMMdd"); }

        /// <summary>The day's dish on the menu, 10.00, that PaidOrder sells.</summary>
        static void Dish(DateTime day)
        {
            // Id "G5" + yyMMdd (15 July 2003 gives "G5030715") is the same id PaidOrder derives
            // from its order's date.
            Exec("replace into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values (@0, 1, @1, @1, 10, 10)", "G5" + day.ToString("yyMMdd"), DishName(day));
            CNN.menudatatableNoSp.Clear();
        }

        /// <summary>A paid order as CNN.CreateNewOrder, the order page and its cash/credit payment write it.</summary>
        internal static int PaidOrder(DateTime when, int todaysId, int orderType, double subtotal, double tax, int paymentType, double tip)
        {
            // Taken from the order's own date, so it names the dish Dish wrote for that day.
            string dish = "G5" + when.ToString("yyMMdd");
            // The order is written already paid: paystatus 1 and paidamount = subtotal + tax.
            // Exec's auto id becomes the order id.
            int id = (int)Exec("insert into orders (WaiterID,OrderType,customerid,TodaysID,tables,custname,TimStamp,orderdate,subtotal,tax,discount,dcharge,gratuity,numperson,finished,taxable,tipRateBeforePay,host,paystatus,paidamount) values (@0,@1,0,@2,'','',@3,@3,@4,@5,0,0,0,1,1,1,0,@6,1,@7)",
                Waiter, orderType, todaysId, when, subtotal, tax, System.Net.Dns.GetHostName(), subtotal + tax);
            // Quantity is subtotal / 10 at a dish price of 10, so a 20.00 subtotal sells 2.
            Exec("insert into orderdetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable,freedish,IsPaid) values (1,@0,@1,@2,0,10,1,0,@3,1,0,1)", dish, id, subtotal / 10, when);
            // A single invoice for subtotal + tax, with the tip kept apart, paid 30 minutes after
            // the order under the configured cashier.
            Exec("insert into invoice (orderid,amount,Tip,paytime,OpTag,paymenttype,cashierid) values (@0,@1,@2,@3,1,@4,@5)", id, subtotal + tax, tip, when.AddMinutes(30), paymentType, CNN.config("CashierID"));
            return id;
        }

        /// <summary>System Management, as the home screen opens it after a manager's password.</summary>
        internal static Form Manage()
        {
            _ = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Pump();
            // The login answer is queued before bnManage is clicked, so the password prompt it
            // raises is filled in.
            TestProgram.Answer(Login);
            TestProgram.Click(CNN.HomeForm, "bnManage");
            // Returns the most recently opened System Management screen.
            return Application.OpenForms.OfType<frmManage2>().Last();
        }

        /// <summary>The manager's password into frmLogin.</summary>
        internal static void Login(Form login)
        {
            TestProgram.Find<TextBox>(login, "txtpw").Text = "g5m9501";
            TestProgram.Click(login, "btnEn");
        }

        /// <summary>Opens a report from System Management, runs it as <paramref name="run"/> says and reads its lines.</summary>
        static string[] Report(string button, Action<Form> run)
        {
            // Filled inside the handler, which runs while the report is open, and returned after
            // it closes.
            string[] lines = null;
            Form manage = Manage();
            TestProgram.Answer(f =>
            {
                run(f);
                lines = Lines(f);
                TestProgram.Click(f, "btClose");
            });
            // Open waits for the report's modal loop to finish, with the 20 s watch.
            Open(manage, button);
            manage.Close();
            return lines;
        }

        /// <summary>
        /// Clicks the button that opens a screen modally. Under Mono a screen that disposes itself in its own
        /// Close never gives its ShowDialog back: after 20 s that wait is ended and the test fails.
        /// </summary>
        internal static void Open(Form from, string button)
        {
            Open(button, () => TestProgram.Click(from, button));
        }

        internal static void Open(string what, Action open)
        {
            // Set by the timer, so the assertion can fail after the modal loop has been ended.
            bool hung = false;
            Timer watch = new Timer();
            watch.Interval = 20000;
            // Tick runs on the UI thread, where the hung modal loop is still dispatching messages.
            watch.Tick += delegate
            {
                watch.Stop();
                hung = true;
                // A quit message to a window still there ends the innermost modal loop, here the one left waiting.
                Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
                // Msg and XplatUI are internal types of System.Windows.Forms, reached by
                // reflection. The message goes to the master form's handle.
                typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { TestProgram.Master.Handle, Enum.ToObject(msg, 0x12), IntPtr.Zero, IntPtr.Zero });
            };
            watch.Start();
            // The timer is disposed even if opening throws, so it cannot fire during a later test.
            try { open(); }
            finally { watch.Dispose(); }
            Assert.False(hung, what + " opened a screen whose Close left the program waiting");
        }

        static string[] Lines(Form report)
        {
            // Every report here lists its output in the list box named ListBox1. Each item is read
            // as text.
            return TestProgram.Find<ListBox>(report, "ListBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        /// <summary>"Choose A Period", the same day as first and last day, and Confirm.</summary>
        static void Period(Form report, DateTime day)
        {
            TestProgram.Click(report, "btPeriod");
            TestProgram.Find<MonthCalendar>(report, "obtime1").SetDate(day);
            TestProgram.Find<MonthCalendar>(report, "obtime2").SetDate(day);
            // The closing report's confirm button is button1. The other reports use btConfirm.
            TestProgram.Click(report, report is frmClosingReport ? "button1" : "btConfirm");
        }

        /// <summary>
        /// Whether a page drawn on a bitmap holds this line at its left edge, in that font: the line drawn alone
        /// as CNN.writeLine2e draws it (text lands on whole pixels) is looked for row by row on the page.
        /// </summary>
        static bool PageHasLine(Bitmap page, Font font, string line)
        {
            // One font height plus 4 pixels, wide as the page, so a whole line fits.
            using (Bitmap text = new Bitmap(page.Width, (int)font.GetHeight() + 4))
            {
                using (Graphics g = Graphics.FromImage(text))
                {
                    g.Clear(Color.White);
                    g.DrawString(line, font, Brushes.Black, 0, 0);
                }
                // Both bitmaps are read as ARGB ints in row order.
                int[] p = Pixels(page), t = Pixels(text);
                int w = page.Width, top = -1, bottom = -1;
                // t[0] is the white background. top and bottom become the first and last rows that
                // hold ink, with i / w giving the row.
                for (int i = 0; i < t.Length; i++)
                    if (t[i] != t[0]) { if (top < 0) top = i / w; bottom = i / w; }
                // Slides the ink rows down the page while the last of them stays on the page.
                for (int y = 0; y + bottom < page.Height; y++)
                {
                    int row = top;
                    while (row <= bottom && Enumerable.Range(0, w).All(x => p[(y + row) * w + x] == t[row * w + x])) row++;
                    // Every ink row matched at offset y.
                    if (row > bottom) return true;
                }
                return false;
            }
        }

        static int[] Pixels(Bitmap b)
        {
            // Asking for Format32bppArgb gives 4 bytes a pixel. At that size the row stride
            // matches the width, so one copy fills the array.
            var data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            int[] pixels = new int[b.Width * b.Height];
            System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
            // Unlocked right after copying. The array stays valid on its own.
            b.UnlockBits(data);
            return pixels;
        }

        /// <summary>A line that holds these words in this order, whatever the spacing between them.</summary>
        internal static void AssertLine(string[] lines, params string[] words)
        {
            // Each word is escaped and the words are joined with ".*": "Visa:", "24.60" and "3.00"
            // become Visa:.*24\.60.*3\.00. The match is not anchored, so "3.00" also matches
            // inside "13.00".
            string pattern = string.Join(".*", words.Select(System.Text.RegularExpressions.Regex.Escape));
            // The failure message lists every line, to show what the report held.
            Assert.True(lines.Any(l => System.Text.RegularExpressions.Regex.IsMatch(l, pattern)), "no line \"" + string.Join(" ", words) + "\" in:\n" + string.Join("\n", lines));
        }

        internal static long Exec(string sql, params object[] args)
        {
            // Each call uses a new MyDBC and closes its connection afterwards.
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            // Parameters are positional: args[0] binds to @0, args[1] to @1, and so on.
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i]);
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            cmd.ExecuteNonQuery();
            db.Mysqlconn.Close();
            // The auto id of an insert. Callers cast it to int for new orders and customers.
            return cmd.LastInsertedId;
        }

        internal static string Scalar(string sql, params object[] args)
        {
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@" + i, args[i]);
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            // Returns the first column of the first row.
            object o = cmd.ExecuteScalar();
            db.Mysqlconn.Close();
            // A null or DBNull result comes back as an empty string, and a count as its digits,
            // such as "0".
            return Convert.ToString(o);
        }
    }
}

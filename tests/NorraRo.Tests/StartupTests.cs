using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class StartupTests
    {
        static readonly string Stamp = DateTime.Now.ToString("HHmmssfff");

        [Fact]
        public void BehindTheLicenceCheck_TheHomeScreenOpensWithItsButtons()
        {
            Form master = TestProgram.Master;
            Assert.Equal(3, CNN.DefaultLoadPage);
            CNN.HomeForm.Show();
            TestProgram.Pump();
            Assert.Same(master, CNN.HomeForm.MdiParent);
            string[] shown = TestProgram.All(CNN.HomeForm).Where(c => c is Button && c.Visible).Select(c => c.Text).ToArray();
            Assert.Contains("Pay", shown);
            Assert.Contains("System Management", shown);
            Assert.Contains("Exit", shown);
            Assert.True(CNN.menudatatable.Columns.Count > 0);
        }

        /// <summary>
        /// With AutoPostHistory, the start on the host (frmMaster_Load calls frmMaster.AutoPostHistory,
        /// as the test does here, behind the licence check) moves paid orders older than AutoPostMonth
        /// months to the history tables.
        /// </summary>
        [Fact]
        public void OnTheHost_TheStartPostsOldPaidOrdersToHistory()
        {
            string name = "G6Post" + Stamp;
            DateTime day = new DateTime(1989, 6, 15); // a month older than any other test's orders
            MenuSetupTests.Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, PayStatus) values (3, @n, @d, @d, 1)", "@n", name, "@d", day);
            long id = MenuSetupTests.Scalar("select OrderID from orders where CustName=@n", "@n", name);
            MenuSetupTests.Exec("insert into orderdetails (indexs, DishID, OrderID) values (1, 'G6X', @i)", "@i", id);
            PostHistoryBefore(day);
            Assert.Equal(0, MenuSetupTests.Scalar("select count(*) from orders where OrderID=@i", "@i", id));
            Assert.Equal(name, MenuSetupTests.Text("select CustName from ordershistory where OrderID=@i", "@i", id));
            Assert.Equal(1, MenuSetupTests.Scalar("select count(*) from orderdetailshistory where OrderID=@i", "@i", id));
        }

        /// <summary>The host's start posts the orders of the months before day's next month to history, as frmMaster_Load does.</summary>
        static void PostHistoryBefore(DateTime day)
        {
            frmMaster master = (frmMaster)TestProgram.Master;
            DateTime now = DateTime.Now;
            bool post = CNN.AutoPostHistory;
            int months = CNN.AutoPostMonth;
            CNN.AutoPostHistory = true;
            CNN.AutoPostMonth = (now.Year - day.Year) * 12 + now.Month - day.Month - 1; // orders before the month after day
            try
            {
                master.AutoPostHistory();
                for (DateTime until = DateTime.Now.AddSeconds(60); CNN.AutoPostWorking && DateTime.Now < until; ) TestProgram.Pump();
            }
            finally
            {
                CNN.AutoPostHistory = post;
                CNN.AutoPostMonth = months;
            }
            Assert.False(CNN.AutoPostWorking);
        }

        /// <summary>
        /// The same post leaves an old order that is not paid, and its invoice, in the live tables.
        /// </summary>
        [Fact]
        public void OnTheHost_TheStartLeavesOldUnpaidOrdersLive()
        {
            string name = "G1Unpaid" + Stamp;
            DateTime day = new DateTime(1989, 6, 15);
            MenuSetupTests.Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, PayStatus) values (3, @n, @d, @d, 1)", "@n", "G1Paid" + Stamp, "@d", day);
            MenuSetupTests.Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, PayStatus) values (3, @n, @d, @d, 0)", "@n", name, "@d", day);
            long id = MenuSetupTests.Scalar("select OrderID from orders where CustName=@n", "@n", name);
            MenuSetupTests.Exec("insert into invoice (OrderID, amount, paytime) values (@i, 5, @d)", "@i", id, "@d", day);
            try
            {
                PostHistoryBefore(day);
                Assert.Equal(name, MenuSetupTests.Text("select CustName from orders where OrderID=@i", "@i", id));
                Assert.Equal(1, MenuSetupTests.Scalar("select count(*) from invoice where OrderID=@i", "@i", id));
            }
            finally
            {
                foreach (string t in new[] { "orders", "ordershistory", "invoice", "invoicehistory" })
                    MenuSetupTests.Exec("delete from " + t + " where OrderID=@i", "@i", id);
            }
        }

        /// <summary>
        /// With UsePrintQueue on the printer station, tickets wait in preprintdata; the start on the
        /// host (frmMaster_Load calls StartPrintQueue, as the test does here) sets the timers that print them.
        /// </summary>
        [Fact]
        public void OnThePrinterStation_TheStartPrintsTheQueue()
        {
            frmMaster master = (frmMaster)TestProgram.Master;
            string file = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "g6-queue.prn"), line = "G6 queued " + Stamp;
            System.IO.File.Delete(file);
            object port = CNN.printertb.Rows[0]["PrinterPort"];
            CNN.printertb.Rows[0]["PrinterPort"] = file; // an ESC printer on a file
            Action undo = Settings("UsePrintQueue", "1", "PrinterStation", "1", "ESCModePrinter", "1");
            Func<string, Timer> timer = n => (Timer)typeof(frmMaster).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(master);
            try
            {
                DataTable ticket = Common.PrintModule.getTbPrint();
                Common.PrintModule.AddData(ref ticket, line, "Arial", 10, 0);
                CNN.PrintDateToDBLite(ticket, "G6" + Stamp, 0, DateTime.Now); // where a one-printer host queues its tickets
                typeof(frmMaster).GetMethod("StartPrintQueue", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(master, null);
                for (DateTime until = DateTime.Now.AddSeconds(30); !System.IO.File.Exists(file) && DateTime.Now < until; ) { TestProgram.Pump(); System.Threading.Thread.Sleep(100); }
                Assert.True(System.IO.File.Exists(file), "the queued ticket was not printed");
                Assert.Contains(line, System.IO.File.ReadAllText(file));
            }
            finally
            {
                timer("wwwPOSPrt").Enabled = timer("PrintQuete").Enabled = false;
                undo();
                CNN.printertb.Rows[0]["PrinterPort"] = port;
            }
        }

        /// <summary>Sets settings in the loaded settings only (adding missing keys); the returned action puts them back.</summary>
        static Action Settings(params string[] kv)
        {
            Action undo = delegate { };
            for (int i = 0; i < kv.Length; i += 2)
            {
                DataRow row = CNN.DTconfig.Select("configkey='" + kv[i] + "'").FirstOrDefault();
                if (row == null)
                {
                    row = CNN.DTconfig.NewRow();
                    row["configkey"] = kv[i];
                    CNN.DTconfig.Rows.Add(row);
                    DataRow added = row;
                    undo += delegate { CNN.DTconfig.Rows.Remove(added); };
                }
                else
                {
                    DataRow kept = row;
                    object old = row["configvalue"];
                    undo += delegate { kept["configvalue"] = old; };
                }
                row["configvalue"] = kv[i + 1];
            }
            return undo;
        }
    }
}

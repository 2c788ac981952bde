/*
 * Checks the printing paths of the order page, the kitchen monitor and the host form by pointing
 * the printers at temporary files and reading back what was written. A test first calls
 * FilePrinters, then changes settings through DeliveryTests.Setting, keeping each old value, and
 * drives the forms through TestProgram. It restores the settings and only then calls Printed,
 * which undoes the printer table edits and returns each port's bytes as text. Count tallies how
 * often a string appears in that output.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one at a time, which matters because they share the
    /// master form, CNN's tables and the database.
    /// </summary>
    [Collection("Program")]
    public class PrintingTests
    {
        /// <summary>Printer 0 (the receipt and package printer) and two kitchen printers 1 and 2, each on a
        /// port that is a file, as the printer settings screen would set them; ESC/POS mode.</summary>
        internal static string[] FilePrinters()
        {
            Form master = TestProgram.Master;
            string[] ports = new string[3];
            for (int i = 0; i < 3; i++)
            {
                // Each port gets a unique temp file name, so output left over from another run is
                // never read back.
                ports[i] = Path.Combine(Path.GetTempPath(), "g7-printer" + i + "-" + Guid.NewGuid().ToString("N") + ".prn");
                // Row 0 is reused while rows 1 and 2 are added, so printertb must already hold a
                // row. Printed's RejectChanges drops the added rows and reverts row 0's edits, as
                // long as the table had no pending changes beforehand.
                if (i > 0) CNN.printertb.Rows.Add(CNN.printertb.NewRow());
                DataRow p = CNN.printertb.Rows[i];
                p["Pname"] = "Kitchen" + i;
                p["Language"] = 0;
                p["PrinterPort"] = ports[i];
            }
            return ports;
        }

        /// <summary>What each printer got; the printers are put back as they were.</summary>
        internal static string[] Printed(string[] ports)
        {
            CNN.printertb.RejectChanges();
            // Code page 28591 (ISO-8859-1) maps each byte to exactly one character, so ESC/POS
            // control bytes survive and can be matched with Contains. A port that was never
            // written reads as "".
            string[] got = ports.Select(p => File.Exists(p) ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(p)) : "").ToArray();
            // Deleting a file that does not exist does not throw, so ports that got no output are
            // fine here.
            foreach (string p in ports) File.Delete(p);
            return got;
        }

        static int Count(string text, string what)
        {
            // The text shrinks by what.Length for each non-overlapping match. For example,
            // Count("abab", "ab") = (4 - 0) / 2 = 2. An empty 'what' would divide by zero.
            return (text.Length - text.Replace(what, "").Length) / what.Length;
        }

        [Fact]
        public void SendAll_PrintsEachDishAtItsKitchenStationAndThePackageTicket()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "KitchenPrintCount", "PrintListOnSendAll", "DeliveryPackagePrintCount", "IsPrintPackage" };
            // Every key is set to "1", and the previous values are kept in order so the loop after
            // the send can put them back.
            string[] old = keys.Select(k => DeliveryTests.Setting(k, "1")).ToArray();
            // 'insert or ignore' leaves the dish in place if an earlier run already added it.
            DeliveryTests.Lite("insert or ignore into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values ('G7B', 907, 'G7 Soup', 'G7 Soup', 4, 4)");
            // Deleting before inserting means each dish maps to exactly one printer: G7A to 1 and
            // G7B to 2.
            DeliveryTests.Lite("delete from printset where DishID in ('G7A', 'G7B')");
            DeliveryTests.Lite("insert into printset (DishID, printerid) values ('G7A', 1), ('G7B', 2)");
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7B";
            TestProgram.Click(order, "btnQuick");
            TestProgram.Click(order, "bnsendall");
            // Settings are restored before the assertions, so a failing assert does not leave them
            // changed.
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            string[] got = Printed(ports);
            Assert.Contains("G7 Dish", got[1]);
            Assert.DoesNotContain("G7 Soup", got[1]);
            Assert.Contains("G7 Soup", got[2]);
            Assert.DoesNotContain("G7 Dish", got[2]);
            // GS V B is the ESC/POS paper-cut command, so the kitchen ticket was sent in ESC/POS
            // mode.
            Assert.Contains("\x1dVB", got[1]);
            // Printer 0 gets the package ticket, which carries the delivery customer's phone.
            Assert.Contains(phone, got[0]);
        }
    
        [Fact]
        public void SendAll_PrintsEveryKitchenCopyWholeWhenADishAlsoPrintsAlone()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "KitchenPrintCount", "PrintListOnSendAll" };
            // KitchenPrintCount is set to 2 and the other two keys to 1.
            string[] old = keys.Select(k => DeliveryTests.Setting(k, k == "KitchenPrintCount" ? "2" : "1")).ToArray();
            // A dish whose category also prints each dish on a ticket of its own, at the same kitchen as G7A.
            DeliveryTests.Lite("insert or ignore into menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName) values (908, 1, 'G7 Cat2', 'G7 Cat2')");
            // The flag is set with a separate update because 'insert or ignore' leaves an existing
            // row's columns untouched.
            DeliveryTests.Lite("update menucatagory set AlsoPrintAlone=1 where MenuCatagoryID=908");
            DeliveryTests.Lite("insert or ignore into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values ('G7S', 908, 'G7 Solo', 'G7 Solo', 3, 3)");
            DeliveryTests.Lite("delete from printset where DishID in ('G7A', 'G7S')");
            DeliveryTests.Lite("insert into printset (DishID, printerid) values ('G7A', 1), ('G7S', 1)");
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7S";
            TestProgram.Click(order, "btnQuick");
            TestProgram.Click(order, "bnsendall");
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            string[] got = Printed(ports);
            // Each of the two copies lists both dishes and is followed by the solo dish's own ticket.
            Assert.Equal(2, Count(got[1], "G7 Dish"));
            // Two copies, each with one line on the list plus one solo ticket, make 4 appearances
            // of G7 Solo. G7 Dish appears only on the lists, so it counts 2.
            Assert.Equal(4, Count(got[1], "G7 Solo"));
        }

        [Fact]
        public void PrinterSetup_EmptyPrinterListTakesDeleteEditTapAndTyping()
        {
            // System Setting, its print tab, then the printer setup.
            MenuSetupTests.InManage("btRateSet", rate =>
            {
                TestProgram.Find<TabControl>(rate, "tabControl1").SelectedTab = TestProgram.Find<TabPage>(rate, "tabPage4");
                MenuSetupTests.With(() => TestProgram.Click(rate, "button2"), ps =>
                {
                    DataGridView grid = TestProgram.Find<DataGridView>(ps, "dgPrintSetup");
                    // Every printer is deleted from the list, then Delete and Edit are pressed once more, the list is
                    // tapped and a key typed on the screen keyboard.
                    for (int i = 0; i < 20 && grid.Rows.Count > 0; i++) TestProgram.Click(ps, "bndelete");
                    Assert.Equal(0, grid.Rows.Count);
                    // From here on the test passes as long as none of these actions on an empty
                    // list throws.
                    TestProgram.Click(ps, "bndelete");
                    TestProgram.Click(ps, "bnedit");
                    // OnMouseUp is protected, so reflection raises a left-button release at (5, 5)
                    // on the grid as the tap.
                    typeof(Control).GetMethod("OnMouseUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                    TestProgram.Find<TextBox>(ps, "txtTmp").Text = "1";
                    ps.Close();
                });
            });
        }

        [Fact]
        public void OrderRePrint_PrintsTheSentOrderToTheKitchenAgain()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "KitchenPrintCount", "PrintListOnSendAll", "NotNewOrderAfterSendAll", "RePrintNoNeedConfirm" };
            // All five keys are set to "1", and their old values are restored after the reprint.
            string[] old = keys.Select(k => DeliveryTests.Setting(k, "1")).ToArray();
            DeliveryTests.Lite("delete from printset where DishID = 'G7A'");
            DeliveryTests.Lite("insert into printset (DishID, printerid) values ('G7A', 1)");
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
            TestProgram.Click(order, "bnsendall");
            TestProgram.Click(order, "bnReall");
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            // NewOrder clears the page once the settings are back, so later tests start from an
            // empty order.
            order.NewOrder();
            string[] got = Printed(ports);
            // The kitchen file gets the dish once from the send and once from the reprint.
            Assert.Equal(2, Count(got[1], "G7 Dish"));
        }
    
        [Fact]
        public void OrderRePrint_PrintsThePackageSlipAfterItsDriverHasLeft()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "NotNewOrderAfterSendAll", "RePrintNoNeedConfirm", "AutoDeliveryAssign", "IsPrintPackage", "DeliveryPackagePrintCount", "OnlyDineInWaiter" };
            // OnlyDineInWaiter is set to "0" and every other key to "1".
            string[] old = keys.Select(k => DeliveryTests.Setting(k, k == "OnlyDineInWaiter" ? "0" : "1")).ToArray();
            // The delivery order goes to the driver who is signed in.
            string password = "8" + (DateTime.Now.Ticks / 10000 % 10000000).ToString("0000000");
            int driver = DeliveryTests.NewEmployee(1, password);
            // The signed-in waiter is kept so it can be restored after the send made as the
            // driver.
            int signedIn = CNN.WaiterID;
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            CNN.WaiterID = driver;
            TestProgram.Click(order, "bnsendall");
            // This captures only what the send printed on printer 0, before the reprint adds to
            // the same file.
            string sent = File.Exists(ports[0]) ? Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(ports[0])) : "";
            // The driver leaves (an end date), and the staff list is read again.
            DeliveryTests.Rows("update employee set EndDate=now() where staffid=@p0", driver);
            CNN.setWaiterPass(driver, password);
            TestProgram.Click(order, "bnReall");
            // Read after the reprint, so the assertion below shows the order still belongs to the
            // driver who has left.
            string waiter = DeliveryTests.Rows("select o.WaiterID from orders o join customer c on c.customerid=o.customerid where c.phone1=@p0", phone).Rows[0][0].ToString();
            // The delivery is then settled at the counter.
            DeliveryTests.Rows("update orders o join customer c on c.customerid=o.customerid set o.paystatus=1 where c.phone1=@p0", phone);
            CNN.WaiterID = signedIn;
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            order.NewOrder();
            string[] got = Printed(ports);
            Assert.Equal(driver.ToString(), waiter);
            Assert.True(Count(sent, phone) > 0, "the send printed no package slip");
            // The reprint must add exactly as many phone occurrences as the send did. If the send
            // printed it once, the file must hold it twice.
            Assert.Equal(2 * Count(sent, phone), Count(got[0], phone));
        }

        [Fact]
        public void KitchenMonitor_ChimesForANewOrderAndStepsTheDishThroughCookingToFinishAndFinishesTheOrder()
        {
            // As the start-up opens it for DefaultLoadPage 4.
            frmMonitor monitor = new frmMonitor();
            monitor.MdiParent = TestProgram.Master;
            monitor.Show();
            // Pumps messages so the monitor's startup work finishes before the order is sent.
            TestProgram.Pump();
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            TestProgram.Click(order, "bnsendall");
            string orderId = DeliveryTests.Rows("select o.OrderID from orders o join customer c on c.customerid=o.customerid where c.phone1=@p0", phone).Rows[0][0].ToString();
            // Its timer finds the new order, shows it and plays msg.wav on a pool thread. Under Mono a sound that
            // cannot be loaded ends the program there; the test host's legacy exception policy hides that, so the
            // test waits for the sound to be loaded.
            typeof(frmMonitor).GetMethod("timer1_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(monitor, new object[] { null, EventArgs.Empty });
            System.Media.SoundPlayer chime = (System.Media.SoundPlayer)typeof(frmMonitor).GetField("simpleSound", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(monitor);
            // Waits at most 40 × 50 ms, that is 2 seconds, for the sound to finish loading.
            for (int i = 0; i < 40 && !chime.IsLoadCompleted; i++) System.Threading.Thread.Sleep(50);
            Assert.True(chime.IsLoadCompleted, "the new-order sound " + chime.SoundLocation + " was not played");
            TestProgram.Pump();
            // Pages forward until a list named after the order appears, or until the next-page
            // button can no longer be selected.
            while (!TestProgram.All(monitor).OfType<ListBox>().Any(c => c.Name == orderId) && TestProgram.Find<Button>(monitor, "bnNextPage").CanSelect)
                TestProgram.Click(monitor, "bnNextPage");
            ListBox dishes = TestProgram.All(monitor).OfType<ListBox>().First(c => c.Name == orderId);
            // Selects the first item whose text contains "!!@@" (FindIndex gives -1, which clears
            // the selection, if there is none) and then raises Click through the protected
            // OnClick.
            Action tap = () => dishes.SelectedIndex = dishes.Items.Cast<object>().ToList().FindIndex(i => i.ToString().Contains("!!@@"));
            tap += () => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(dishes, new object[] { EventArgs.Empty });
            tap();
            // The first tap sets the dish's CookStatus to 1, and the second tap at 279 sets it to
            // 2.
            Assert.Equal("1", DeliveryTests.Rows("select CookStatus from orderdetails where OrderID=@p0", orderId).Rows[0][0].ToString());
            tap();
            Assert.Equal("2", DeliveryTests.Rows("select CookStatus from orderdetails where OrderID=@p0", orderId).Rows[0][0].ToString());
            // Clicking the order's tile opens an order card. Last takes the most recently opened
            // one.
            TestProgram.Click(monitor, orderId);
            Form card = Application.OpenForms.OfType<frmMonitorOrder>().Last();
            TestProgram.Click(card, "btFinish");
            // Finishing on the card sets the order's own CookStatus to 1.
            Assert.Equal("1", DeliveryTests.Rows("select CookStatus from orders where OrderID=@p0", orderId).Rows[0][0].ToString());
            card.Close();
            monitor.Close();
        }
    
        /// <summary>A sent delivery order split by amount in two on its order page, and the part paid; gives the part.</summary>
        static int SplitOrderWithPaidPart()
        {
            // The send keeps the order on the page, so the extended menu can split it straight
            // afterwards.
            string keep = DeliveryTests.Setting("NotNewOrderAfterSendAll", "1");
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            // A split needs two items.
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7A";
            TestProgram.Click(order, "btnQuick");
            TestProgram.Click(order, "bnsendall");
            // The dialog's answer is given before the clicks that open it: 2 parts, split by
            // amount.
            TestProgram.Answer(d => { TestProgram.Find<TextBox>(d, "txtNum").Text = "2"; TestProgram.Click(d, "btByAmount"); });
            TestProgram.Click(order, "btExtMenu");
            TestProgram.Click(order, "btSplitOrder");
            // The split-by-amount window that stays open afterwards is closed here.
            Application.OpenForms.OfType<frmSplitByAmount>().Last().Close();
            DeliveryTests.Setting("NotNewOrderAfterSendAll", keep);
            order.NewOrder();
            // NewID of this customer's order's split record is the id of the part.
            string part = DeliveryTests.Rows("select s.NewID from splitinfor s join orders o on o.OrderID=s.OrderID join customer c on c.customerid=o.customerid where c.phone1=@p0", phone).Rows[0][0].ToString();
            // The guest pays the part at the counter, which marks it paid.
            DeliveryTests.Rows("update orders set paystatus=1 where OrderID=@p0", part);
            return Convert.ToInt32(part);
        }

        [Fact]
        public void KitchenMonitor_ListsEveryOrderOnSomePageWhenASplitPartIsHidden()
        {
            frmMonitor monitor = null;
            // Reflection flags for reaching frmMonitor's private fields.
            System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            try
            {
                DataRow[] rows;
                int part;
                do
                {
                    // On a retry the earlier monitor is closed before a new split and a new
                    // monitor are made.
                    if (monitor != null) monitor.Close();
                    part = SplitOrderWithPaidPart();
                    // A later order, so the part is not the day's last.
                    frmSetOrder order = DeliveryTests.NewDeliveryOrder();
                    DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
                    TestProgram.Click(order, "bnsendall");
                    monitor = new frmMonitor();
                    monitor.MdiParent = TestProgram.Master;
                    monitor.Show();
                    TestProgram.Pump();
                    // Its 8-second refresh is held, so every page is drawn from the same load.
                    ((Timer)typeof(frmMonitor).GetField("timer1", own).GetValue(monitor)).Enabled = false;
                    // Pending orders (CookStatus=0), sorted by orderid, taken from the same load
                    // the pages are drawn from.
                    rows = ((DataTable)typeof(frmMonitor).GetField("orderTable", own).GetValue(monitor)).Select("CookStatus=0", "orderid");
                    // As the last tile of its page the hidden part would take only its own place: one more split then.
                } while (Array.FindIndex(rows, r => Convert.ToInt32(r["OrderID"]) == part) % (CNN.MonitorCols * 2 - 1) == CNN.MonitorCols * 2 - 2);
                Control tiles = TestProgram.Find<Control>(monitor, "PalOrderList");
                // The first page's tiles, gathered before paging on.
                var shown = new System.Collections.Generic.HashSet<string>(tiles.Controls.OfType<ListBox>().Select(c => c.Name));
                while (TestProgram.Find<Button>(monitor, "bnNextPage").Enabled)
                {
                    TestProgram.Click(monitor, "bnNextPage");
                    shown.UnionWith(tiles.Controls.OfType<ListBox>().Select(c => c.Name));
                }
                // Every part hidden by a split (SplitMode=1), not only the one made here.
                var hidden = DeliveryTests.Rows("select NewID from splitinfor where SplitMode=1").Rows.Cast<DataRow>().Select(r => r[0].ToString());
                Assert.DoesNotContain(part.ToString(), shown);
                // Every pending order that is not a hidden part must appear on some page.
                Assert.Empty(rows.Select(r => r["OrderID"].ToString()).Except(hidden).Except(shown));
            }
            finally
            {
                // The monitor is closed even when an assertion fails, so its timer does not run on
                // into other tests.
                if (monitor != null) monitor.Close();
            }
        }

        [Fact]
        public void PoleDisplay_ShowsEachDishPriceAndTotalOnItsPortInTurn()
        {
            // The port is a pipe that the display (cat) reads as it reads its serial line: every write, in the order it came.
            string port = Path.Combine(Path.GetTempPath(), "g7-pole-" + Guid.NewGuid().ToString("N"));
            System.Diagnostics.Process.Start("mkfifo", port).WaitForExit();
            // Opening the FIFO with <> (read and write) means cat never sees end-of-file when the
            // program closes its end between writes.
            System.Diagnostics.Process display = System.Diagnostics.Process.Start("sh", "-c 'exec cat <> " + port + " > " + port + ".txt'");
            Func<string> shown = () => File.Exists(port + ".txt") ? File.ReadAllText(port + ".txt", Encoding.GetEncoding(28591)) : "";
            // The order page then writes to the pipe in place of the serial port.
            string old = DeliveryTests.Setting("customerdisplayport", port);
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
            for (int i = 0; i < 3; i++)
            {
                TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7A";
                TestProgram.Click(order, "btnQuick");
            }
            // Waits up to 60 × 50 ms, that is 3 seconds, for four totals: one for the first dish
            // and one for each of the three added.
            for (int i = 0; i < 60 && Count(shown(), "Total") < 4; i++) System.Threading.Thread.Sleep(50);
            // Gives any bytes still in the pipe time to reach the file.
            System.Threading.Thread.Sleep(200);
            DeliveryTests.Setting("customerdisplayport", old);
            string got = shown();
            display.Kill();
            File.Delete(port);
            File.Delete(port + ".txt");
            order.NewOrder();
            string expected = "";
            // The expected output is one block per dish with a running total. For example, i = 2
            // gives "Dish Price:$10.00" followed by "Total:$20.00".
            for (int i = 1; i <= 4; i++) expected += "\x1b@\rDish Price:$10.00\x1b@\r\r\nTotal:$" + (10 * i) + ".00";
            Assert.Equal(expected, got);
        }
    
        [Fact]
        public void ScheduledOrder_IsPrintedToTheKitchenByThePrinterWatcherWhenDue()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "KitchenPrintCount", "PrintListOnSendAll", "PrinterStation" };
            string[] old = keys.Select(k => DeliveryTests.Setting(k, "1")).ToArray();
            DeliveryTests.Lite("delete from printset where DishID = 'G7A'");
            DeliveryTests.Lite("insert into printset (DishID, printerid) values ('G7A', 1)");
            // The schedule button is for printer-station hosts; the order page sets it up when it loads.
            CNN.OrderForm.ReLoad = true;
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            TestProgram.Answer(f =>
            {
                // A time one minute in the past makes the scheduled order due at once.
                TestProgram.Find<DateTimePicker>(f, "dtpTime").Value = DateTime.Now.AddMinutes(-1);
                TestProgram.Click(f, "btSchedule");
            });
            TestProgram.Click(order, "BtSchedulePrint");
            string orderId = DeliveryTests.Rows("select o.OrderID from orders o join customer c on c.customerid=o.customerid where c.phone1=@p0", phone).Rows[0][0].ToString();
            // Read before the watcher runs, to show that scheduling alone printed nothing.
            string notYet = File.Exists(ports[1]) ? File.ReadAllText(ports[1]) : "";
            // The host's printer watcher, started for PrinterStation, checks every minute.
            typeof(frmMaster).GetMethod("printerwatcher_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(TestProgram.Master, new object[] { null, EventArgs.Empty });
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            string[] got = Printed(ports);
            Assert.DoesNotContain("G7 Dish", notYet);
            Assert.Contains("G7 Dish", got[1]);
            // The watcher marks the printed order finished.
            Assert.Equal("1", DeliveryTests.Rows("select finished from orders where OrderID=@p0", orderId).Rows[0][0].ToString());
        }

        [Fact]
        public void PrintQueue_GoesOnPastAPageThatFailsToPrint()
        {
            string[] ports = FilePrinters();
            string old = DeliveryTests.Setting("ESCModePrinter", "1");
            // The 8 hex characters make the queued page ids unique to this run.
            string sess = "G7Q" + Guid.NewGuid().ToString("N").Substring(0, 8), line = "G7 queued " + sess;
            System.Reflection.MethodInfo tick = typeof(frmMaster).GetMethod("PrintQuete_Tick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            try
            {
                // A page whose id names no printer, queued before a good page for kitchen printer 1.
                DeliveryTests.Lite("insert into preprintdata (PrintPageID, PrintLine) values (@p0, 'G7 bad page')", sess);
                DataTable page = Common.PrintModule.getTbPrint();
                Common.PrintModule.AddData(ref page, line, "Arial", 10, 0);
                CNN.PrintDateToDBLite(page, sess, 1, DateTime.Now); // where a one-printer host queues its tickets
                // Runs the queue up to 20 times, stopping once printer 1's file exists.
                for (int i = 0; i < 20 && !File.Exists(ports[1]); i++) tick.Invoke(TestProgram.Master, new object[] { null, EventArgs.Empty });
            }
            finally
            {
                DeliveryTests.Setting("ESCModePrinter", old);
                // The suffix match also removes pages whose id ends in sess, not only the bad
                // page.
                DeliveryTests.Lite("delete from preprintdata where PrintPageID like @p0", "%" + sess);
            }
            Assert.Contains(line, Printed(ports)[1]);
        }
    
        [Fact]
        public void SendAll_PrintsOneEplLabelPerItem()
        {
            string port = Path.Combine(Path.GetTempPath(), "g7-label-" + Guid.NewGuid().ToString("N") + ".prn");
            // Label printing is turned on and pointed at a temp file, and both old values are
            // restored after the send.
            string[] old = { DeliveryTests.Setting("IsPrintLabel", "1"), DeliveryTests.Setting("LabelPrinterPort", port) };
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7A";
            TestProgram.Click(order, "btnQuick");
            TestProgram.Click(order, "bnsendall");
            DeliveryTests.Setting("IsPrintLabel", old[0]);
            DeliveryTests.Setting("LabelPrinterPort", old[1]);
            string labels = File.Exists(port) ? File.ReadAllText(port) : "";
            File.Delete(port);
            // The order holds two items of G7 Dish, so two EPL2 labels are expected.
            Assert.Equal(2, Count(labels, "EPL2"));
            Assert.Contains("\"G7 Dish\"", labels);
            // Carriage returns are removed so the check does not depend on how the label text is
            // split into lines.
            Assert.Contains("(2/2)", labels.Replace("\r", ""));
        }
    
        [Fact]
        public void CashPayWithReceipt_PrintsTheReceipt()
        {
            string[] ports = FilePrinters();
            string[] keys = { "ESCModePrinter", "NotNewOrderAfterSendAll" };
            // Both keys are set to "1", so the order stays on the page for payment after the send.
            string[] old = keys.Select(k => DeliveryTests.Setting(k, "1")).ToArray();
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            string phone = DeliveryTests.NewPhone();
            DeliveryTests.DeliveryOrderWithDish(order, phone, "10001");
            TestProgram.Click(order, "bnsendall");
            TestProgram.Click(order, "btnPay");
            TestProgram.Find<RadioButton>(order, "rdCash").Checked = true;
            TestProgram.Find<CheckBox>(order, "chkReceipt").Checked = true;
            TestProgram.Click(order, "bnC20");
            TestProgram.Click(order, "bnconfirm");
            for (int i = 0; i < keys.Length; i++) DeliveryTests.Setting(keys[i], old[i]);
            order.NewOrder();
            string[] got = Printed(ports);
            DataTable inv = DeliveryTests.Rows("select i.amount from invoice i join orders o on o.OrderID=i.OrderID join customer c on c.customerid=o.customerid where c.phone1=@p0", phone);
            // Exactly one invoice row means the cash payment was recorded once.
            Assert.Equal(1, inv.Rows.Count);
            // Printer 0 gets the receipt, where the payment line runs the method and the amount
            // together.
            Assert.Contains("Paid by Cash10.00", got[0]);
        }

        [Fact]
        public void PrintTemplate_PrintsTheTicketAfterADisplayTextWithNoAlignOrLength()
        {
            string template = Path.GetTempFileName(), port = Path.Combine(Path.GetTempPath(), "g7-template-" + Guid.NewGuid().ToString("N") + ".txt");
            // The display element's text has no align or length attribute, and a ticket line
            // follows it.
            File.WriteAllText(template, "<print><display><text>G7 pole</text></display><ticket><line><text length=\"20\">G7 after the display</text></line></ticket></print>");
            NorraRo.printer.BasicTemplateParser parser = new NorraRo.printer.BasicTemplateParser("0");
            parser.template = parser.velocity.GetTemplate(template);
            // Record.Exception catches any throw, so the port is still read and both files deleted
            // before the assertions.
            Exception e = Record.Exception(() => parser.printto("TEXT," + port, "G7", new System.Collections.Generic.List<PrintModule.TicketDataTable>()));
            // The text printer keeps its port open, to itself under Mono: cat reads it.
            string got = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("cat", port) { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
            File.Delete(template);
            File.Delete(port);
            Assert.Null(e);
            // Only the ticket line reaches the text port; the display text is not written there.
            Assert.Equal("G7 after the display\n", got);
            // The same template on the screen printer.
            PrintModule.ScreenPrintImp screen = new PrintModule.ScreenPrintImp();
            // The screen printer reuses the template already loaded, so both printers are tested
            // with the same input.
            screen.template = parser.template;
            Assert.Null(Record.Exception(() => screen.printto("SCREEN", "G7", new System.Collections.Generic.List<PrintModule.TicketDataTable>())));
            Assert.Contains("G7 after the display", PrintModule.ScreenPrinter.Contents.Cast<string>());
        }
    }
}

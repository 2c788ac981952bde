using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// Kiosk ordering, returns and paying existing orders.
    /// </summary>
    [Collection("Program")]
    public class ReturnKioskTests
    {
        const string Dish1 = "G3KD1", Dish2 = "G3KD2";
        const string Phone = "5550193001";
        const int CashierID = 93031;
        const string Cashier = "g3-93031";
        const int ManagerID = 93032;
        const string Manager = "g3-93032";
        static int catID;
        static readonly System.Collections.Generic.List<Exception> faults = new System.Collections.Generic.List<Exception>();

        public ReturnKioskTests()
        {
            Form master = TestProgram.Master;
            faults.Clear();
            if (catID != 0) return;
            Application.ThreadException += (s, e) => faults.Add(e.Exception);
            MakeMenu();
        }

        /// <summary>A category with two dishes, in MariaDB and in the terminal's SQLite menu copy.</summary>
        static void MakeMenu()
        {
            const string cat = "G3 Kiosk Menu";
            if (Sql("select * from menucatagory where EnName = @p0", cat).Rows.Count == 0)
                Sql("insert into menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName, StartTime, EndTime) select ifnull(max(MenuCatagoryID), 0) + 1, 1, @p0, @p0, 0, 24 from menucatagory", cat);
            catID = Convert.ToInt32(Sql("select MenuCatagoryID from menucatagory where EnName = @p0", cat).Rows[0][0]);
            Lite("insert or replace into menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName, StartTime, EndTime) values (@p0, 1, @p1, @p1, 0, 24)", catID, cat);
            foreach (object[] d in new[] { new object[] { Dish1, "G3 Noodle", 10.0 }, new object[] { Dish2, "G3 Tea", 2.5 } })
            {
                Sql("replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2) values (@p0, @p1, '0', @p2, @p2, @p3, @p3)", d[0], catID, d[1], d[2]);
                Lite("insert or replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2) values (@p0, @p1, '0', @p2, @p2, @p3, @p3)", d[0], catID, d[1], d[2]);
                // The kitchen printer (printer 0) makes the dish.
                Sql("delete from printset where DishID = @p0; insert into printset (DishID, printerid) values (@p0, 0)", d[0]);
                Lite("delete from printset where DishID = @p0; insert into printset (DishID, printerid) values (@p0, 0)", d[0]);
            }
            CNN.InitDatabaseLite();
            CNN.LoadMenu();
            Sql("replace into employee (staffid, fname, lname, role, password) values (@p0, 'G3', 'Cashier', 3, @p1)", CashierID, Cashier);
            Sql("replace into employee (staffid, fname, lname, role, password) values (@p0, 'G3', 'Manager', 0, @p1)", ManagerID, Manager);
            CNN.emdatatable.Clear();
        }

        /// <summary>Answers the password prompt (frmLogin) with the password.</summary>
        static Action<Form> Login(string password)
        {
            return f => { TestProgram.Find<TextBox>(f, "txtpw").Text = password; TestProgram.Click(f, "btnEn"); };
        }

        /// <summary>
        /// Sets config keys (key, value, ...) in the terminal's config table; the returned action
        /// puts the old values back.
        /// </summary>
        static Action Config(params string[] kv)
        {
            string[] old = new string[kv.Length];
            for (int i = 0; i < kv.Length; i += 2)
            {
                old[i] = kv[i];
                old[i + 1] = CNN.config(kv[i]);
                Lite(new MyDBConfig(), "insert or ignore into config (configkey, configvalue) values (@p0, '')", kv[i]);
                CNN.SaveConfig(kv[i], kv[i + 1]);
            }
            CNN.DTconfig.Clear();
            return delegate
            {
                for (int i = 0; i < old.Length; i += 2) CNN.SaveConfig(old[i], old[i + 1]);
                CNN.DTconfig.Clear();
            };
        }

        /// <summary>
        /// The kitchen printer (printer 0) prints raw ESC/POS to a file, whose text is read back.
        /// </summary>
        static Action KitchenPrinterFile(string path)
        {
            System.IO.File.Delete(path);
            object port = CNN.printertb.Rows[0]["PrinterPort"];
            CNN.printertb.Rows[0]["PrinterPort"] = path;
            CNN.savePrinterSetting();
            Action restore = Config("ESCModePrinter", "1", "KitchenPrintCount", "1", "PrintListOnSendAll", "1");
            return delegate
            {
                restore();
                CNN.printertb.Rows[0]["PrinterPort"] = port;
                CNN.savePrinterSetting();
            };
        }

        static string Printed(string path)
        {
            return System.IO.File.Exists(path) ? System.IO.File.ReadAllText(path, System.Text.Encoding.GetEncoding(28591)) : "";
        }

        [Fact]
        public void KioskCustomerOrdersDishesAndSendsThem()
        {
            bool asked = false;
            KioskOrder(5, new frmCustOrder(), delegate (Form f, string dish)
            {
                if (!asked)
                {
                    // The guest gives a phone and name at the first dish.
                    asked = true;
                    TestProgram.Answer(d => { TestProgram.Find<TextBox>(d, "txtPhone").Text = Phone; TestProgram.Find<TextBox>(d, "txtName").Text = "G3 Guest"; TestProgram.Click(d, "bnConfirm"); });
                }
                ClickDish(f, dish);
            });
        }

        /// <summary>
        /// At the kiosk's first dish the guest types Bob's number a digit at a time: at seven
        /// digits the customer form shows the newest partial match (Alice), at ten it shows Bob,
        /// and Confirm keeps Bob's name.
        /// </summary>
        [Fact]
        public void KioskCustomerFormTakesTheNameOfTheFullNumber()
        {
            const string bob = "8640274890", alice = "8640274111";
            Sql("delete from customer where phone1 in (@p0, @p1)", bob, alice);
            Sql("insert into customer (type, name, phone1) values ('Home', 'G3 Bob', @p0)", bob);
            Sql("insert into customer (type, name, phone1) values ('Home', 'G3 Alice', @p0)", alice);
            string atSeven = null;
            CNN.DefaultLoadPage = 5;
            CNN.OrderType = 2;
            Form kiosk = new frmCustOrder();
            try
            {
                kiosk.MdiParent = TestProgram.Master;
                kiosk.Show();
                TestProgram.Pump();
                TestProgram.Answer(d =>
                {
                    TextBox phone = TestProgram.Find<TextBox>(d, "txtPhone");
                    foreach (char c in bob)
                    {
                        phone.Text += c;
                        if (phone.Text.Length == 7) atSeven = TestProgram.Find<TextBox>(d, "txtName").Text;
                    }
                    TestProgram.Click(d, "bnConfirm");
                });
                ClickDish(kiosk, Dish1);
                Assert.Equal("G3 Alice", atSeven);
                Assert.StartsWith("G3 Bob", TestProgram.Find<Label>(kiosk, "lbinfo").Text);
                Assert.Equal(new object[] { "G3 Bob" }, Sql("select name from customer where phone1 = @p0", bob).Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Empty(faults);
            }
            finally
            {
                kiosk.Dispose();
                CNN.DefaultLoadPage = 3;
            }
        }

        [Fact]
        public void QuickKioskCustomerOrdersDishesAndSendsThem()
        {
            // The quick kiosk takes the dishes by code on its keypad.
            KioskOrder(6, new frmCustQuickOrder(), KeyIn);
        }

        /// <summary>
        /// A dine-in quick kiosk that needs a waiter for a new dine-in order: after a noodle is
        /// sent, the waiter login for the next order is cancelled; the tea ordered next is a new
        /// order, and the sent order keeps its noodle.
        /// </summary>
        [Fact]
        public void QuickKioskCancelledWaiterLoginKeepsTheSentOrder()
        {
            Action restore = KitchenPrinterFile(System.IO.Path.GetFullPath("g3-kitchen.prn"))
                + Config("WaiterManagerOnwerOrderForDineInNewEditPay", "1", "StayOnOrderPageAfterSendAll", "1");
            int type = CNN.OrderType;
            CNN.DefaultLoadPage = 6;
            CNN.OrderType = 1;
            Form kiosk = new frmCustQuickOrder();
            try
            {
                kiosk.MdiParent = TestProgram.Master;
                kiosk.Show();
                TestProgram.Pump();
                int[] before = OrdersWith(Dish1);
                KeyIn(kiosk, Dish1);
                TestProgram.Answer(f => f.Close(), f => f.Close());
                TestProgram.Click(kiosk, "bnsendall");
                int sent = OrdersWith(Dish1).Except(before).Max();
                KeyIn(kiosk, Dish2);
                TestProgram.Click(kiosk, "bnsendall");
                Assert.Equal(new object[] { Dish1 }, Sql("select DishID from orderdetails where OrderID = @p0", sent).Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.NotEmpty(Sql("select OrderID from orderdetails where DishID = @p0 and OrderID > @p1", Dish2, sent).Rows);
                Assert.Empty(faults);
            }
            finally
            {
                kiosk.Dispose();
                CNN.DefaultLoadPage = 3;
                CNN.OrderType = type;
                restore();
            }
        }

        /// <summary>
        /// A dish taken off the menu while it is on a quick kiosk order is dropped from the list
        /// when the list is drawn again, and the line after it is still shown.
        /// </summary>
        [Fact]
        public void QuickKioskDropsADishTakenOffTheMenuAndShowsTheNextLine()
        {
            const string gone = "G3KGONE";
            Sql("replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2) values (@p0, @p1, '0', 'G3 Gone', 'G3 Gone', 1, 1)", gone, catID);
            Lite("insert or replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2) values (@p0, @p1, '0', 'G3 Gone', 'G3 Gone', 1, 1)", gone, catID);
            CNN.LoadMenu();
            CNN.DefaultLoadPage = 6;
            CNN.OrderType = 2;
            Form kiosk = new frmCustQuickOrder();
            try
            {
                kiosk.MdiParent = TestProgram.Master;
                kiosk.Show();
                TestProgram.Pump();
                KeyIn(kiosk, Dish1);
                KeyIn(kiosk, gone);
                KeyIn(kiosk, Dish2);
                Sql("delete from submenu where SubmenuID = @p0", gone);
                Lite("delete from submenu where SubmenuID = @p0", gone);
                CNN.LoadMenu();
                KeyIn(kiosk, Dish1);
                string[] shown = TestProgram.All(TestProgram.Find<Panel>(kiosk, "Pnlist")).OfType<Button>().Select(b => b.Text).ToArray();
                Assert.Contains(shown, t => t.Contains("G3 Tea"));
                Assert.DoesNotContain(shown, t => t.Contains("G3 Gone"));
                Assert.Empty(faults);
            }
            finally
            {
                kiosk.Dispose();
                CNN.DefaultLoadPage = 3;
            }
        }

        /// <summary>
        /// A kiosk terminal starts on its customer order screen (DefaultLoadPage 5 or 6) as
        /// frmMaster_Load opens it; the guest orders two noodles and a tea and sends them: a wait
        /// order, sent, on the kitchen ticket.
        /// </summary>
        static void KioskOrder(int page, Form kiosk, Action<Form, string> addDish)
        {
            string ticket = System.IO.Path.GetFullPath("g3-kitchen.prn");
            Action restore = KitchenPrinterFile(ticket);
            try
            {
                int order = Kiosk(page, kiosk, addDish);
                DataRow o = Sql("select OrderType, Subtotal, finished from orders where OrderID = @p0", order).Rows[0];
                Assert.Equal(2, Convert.ToInt32(o["OrderType"]));
                Assert.Equal(22.5, Convert.ToDouble(o["Subtotal"]), 2);
                Assert.Equal(1, Convert.ToInt32(o["finished"]));
                Assert.Contains("G3 Noodle", Printed(ticket));
                Assert.Contains("G3 Tea", Printed(ticket));
                Assert.Empty(faults);
            }
            finally
            {
                restore();
            }
        }

        /// <summary>Two noodles and a tea ordered and sent at a kiosk; gives the new OrderID.</summary>
        static int Kiosk(int page, Form kiosk, Action<Form, string> addDish)
        {
            CNN.DefaultLoadPage = page;
            CNN.OrderType = 2;
            try
            {
                kiosk.MdiParent = TestProgram.Master;
                kiosk.Show();
                TestProgram.Pump();
                int[] before = OrdersWith(Dish1);
                addDish(kiosk, Dish1);
                addDish(kiosk, Dish2);
                addDish(kiosk, Dish1);
                TestProgram.Click(kiosk, "bnsendall");
                return OrdersWith(Dish1).Except(before).Max();
            }
            finally
            {
                kiosk.Dispose();
                CNN.DefaultLoadPage = 3;
            }
        }

        /// <summary>An unpaid wait order of 22.50, sent from the quick kiosk; gives its OrderID.</summary>
        static int UnpaidOrder()
        {
            Action restore = KitchenPrinterFile(System.IO.Path.GetFullPath("g3-kitchen.prn"));
            try { return Kiosk(6, new frmCustQuickOrder(), KeyIn); }
            finally { restore(); }
        }

        static void KeyIn(Form kiosk, string dish)
        {
            TestProgram.Find<TextBox>(kiosk, "Txtdishcode").Text = dish;
            TestProgram.Click(kiosk, "btnQuick");
        }

        /// <summary>The open-order list, or the home screen's pay list (frmPayOrder), in pay mode.</summary>
        [Theory]
        [InlineData("btManageOrder", "frmOpenOrder")]
        [InlineData("btnPay", "frmPayOrder")]
        public void PayAnOrderChosenFromTheOrderList(string homeButton, string listScreen)
        {
            int order = UnpaidOrder();
            PayByCash(order, homeButton, listScreen);
            Assert.Equal(22.5, Convert.ToDouble(Sql("select sum(amount) from invoice where paymenttype = 5 and OrderID = @p0", order).Rows[0][0]), 2);
            Assert.Equal(1, Convert.ToInt32(Sql("select paystatus from orders where OrderID = @p0", order).Rows[0][0]));
            Assert.Empty(faults);
        }

        /// <summary>The order picked from a list screen in pay mode and paid 30 in cash on the order page.</summary>
        static void PayByCash(int order, string homeButton, string listScreen)
        {
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, homeButton);
            Form list = Opened(listScreen);
            TestProgram.Find<RadioButton>(list, "rdPayOrder").Checked = true;
            PickOrder(list, order);
            PayCashOnOrderPage();
        }

        /// <summary>The order page in pay mode: 30 tendered in cash and confirmed, then back home.</summary>
        static void PayCashOnOrderPage()
        {
            frmSetOrder page = CNN.OrderForm;
            TestProgram.Pump();
            TestProgram.Click(page, "btnPay");
            TestProgram.Find<RadioButton>(page, "rdCash").Checked = true;
            TestProgram.Find<TextBox>(page, "txtinput").Text = "30";
            TestProgram.Answer(f => f.Close());
            TestProgram.Click(page, "bnconfirm");
            BackHome(page);
        }

        [Fact]
        public void ReturnItemsRefundsThemInCash()
        {
            string receipt = System.IO.Path.GetFullPath("g3-kitchen.prn");
            Action restore = KitchenPrinterFile(receipt) + Config("EnableReturnOrder", "1");
            try
            {
                int[] before = OrdersWith(Dish1);
                CNN.HomeForm.Show();
                TestProgram.Click(CNN.HomeForm, "btManageOrder");
                Form list = Opened("frmOpenOrder");
                TestProgram.Answer(Login(Manager));
                TestProgram.Click(list, "btReturnOrder");
                Form returns = Opened("frmReturnOrder");
                ClickDish(returns, Dish1);
                ClickDish(returns, Dish2);
                TestProgram.Click(returns, "bnReturnOrder");
                int order = OrdersWith(Dish1).Except(before).Max();
                DataRow o = Sql("select Subtotal, paystatus from orders where OrderID = @p0", order).Rows[0];
                Assert.Equal(-12.5, Convert.ToDouble(o["Subtotal"]), 2);
                Assert.Equal(1, Convert.ToInt32(o["paystatus"]));
                Assert.Equal(-12.5, Convert.ToDouble(Sql("select sum(amount) from invoice where paymenttype = 5 and OpTag = 1 and OrderID = @p0", order).Rows[0][0]), 2);
                Assert.Contains("G3 Noodle", Printed(receipt));
                Assert.Contains("G3 Tea", Printed(receipt));
                TestProgram.Answer(Login(Manager));
                TestProgram.Click(returns, "btExit");
                Assert.Same(CNN.HomeForm, TestProgram.Master.ActiveMdiChild);
                returns.Dispose();
                list.Dispose();
                Assert.Empty(faults);
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void ReturnOfADishWhoseSideDishListsItBackAddsEachOnce()
        {
            // G3KA1 and G3KA2 each name the other as an automatic side dish.
            foreach (string[] d in new[] { new[] { "G3KA1", "G3KA2" }, new[] { "G3KA2", "G3KA1" } })
            {
                Sql("replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2, AutoDish) values (@p0, @p1, '0', @p0, @p0, 1, 1, @p2)", d[0], catID, d[1]);
                Lite("insert or replace into submenu (SubmenuID, MenuCatagoryID, parentid, EnDishName, CnDishName, Price1, Price2, AutoDish) values (@p0, @p1, '0', @p0, @p0, 1, 1, @p2)", d[0], catID, d[1]);
            }
            CNN.InitDatabaseLite();
            CNN.LoadMenu();
            Action restore = Config("EnableReturnOrder", "1");
            try
            {
                CNN.HomeForm.Show();
                TestProgram.Click(CNN.HomeForm, "btManageOrder");
                Form list = Opened("frmOpenOrder");
                TestProgram.Answer(Login(Manager));
                TestProgram.Click(list, "btReturnOrder");
                Form returns = Opened("frmReturnOrder");
                ClickDish(returns, "G3KA1");
                DataTable lines = (DataTable)typeof(frmReturnOrder).GetField("OrderDetailDataTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(returns);
                Assert.Equal(new[] { "G3KA1", "G3KA2" }, lines.Rows.Cast<DataRow>().Select(r => r["DishID"].ToString()));
                returns.Dispose();
                list.Dispose();
                Assert.Empty(faults);
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void PayAnOrderByScanningItsReceiptBarcode()
        {
            Action restore = Config("IsBarCode", "1");
            try
            {
                int order = UnpaidOrder();
                int todays = Convert.ToInt32(Sql("select TodaysID from orders where OrderID = @p0", order).Rows[0][0]);
                CNN.HomeForm.Show();
                // The scanner types the six digits of the receipt's barcode into the frame's hidden box.
                TextBox scan = TestProgram.Find<TextBox>(TestProgram.Master, "txtBarcodeScan");
                foreach (char c in todays.ToString("000000")) scan.Text += c;
                TestProgram.Pump();
                Assert.True(CNN.OrderForm.isPayOrder);
                Assert.Equal(order, CNN.OrderForm.OrderID);
                PayCashOnOrderPage();
                Assert.Equal(22.5, Convert.ToDouble(Sql("select sum(amount) from invoice where paymenttype = 5 and OrderID = @p0", order).Rows[0][0]), 2);
                Assert.Equal(1, Convert.ToInt32(Sql("select paystatus from orders where OrderID = @p0", order).Rows[0][0]));
                Assert.Empty(faults);
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void ChangeThePaymentTypeOfAPaidOrder()
        {
            int order = UnpaidOrder();
            PayByCash(order, "btManageOrder", "frmOpenOrder");
            TestProgram.Click(CNN.HomeForm, "btnPay");
            Form list = Opened("frmPayOrder");
            TestProgram.Find<RadioButton>(list, "rdChangePayType").Checked = true;
            string shown = null;
            TestProgram.Answer(Login(Cashier), f =>
            {
                TestProgram.Find<RadioButton>(f, "rdvisa").Checked = true;
                TestProgram.Click(f, "btConfirm");
                shown = TestProgram.Find<Label>(f, "label2").Text;
                TestProgram.Click(f, "btClose");
            });
            PickOrder(list, order);
            Assert.Equal(1, Convert.ToInt32(Sql("select paymenttype from invoice where OrderID = @p0", order).Rows[0][0]));
            Assert.Contains("Visa", shown, StringComparison.OrdinalIgnoreCase);
            TestProgram.Click(list, "btExit");
            Assert.Empty(faults);
        }

        /// <summary>The pay list's change pay type, its staff login cancelled: the order is not left locked.</summary>
        [Fact]
        public void ChangePayTypeWithTheLoginCancelledLeavesTheOrderUnlocked()
        {
            int order = UnpaidOrder();
            Sql("update orders set paystatus = 1 where OrderID = @p0", order);
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btnPay");
            Form list = Opened("frmPayOrder");
            TestProgram.Find<RadioButton>(list, "rdChangePayType").Checked = true;
            TestProgram.Answer(f => f.Close());
            PickOrder(list, order);
            Assert.Equal(0, Convert.ToInt32(Sql("select locked from orders where OrderID = @p0", order).Rows[0][0]));
            TestProgram.Click(list, "btExit");
            Assert.Empty(faults);
        }

        /// <summary>
        /// The pay list's split order, on an order with split marks that another station holds: it
        /// is refused as locked, and its dishes stay on it.
        /// </summary>
        [Fact]
        public void SplitOfAnOrderLockedElsewhereKeepsItsDishes()
        {
            int order = UnpaidOrder();
            Sql("update orderdetails set SplitID = 1 where OrderID = @p0", order);
            // This station lets the order go, and another one takes it.
            GlobalFunctions.UnLockOrder(order);
            Sql("update orders set locked = 1 where OrderID = @p0", order);
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btnPay");
            Form list = Opened("frmPayOrder");
            TestProgram.Find<RadioButton>(list, "rdSplitOrder").Checked = true;
            TestProgram.Answer(f => f.Close());
            PickOrder(list, order);
            Assert.Equal(3, Sql("select * from orderdetails where OrderID = @p0", order).Rows.Count);
            Assert.Empty(Sql("select * from splitinfor where OrderID = @p0", order).Rows);
            TestProgram.Click(list, "btExit");
            Assert.Empty(faults);
        }

        /// <summary>
        /// Leaves the order page with its Exit, and the order list it may return to with its own,
        /// which may come back to the emptied order page, until the home screen is in front.
        /// </summary>
        static void BackHome(frmSetOrder page)
        {
            for (int i = 0; i < 3 && TestProgram.Master.ActiveMdiChild != CNN.HomeForm; i++)
            {
                Form f = TestProgram.Master.ActiveMdiChild;
                TestProgram.Click(f, "btExit");
            }
            Assert.Same(CNN.HomeForm, TestProgram.Master.ActiveMdiChild);
            // Under Mono an MDI child left open behind the others is not told it is active again
            // when Activate brings it back (the order page loads its order on Activated): the page
            // is closed, and the screens that open it build it anew, as they do when it is gone.
            page.Dispose();
        }

        static Form Opened(string name)
        {
            TestProgram.Pump();
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Name == name && f.Visible);
            Assert.True(form != null, name + " is not open. " + string.Join("\n", faults));
            return form;
        }

        /// <summary>Waits for the order list, pages through it to the order's button and clicks it.</summary>
        internal static void PickOrder(Form list, int order)
        {
            Control panel = TestProgram.Find<Control>(list, "PalOrder");
            // Before 6:00 the list first draws its default order type for the business day's date,
            // and shows every order once its background load completes.
            var load = (System.ComponentModel.BackgroundWorker)typeof(frmGetorder).GetField("backgroundWorker1", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(list);
            for (int i = 0; i < 200 && load.IsBusy; i++) { System.Threading.Thread.Sleep(50); TestProgram.Pump(); }
            for (int i = 0; i < 100 && panel.Controls.Count == 0; i++) { System.Threading.Thread.Sleep(50); TestProgram.Pump(); }
            while (true)
            {
                Button b = panel.Controls.OfType<Button>().FirstOrDefault(c => c.Name == order.ToString());
                if (b != null) { b.PerformClick(); TestProgram.Pump(); return; }
                Assert.True(TestProgram.Find<Button>(list, "bnNextPage").Visible, "order " + order + " is not listed");
                TestProgram.Click(list, "bnNextPage");
            }
        }

        static void ClickDish(Control form, string dish)
        {
            // The dish buttons carry the dish in their Tag, on the legacy order screen in their Name.
            Func<Button, bool> isDish = c => (dish.Equals(c.Tag) || c.Name == dish) && c.Visible;
            Button b = TestProgram.All(form).OfType<Button>().FirstOrDefault(isDish);
            if (b == null)
            {
                RadioButton cat = TestProgram.All(form).OfType<RadioButton>().First(c => c.Text.Contains("G3 Kiosk Menu") && c.Visible);
                cat.Checked = true;
                TestProgram.Pump();
                b = TestProgram.All(form).OfType<Button>().First(isDish);
            }
            b.PerformClick();
            TestProgram.Pump();
        }

        static int[] OrdersWith(string dish)
        {
            return Sql("select distinct OrderID from orderdetails where DishID = @p0", dish).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
        }

        static DataTable Sql(string sql, params object[] args)
        {
            MyDBC db = new MyDBC();
            DataTable dt = new DataTable();
            using (MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                new MySqlDataAdapter(cmd).Fill(dt);
            }
            db.Mysqlconn.Close();
            return dt;
        }

        static void Lite(string sql, params object[] args)
        {
            Lite(new MyDBLite(), sql, args);
        }

        static void Lite(LanriRo.DbClass db, string sql, params object[] args)
        {
            using (SQLiteCommand cmd = new SQLiteCommand(sql, db.Sqliteconn))
            {
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
                cmd.ExecuteNonQuery();
            }
            db.Sqliteconn.Close();
        }
    }
}

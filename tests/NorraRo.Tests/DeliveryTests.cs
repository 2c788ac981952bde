/*
 * Drives the running point-of-sale forms through delivery work and checks what reaches the MySQL
 * database, the local SQLite menu copy and CNN's in-memory tables. The helpers at the top build
 * state for the tests. Rows and Lite run statements whose arguments bind by position as @p0, @p1
 * and so on. Setting swaps a value in CNN.DTconfig and returns the old one for restoring.
 * MenuDish, EnterCustomer and DeliveryOrderWithDish chain into a delivery order holding dish G7A.
 * Phones, staff IDs and zips come from the clock so reruns meet no earlier rows, and tests that
 * change a setting restore it before asserting or in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Data.SQLite;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another rather than in parallel. These
    /// tests share the master form, CNN's static state and both databases, so they must not
    /// overlap.
    /// </summary>
    [Collection("Program")]
    public class DeliveryTests
    {
        internal static DataTable Rows(string sql, params object[] args)
        {
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            db.Mysqlconn.Close();
            return dt;
        }

        /// <summary>A statement on the menu copy (Jalnotote.db) of this folder.</summary>
        internal static void Lite(string sql, params object[] args)
        {
            MyDBLite db = new MyDBLite();
            SQLiteCommand cmd = new SQLiteCommand(sql, db.Sqliteconn);
            // Arguments bind by position as in Rows. ExecuteNonQuery's count of changed rows is
            // dropped, so an "insert or ignore" that meets an existing key passes without notice.
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            cmd.ExecuteNonQuery();
            db.Sqliteconn.Close();
        }

        /// <summary>Sets a setting in memory, as the settings screens do; returns the old value.</summary>
        internal static string Setting(string key, string value)
        {
            // The master form is fetched first so that the program, whose settings CNN holds, is
            // running before its config table is read or changed.
            Form master = TestProgram.Master;
            string old = CNN.config(key);
            // Only the in-memory table changes; nothing is written to the database. A key with no
            // row gets a new one, and the value CNN.config gave before is returned so the caller
            // can set it back.
            DataRow[] r = CNN.DTconfig.Select("configkey='" + key + "'");
            if (r.Length > 0) r[0]["configvalue"] = value;
            else
            {
                DataRow n = CNN.DTconfig.NewRow();
                n["configkey"] = key;
                n["configvalue"] = value;
                CNN.DTconfig.Rows.Add(n);
            }
            return old;
        }

        /// <summary>One dish in the menu and in the server's copy of it: code G7A, 10.00.</summary>
        internal static void MenuDish()
        {
            // The ignore forms of insert keep the first rows when this runs again in the same
            // databases instead of failing on duplicate keys. LoadMenu is called only after the
            // SQLite and server rows both exist.
            Lite("insert or ignore into menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName) values (907, 1, 'G7 Cat', 'G7 Cat')");
            Lite("insert or ignore into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values ('G7A', 907, 'G7 Dish', 'G7 Dish', 10, 10)");
            Rows("insert ignore into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values ('G7A', 907, 'G7 Dish', 'G7 Dish', 10, 10)");
            CNN.LoadMenu();
        }

        /// <summary>The dish in the menu, then the order page of a new delivery order
        /// for the customer of that phone, with the dish keyed in by its code.</summary>
        internal static void DeliveryOrderWithDish(frmSetOrder order, string phone, string zip)
        {
            MenuDish();
            EnterCustomer(order, phone, zip);
            // btQinput brings up code entry, and btnQuick adds the typed code G7A as an order line
            // at the 10.00 price MenuDish gave it.
            TestProgram.Click(order, "btQinput");
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7A";
            TestProgram.Click(order, "btnQuick");
        }

        /// <summary>The customer screen of the order page: a new customer, saved.</summary>
        internal static void EnterCustomer(frmSetOrder order, string phone, string zip)
        {
            // The dialog's steps are handed to Answer before the click that opens it, because that
            // click does not return until the dialog closes.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtPhone").Text = phone;
                TestProgram.Find<TextBox>(f, "txtName").Text = "Ann Lee";
                TestProgram.Find<TextBox>(f, "txtStreet").Text = "12 Elm St";
                TestProgram.Find<TextBox>(f, "txtCity").Text = "Springfield";
                TestProgram.Find<TextBox>(f, "txtZip").Text = zip;
                TestProgram.Click(f, "btnSave");
            });
            TestProgram.Click(order, "bnCustomer");
        }

        /// <summary>A new employee of the role (staffid unique to the run); the password is set as
        /// the employee screen sets it, which reloads the staff list.</summary>
        internal static int NewEmployee(int role, string password)
        {
            // Ticks / 10000 counts milliseconds, and % 100000000 keeps 0 to 99,999,999, so the id
            // lies between 700,000,000 and 799,999,999, inside int. For example, a count ending
            // 12345678 gives 712345678. Values repeat only after about 27.8 hours.
            int id = 700000000 + (int)(DateTime.Now.Ticks / 10000 % 100000000);
            Rows("insert into employee (staffid, fname, lname, role) values (@p0, 'Test', @p1, @p2)", id, "E" + id, role);
            CNN.setWaiterPass(id, password);
            return id;
        }

        internal static string NewPhone()
        {
            // Gives ten digits: 555 followed by the millisecond count mod 10,000,000, padded to
            // seven. For example, a count ending 0042137 gives 5550042137. Two calls in the same
            // millisecond return the same number.
            return "555" + (DateTime.Now.Ticks / 10000 % 10000000).ToString("0000000");
        }

        static void Key(Control c, Keys k)
        {
            // Calls the protected Control.OnKeyUp through reflection. This raises the control's
            // KeyUp handlers as a real key release would, without focus or a window message.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(k) });
        }

        static void Tap(Control c)
        {
            // Raises Click handlers the same way, then pumps so work the handlers queued runs
            // before the caller continues.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            TestProgram.Pump();
        }

        /// <summary>Home, then the Delivery order-type button: the order page of a new delivery order.</summary>
        internal static frmSetOrder NewDeliveryOrder()
        {
            Form master = TestProgram.Master;
            // The home form is shown and pumped so it is up before btodtype0 is clicked. That
            // click leaves the new order page in CNN.OrderForm.
            CNN.HomeForm.Show();
            TestProgram.Pump();
            TestProgram.Click(CNN.HomeForm, "btodtype0");
            return CNN.OrderForm;
        }

        [Fact]
        public void CallerIdLine_WritesPhoneinfoAndPopsUpTheCaller()
        {
            Form master = TestProgram.Master;
            // A local 7-digit call; the shop's phone (555-555-0100 in the sample details) gives its area code.
            string phone = NewPhone();
            TextBox test = TestProgram.Find<TextBox>(master, "txtTest");
            // Only the seven digits after 555 are typed, for example 0042137 for 5550042137. The
            // stored row, the caller list and the popup must all show the full ten digits.
            test.Text = phone.Substring(3);
            Key(test, Keys.Return);
            TestProgram.Pump();
            DataTable dt = Rows("select Line from phoneinfo where phoneno=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("1", dt.Rows[0][0].ToString());
            Assert.Equal(phone, CNN.callerList.item(CNN.callerList.Count - 1).PhoneNumber);
            // The newest call popup is the one this call raised. It is closed so it does not stay
            // open into later tests.
            frmCallMess pop = Application.OpenForms.OfType<frmCallMess>().Last();
            Assert.Equal(phone, TestProgram.Find<Label>(pop, "lbNumber").Text);
            TestProgram.Click(pop, "btClose");
        }
    
        [Fact]
        public void PhoneOrder_EntersANewCustomerThenFindsHimByPhone_RepeatingHisOrderOnlyWhenAsked()
        {
            frmSetOrder order = NewDeliveryOrder();
            string phone = NewPhone();
            DeliveryOrderWithDish(order, phone, "10001");
            DataTable dt = Rows("select Name, street, zip from customer where phone1=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("12 Elm St", dt.Rows[0]["street"]);
            Assert.Contains("Ann Lee", TestProgram.Find<Label>(order, "lbinfo").Text);
            // Sending the order stores the customer with an order, which the repeat below can
            // copy.
            TestProgram.Click(order, "bnsendall");

            // He calls again: Save takes him for the new order; Same Order also repeats the order on show.
            foreach (string button in new[] { "btnSave", "btSameOrder" })
            {
                order = NewDeliveryOrder();
                string street = null;
                TestProgram.Answer(f =>
                {
                    TestProgram.Click(f, "btnC");
                    TestProgram.Find<TextBox>(f, "txtPhone").Text = phone;
                    // The street is read after the phone is typed, so it shows what the lookup by
                    // phone filled in, not anything typed.
                    street = TestProgram.Find<TextBox>(f, "txtStreet").Text;
                    TestProgram.Click(f, button);
                });
                TestProgram.Click(order, "bnCustomer");
                Assert.Equal("12 Elm St", street);
                Assert.Contains("Ann Lee", TestProgram.Find<Label>(order, "lbinfo").Text);
                // OrderDetailDataTable is private and is read by reflection. After Save the new
                // order must have no lines; after Same Order it must have exactly G7A, trimmed
                // before comparing.
                DataTable lines = (DataTable)typeof(frmSetOrder).GetField("OrderDetailDataTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(order);
                Assert.Equal(button == "btSameOrder" ? new[] { "G7A" } : new string[0], lines.Rows.Cast<DataRow>().Select(r => r["DishID"].ToString().Trim()));
            }
            order.NewOrder();
        }
    
        [Fact]
        public void CustInfo_FindsTheCustomerByPhoneAndSavesTheEditedName()
        {
            Form master = TestProgram.Master;
            string phone = NewPhone();
            // The customer is inserted directly, so the dialog has a stored row to find by phone.
            Rows("insert into customer (type, name, phone1) values ('Home', 'Old Name', @p0)", phone);
            string found = null;
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtPhone").Text = phone;
                found = TestProgram.Find<TextBox>(f, "txtName").Text;
                TestProgram.Find<TextBox>(f, "txtName").Text = "New Name";
                TestProgram.Click(f, "bnConfirm");
            });
            // As the self-order screens open it for the first dish of an order.
            frmCustInfo fci = new frmCustInfo();
            // ShowDialog blocks until the Answer steps click bnConfirm. The name read before
            // editing must be the stored one. A single row whose id equals fci.CustomerID shows
            // the edit changed that row and added none.
            fci.ShowDialog();
            Assert.Equal("Old Name", found);
            DataTable dt = Rows("select customerid, name from customer where phone1=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("New Name", dt.Rows[0]["name"]);
            Assert.Equal(Convert.ToInt32(dt.Rows[0]["customerid"]), fci.CustomerID);
            fci.Dispose();
        }

        [Fact]
        public void CustInfo_WithSeparatePhone_LoadsTheEntryPickedFromAPartialNumberList()
        {
            Form master = TestProgram.Master;
            string phone = NewPhone();
            Rows("insert into customer (type, name, phone1) values ('Home', 'G7 Home', @p0)", phone);
            Rows("insert into customer (type, name, phone1) values ('Office', 'G7 Office', @p0)", phone);
            // Two entries share the phone and differ only in type. Separate-phone mode is switched
            // on for the dialog and restored before the asserts.
            string separate = Setting("CustInfoSeparatePhone", "1");
            string name = null;
            TestProgram.Answer(f =>
            {
                // The last seven digits list "phone Office", "phone Home"; the Home entry is picked.
                TestProgram.Find<TextBox>(f, "txtPhone").Text = phone.Substring(3);
                ListBox list = TestProgram.Find<ListBox>(f, "lbCustomerAddress");
                list.SelectedIndex = 1;
                // A left mouse-up at (5, 30) is raised by reflection while index 1 is selected,
                // and the handler loads that entry into the text boxes.
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 30, 0) });
                name = TestProgram.Find<TextBox>(f, "txtName").Text;
                TestProgram.Click(f, "btClose");
            });
            frmCustInfo fci = new frmCustInfo();
            fci.ShowDialog();
            Setting("CustInfoSeparatePhone", separate);
            Assert.Equal("G7 Home", name);
            // The dialog's CustomerID must be the Home row's id, not the Office one's.
            Assert.Equal(Convert.ToInt32(Rows("select customerid from customer where phone1=@p0 and type='Home'", phone).Rows[0][0]), fci.CustomerID);
            fci.Dispose();
        }

        [Fact]
        public void LastVisit_ShowsTheCustomersLatestOrder()
        {
            Form master = TestProgram.Master;
            string phone = NewPhone(), name = "G7Visit" + phone;
            Rows("insert into customer (type, name, phone1) values ('Home', @p0, @p1)", name, phone);
            int id = Convert.ToInt32(Rows("select customerid from customer where phone1=@p0", phone).Rows[0][0]);
            try
            {
                // The orders are three days and one day old, so a PastDays of 1 shows that the
                // newer order was taken.
                Rows("insert into orders (customerid, TimStamp, finished, paystatus) values (@p0, now() - interval 3 day, 1, 1)", id);
                Rows("insert into orders (customerid, TimStamp, finished, paystatus) values (@p0, now() - interval 1 day, 1, 1)", id);
                frmCustLastVisit f = new frmCustLastVisit();
                f.Show();
                TestProgram.Pump();
                DataView dv = (DataView)TestProgram.Find<DataGridView>(f, "CustomerDataView").DataSource;
                // Single picks the one row with this run's unique name and throws if there is none
                // or more than one.
                DataRowView row = dv.Cast<DataRowView>().Single(r => r["Name"].ToString() == name);
                // The form is disposed before the assert, so a failing check does not leave it
                // open.
                f.Dispose();
                Assert.Equal(1, Convert.ToInt32(row["PastDays"]));
            }
            finally
            {
                // Both orders and the customer are removed even when an assert fails, so they do
                // not appear in later last-visit lists.
                Rows("delete from orders where customerid=@p0", id);
                Rows("delete from customer where customerid=@p0", id);
            }
        }
    
        [Fact]
        public void MapButton_ShowsTheRouteFromTheRestaurantToTheCustomer()
        {
            frmSetOrder order = NewDeliveryOrder();
            EnterCustomer(order, NewPhone(), "10001");
            // MapRouter is turned on only after the customer is entered and before btMap is
            // clicked. It is restored before the asserts.
            string router = Setting("MapRouter", "1");
            string[] route = null;
            TestProgram.Answer(f =>
            {
                route = TestProgram.Find<ListBox>(f, "lbRoute").Items.Cast<string>().ToArray();
                TestProgram.Click(f, "btClose");
            });
            TestProgram.Click(order, "btMap");
            Setting("MapRouter", router);
            Assert.Equal(CNN.funcLang("From") + ": " + CNN.Origin, route[0]);
            // The destination joins street, city and zip from EnterCustomer with commas and no
            // spaces.
            Assert.Equal(CNN.funcLang("To") + ": 12 Elm St,Springfield,10001", route[1]);
        }

        [Fact]
        public void DeliveryCharge_ComesFromTheCustomersZip()
        {
            Form master = TestProgram.Master;
            // NewPhone has ten characters, so Substring(6) keeps the last four and the zip has
            // five, starting with 9. For example, 5550042137 gives 92137.
            string zip = "9" + NewPhone().Substring(6);
            // This zip alone carries a charge of 3.5, which both orders must show.
            Rows("insert into zipmap (zipcode, charge) values (@p0, 3.5)", zip);
            string min = Setting("MinDelCharAmt", "100");
            string phone = NewPhone();
            // A new customer entered at the call, then the same customer, known, at his next call.
            for (int i = 0; i < 2; i++)
            {
                frmSetOrder order = NewDeliveryOrder();
                DeliveryOrderWithDish(order, phone, zip);
                TestProgram.Click(order, "bnsendall");
            }
            Setting("MinDelCharAmt", min);
            // The fresh phone matches only the two orders sent in the loop above.
            DataTable dt = Rows("select o.Subtotal, o.dcharge from orders o join customer c on c.customerid=o.customerid where c.phone1=@p0", phone);
            Assert.Equal(2, dt.Rows.Count);
            // Both orders must hold subtotal 10 and charge 3.5, whether the customer was newly
            // entered or found.
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal(10.0, Convert.ToDouble(r["Subtotal"])));
            Assert.All(dt.Rows.Cast<DataRow>(), r => Assert.Equal(3.5, Convert.ToDouble(r["dcharge"])));
        }
    
        [Fact]
        public void DeliveryAssign_GivesTheOrderToTheDriver()
        {
            frmSetOrder order = NewDeliveryOrder();
            string phone = NewPhone();
            DeliveryOrderWithDish(order, phone, "10001");
            TestProgram.Click(order, "bnsendall");
            // The phone is new, so the single order sent above is the only match.
            int orderId = Convert.ToInt32(Rows("select o.OrderID from orders o join customer c on c.customerid=o.customerid where c.phone1=@p0", phone).Rows[0][0]);
            // The role-2 employee is the driver the order is assigned to.
            int driver = NewEmployee(2, "d" + phone);
            // The owner (staff 0, a manager, as the back-office test makes him) and three staff whose names sort before his.
            Rows("insert ignore into employee (staffid, fname, role, password) values (0, 'G6 Owner', 0, 'g6own4418')");
            for (int n = 1; n <= 3; n++)
                Rows("replace into employee (staffid, fname, lname, role, password) values (@p0, 'A G7', @p1, 2, @p0)", 7009000 + n, "Staff" + n);
            CNN.emdatatable.Clear();
            // AppEdition is switched to 1 for the assign screen and restored in the finally block.
            string edition = Setting("AppEdition", "1");
            CNN.HomeForm.Show();
            TestProgram.Click(CNN.HomeForm, "btManageOrder");
            Form open = Application.OpenForms.OfType<frmOpenOrder>().Last();
            TestProgram.Click(open, "btDeliAssign");
            Form assign = Application.OpenForms.OfType<frmDeliveryAssign>().Last();
            try
            {
                // The owner's button takes the first place, and no two staff buttons share one.
                RadioButton[] staff = TestProgram.Find<GroupBox>(assign, "gbEmployee").Controls.OfType<RadioButton>().ToArray();
                // The owner's radio button is named "0" and must sit at x 5 and at the top of all
                // staff buttons.
                Assert.Equal(new System.Drawing.Point(5, staff.Min(b => b.Top)), TestProgram.Find<RadioButton>(assign, "0").Location);
                Assert.Equal(staff.Length, staff.Select(b => b.Location).Distinct().Count());
                Tap(TestProgram.Find<RadioButton>(assign, driver.ToString()));
                Control list = TestProgram.Find<Control>(assign, "PalOrderList");
                // Pages forward until the order's tile appears or bnNextPage can no longer be
                // selected. If it never appears, the click below finds no tile.
                while (!TestProgram.All(list).Any(c => c.Name == orderId.ToString()) && TestProgram.Find<Button>(assign, "bnNextPage").CanSelect)
                    TestProgram.Click(assign, "bnNextPage");
                // With the driver picked, clicking the order's tile must store the driver's staff
                // ID as the order's WaiterID and list the order in the driver's panel.
                TestProgram.Click(list, orderId.ToString());
                Assert.Equal(driver, Convert.ToInt32(Rows("select WaiterID from orders where OrderID=@p0", orderId).Rows[0][0]));
                Control driverList = TestProgram.Find<Control>(assign, "PalOrderList2");
                Assert.NotNull(TestProgram.Find<Button>(driverList, orderId.ToString()));
                // Three days back, the driver's panel lists none of today's orders.
                TestProgram.Find<MonthCalendar>(assign, "mc1").SetDate(DateTime.Today.AddDays(-3));
                TestProgram.Pump();
                Assert.DoesNotContain(TestProgram.All(driverList), c => c.Name == orderId.ToString());
            }
            finally
            {
                TestProgram.Click(assign, "btClose");
                open.Close();
                Setting("AppEdition", edition);
            }
        }
    
        [Fact]
        public void KitchenMonitor_DisposesTheTilesItDrawsAnew()
        {
            frmMonitor monitor = new frmMonitor();
            // The monitor is made a child of the master form before it is shown.
            monitor.MdiParent = TestProgram.Master;
            monitor.Show();
            TestProgram.Pump();
            // The tiles of both panels are captured before reactivation, which draws new ones.
            Control[] tiles = TestProgram.Find<Panel>(monitor, "PalOrderList").Controls.Cast<Control>()
                .Concat(TestProgram.Find<Panel>(monitor, "palbk").Controls.Cast<Control>()).ToArray();
            // Coming back to the monitor draws its grid and tiles again.
            typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new object[] { EventArgs.Empty });
            // Disposal is recorded before Close, because closing disposes every child control and
            // would hide whether reactivation did.
            bool[] disposed = tiles.Select(c => c.IsDisposed).ToArray();
            monitor.Close();
            // NotEmpty keeps the check from passing on an empty set of tiles.
            Assert.NotEmpty(tiles);
            Assert.All(disposed, Assert.True);
        }

        [Fact]
        public void NetOrder_FromTheOnlineServerIsPrintedToTheKitchen()
        {
            string[] ports = PrintingTests.FilePrinters();
            string[] keys = { "ESCModePrinter", "KitchenPrintCount", "PrintListOnSendAll", "NetOrderDb" };
            // Each key is set to "1", and the old values are kept in the same order for restoring.
            string[] old = keys.Select(k => Setting(k, "1")).ToArray();
            // The delete before the insert leaves exactly one printset row for G7A, sending it to
            // printer 1.
            Lite("delete from printset where DishID = 'G7A'");
            Lite("insert into printset (DishID, printerid) values ('G7A', 1)");
            MenuDish();
            // The online-order server is outside: it writes the order into the database as below.
            string host = "Net" + NewPhone() + ":web";
            // The host value is unique to this run through NewPhone, so the next query finds
            // exactly this order. It is stored unfinished with WaiterID -1.
            Rows("insert into orders (orderdate, OrderType, TodaysID, WaiterID, customerid, CustName, Subtotal, host, finished) values (now(), 0, 0, -1, 0, 'Web Guest', 10, @p0, 0)", host);
            string orderId = Rows("select OrderID from orders where host = @p0", host).Rows[0][0].ToString();
            Rows("insert into orderdetails (indexs, DishID, OrderID, quantity, Fee, dishprice, printtime) values (0, 'G7A', @p0, 1, 10, 10, now() - interval 1 minute)", orderId);
            // The private timer handler is invoked directly, so one pass of it runs without
            // waiting for the timer.
            typeof(frmMaster).GetMethod("printerwatcher_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(TestProgram.Master, new object[] { null, EventArgs.Empty });
            // Settings are restored before the asserts, so a failure leaves them unchanged.
            for (int i = 0; i < keys.Length; i++) Setting(keys[i], old[i]);
            string[] got = PrintingTests.Printed(ports);
            Assert.Contains("G7 Dish", got[1]);
            // After printing, the order must be marked finished.
            Assert.Equal("1", Rows("select finished from orders where OrderID=@p0", orderId).Rows[0][0].ToString());
        }
    }
}

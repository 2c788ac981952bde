/*
 * Drives the order page end to end through its real forms and checks the results in the MySQL
 * order tables and in a kitchen ticket file. The constructor writes a category, two dishes, their
 * printer rows and two employees into both MySQL and the local SQLite store, once per run. Each
 * test then builds orders by clicking home and the order page, finds its new order id by diffing
 * OrdersWith before and after, and queries the database. Config and KitchenTickets return restore
 * actions that tests combine with + and run in finally, so settings and the printer port go back
 * even when an assertion fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// The order page's jobs after the dishes are chosen: waiter, order type, send, hold, schedule,
    /// recall, unlock, void and split. Each test makes its own order from its own menu rows.
    /// </summary>
    [Collection("Program")]
    public class OrderFlowTests
    {
        /// <summary>
        /// Fixed ids and names used by every test; REPLACE statements below overwrite any earlier
        /// rows with the same ids, so reruns start from the same menu.
        /// </summary>
        const int CatID = 72020;
        const string Cat = "G2 Order Flow";
        const int WaiterID = 72021, ManagerID = 72022;
        const string ManagerPass = "g2-72022";
        /// <summary>
        /// Dish ids double as the Tag of their menu buttons (AddDishes) and as orderdetails.DishID
        /// values, which OrdersWith searches.
        /// </summary>
        static readonly string[] Dishes = { "G2OF1", "G2OF2" };
        /// <summary>
        /// Static because xUnit builds a new instance for every test; the menu rows are written
        /// only by the first instance in a run.
        /// </summary>
        static bool menuMade;

        public OrderFlowTests()
        {
            Form master = TestProgram.Master;
            if (menuMade) return;
            // Set before the inserts, so if one of them throws, later instances skip the setup
            // rather than retry it.
            menuMade = true;
            MyDBC my = new MyDBC();
            MyDBLite lite = new MyDBLite();
            // The shop's first section; the category sits in it.
            Exec(my.Mysqlconn, "INSERT IGNORE INTO sections (roomid, enname, CnName) VALUES (1, 'Main', 'Main')");
            // The same rows go into the SQLite store as into MySQL.
            Exec(lite.Sqliteconn, "INSERT OR IGNORE INTO sections (roomid, enname, CnName) VALUES (1, 'Main', 'Main')");
            Exec(my.Mysqlconn, "REPLACE INTO menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName) VALUES (@id, 1, @n, @n)", "@id", CatID, "@n", Cat);
            Exec(lite.Sqliteconn, "REPLACE INTO menucatagory (MenuCatagoryID, section, EnName, CNCatagoryName) VALUES (@id, 1, @n, @n)", "@id", CatID, "@n", Cat);
            for (int i = 0; i < Dishes.Length; i++)
            {
                // Name/value pairs for Exec; i=0 gives G2OF1, "G2 Dish 1", price 5.5 and i=1 gives
                // G2OF2, "G2 Dish 2", 6.5, which is where the 12.0 totals in later tests come
                // from.
                object[] p = { "@id", Dishes[i], "@cat", CatID, "@n", "G2 Dish " + (i + 1), "@p", 5.5 + i };
                string sql = "REPLACE INTO submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) VALUES (@id, @cat, @n, @n, @p, @p)";
                Exec(my.Mysqlconn, sql, p);
                Exec(lite.Sqliteconn, sql, p);
                // Each dish goes to the kitchen on printer 0.
                Exec(my.Mysqlconn, "DELETE FROM printset WHERE DishID=@id; INSERT INTO printset (DishID, printerid) VALUES (@id, 0)", p);
                Exec(lite.Sqliteconn, "DELETE FROM printset WHERE DishID=@id; INSERT INTO printset (DishID, printerid) VALUES (@id, 0)", p);
            }
            Exec(my.Mysqlconn, "REPLACE INTO employee (staffid, fname, lname, role, password) VALUES (@id, 'G2', 'Waiter', 1, '72021')", "@id", WaiterID);
            Exec(my.Mysqlconn, "REPLACE INTO employee (staffid, fname, lname, role, password) VALUES (@id, 'G2', 'Manager', 0, @p)", "@id", ManagerID, "@p", ManagerPass);
            // The employee table is emptied so the two employees written above are read in afresh,
            // then both connections are closed before the SQLite data is loaded again.
            CNN.emdatatable.Clear();
            my.Mysqlconn.Close();
            lite.Sqliteconn.Close();
            CNN.InitDatabaseLite();
        }

        /// <summary>
        /// Runs one non-query, opening the connection if needed and leaving it open for the caller
        /// to close. p holds alternating name and value, so it must have an even length; an odd one
        /// fails on p[i + 1].
        /// </summary>
        static void Exec(IDbConnection conn, string sql, params object[] p)
        {
            if (conn.State != ConnectionState.Open) conn.Open();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            // Steps by two: p[i] is the parameter name, p[i + 1] its value.
            for (int i = 0; i < p.Length; i += 2)
            {
                IDbDataParameter dp = cmd.CreateParameter();
                dp.ParameterName = (string)p[i];
                dp.Value = p[i + 1];
                cmd.Parameters.Add(dp);
            }
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets config keys (key, value, ...) in the terminal's config table as the settings screen
        /// does; the returned action puts the old values back.
        /// </summary>
        static Action Config(params string[] kv)
        {
            // Each old value is read before it is overwritten, so the returned action restores
            // what was there before this call, not a default.
            MyDBConfig db = new MyDBConfig();
            Dictionary<string, string> old = new Dictionary<string, string>();
            for (int i = 0; i < kv.Length; i += 2)
            {
                old[kv[i]] = CNN.config(kv[i]);
                // Gives the key a config row when it has none, before SaveConfig writes the new
                // value into it.
                Exec(db.Sqliteconn, "INSERT OR IGNORE INTO config (configkey, configvalue) VALUES (@k, '')", "@k", kv[i]);
                CNN.SaveConfig(kv[i], kv[i + 1]);
            }
            db.Sqliteconn.Close();
            // The cached config table is emptied after the writes and again after the restore, so
            // the next read picks up the values now stored.
            CNN.DTconfig.Clear();
            return delegate
            {
                foreach (KeyValuePair<string, string> o in old) CNN.SaveConfig(o.Key, o.Value);
                CNN.DTconfig.Clear();
            };
        }

        /// <summary>
        /// The file the kitchen printer's port is pointed at; tests read it back to see what was
        /// printed.
        /// </summary>
        static readonly string Ticket = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "g2-kitchen.prn");

        /// <summary>
        /// Kitchen tickets in ESC mode to printer 0 (the kitchen's), whose port is the Ticket file;
        /// the returned action restores the port and the settings.
        /// </summary>
        static Action KitchenTickets()
        {
            // Removed first so a test that finds the file knows it was written by this test.
            File.Delete(Ticket);
            // The old port is kept for the restore action, which runs after Config's restore
            // because + appends it to the chain.
            object port = CNN.printertb.Rows[0]["PrinterPort"];
            CNN.printertb.Rows[0]["PrinterPort"] = Ticket;
            CNN.savePrinterSetting();
            // The three settings and the port change are undone together by the one returned
            // action.
            return Config("ESCModePrinter", "1", "KitchenPrintCount", "1", "PrintListOnSendAll", "1") + delegate
            {
                CNN.printertb.Rows[0]["PrinterPort"] = port;
                CNN.savePrinterSetting();
            };
        }

        /// <summary>Answers the next password prompt with the manager's password.</summary>
        static void ManagerLogin()
        {
            // Queued before the click or call that brings the password prompt up.
            TestProgram.Answer(d => { TestProgram.Find<TextBox>(d, "txtpw").Text = ManagerPass; TestProgram.Click(d, "btnEn"); });
        }

        /// <summary>A tap on a control that is not a button.</summary>
        static void Tap(Control c)
        {
            // Labels and panels have no PerformClick, so the protected OnClick is called through
            // reflection, then pending messages are pumped so its handlers run.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            TestProgram.Pump();
        }

        /// <summary>
        /// Opens its own MySQL connection for each query and closes it after filling, so queries
        /// don't share state with the app's connections.
        /// </summary>
        static DataTable Query(string sql, params object[] p)
        {
            MyDBC my = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, my.Mysqlconn);
            for (int i = 0; i < p.Length; i += 2) cmd.Parameters.AddWithValue((string)p[i], p[i + 1]);
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            my.Mysqlconn.Close();
            return dt;
        }

        static List<int> OrdersWith(string dish)
        {
            // Tests take this list before and after an action; the difference is the order the
            // action made, and Single() fails if it made none or more than one.
            return Query("SELECT DISTINCT OrderID FROM orderdetails WHERE DishID=@d", "@d", dish).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToList();
        }

        /// <summary>From home, a new order of that type, with the dishes clicked on the menu.</summary>
        static frmSetOrder NewOrder(int orderType, params string[] dishes)
        {
            // Always starts from home, and the btodtype button for the given type opens the order
            // page; type 3 is the pick-up order the ticket test checks for.
            CNN.HomeForm.Show();
            TestProgram.Pump();
            TestProgram.Click(CNN.HomeForm, "btodtype" + orderType);
            AddDishes(CNN.OrderForm, dishes);
            return CNN.OrderForm;
        }

        /// <summary>The test's category, paged to if need be, and the dishes clicked on it.</summary>
        static void AddDishes(frmSetOrder f, params string[] dishes)
        {
            RadioButton cat;
            // Clicks the "=>" page button until a category radio with this test's name is on
            // screen; if it never appears and no "=>" is left, First throws.
            while ((cat = TestProgram.All(f).OfType<RadioButton>().FirstOrDefault(r => r.Text == Cat)) == null)
                TestProgram.All(f).OfType<RadioButton>().First(r => r.Text == "=>").PerformClick();
            cat.PerformClick();
            TestProgram.Pump();
            foreach (string d in dishes)
            {
                // d.Equals(b.Tag) matches the button whose Tag is the dish id and passes over
                // buttons with a null Tag.
                TestProgram.All(f).OfType<Button>().First(b => d.Equals(b.Tag)).PerformClick();
                TestProgram.Pump();
            }
        }

        /// <summary>A new pick-up order of those dishes, held with Save Order; its id.</summary>
        static int SavedOrder(params string[] dishes)
        {
            // Only the first dish is used to find the new order, since all the given dishes land
            // on the same one.
            List<int> before = OrdersWith(dishes[0]);
            frmSetOrder f = NewOrder(3, dishes);
            // Opens the extra menu, which is where Save Order is clicked from.
            TestProgram.Click(f, "btExtMenu");
            TestProgram.Click(f, "btSaveOrder");
            return OrdersWith(dishes[0]).Except(before).Single();
        }

        /// <summary>
        /// From the order page's Open Order (or home's Manager Order), in that mode (rdEditOrder, rdVoidOrder...), the order
        /// found page by page and clicked.
        /// </summary>
        static frmOpenOrder OpenOrder(int id, string mode)
        {
            // Two ways in: the order page's own button when it is on screen, otherwise home's
            // manager button. The newest frmOpenOrder is taken as the one just opened.
            if (CNN.OrderForm.Visible) TestProgram.Click(CNN.OrderForm, "btOpenOrder");
            else TestProgram.Click(CNN.HomeForm, "btManageOrder");
            frmOpenOrder o = Application.OpenForms.OfType<frmOpenOrder>().Last();
            TestProgram.Find<RadioButton>(o, mode).PerformClick();
            // The order's button is in the list panel: the order type filter's buttons are named by type (0, 1, ...).
            Panel list = TestProgram.Find<Panel>(o, "PalOrder");
            // Up to 200 rounds: the list may still be loading, so each round pumps messages and
            // either pages on or waits 20 ms until a control named with the order id shows up.
            for (int i = 0; i < 200 && TestProgram.All(list).All(c => c.Name != id.ToString()); i++)
            {
                TestProgram.Pump();
                if (TestProgram.Find<Button>(o, "bnNextPage").Visible) TestProgram.Click(o, "bnNextPage");
                else System.Threading.Thread.Sleep(20);
            }
            bool activated = false;
            // Watches for Activated around the click, so the activation can be raised by hand only
            // when it did not fire by itself.
            EventHandler h = delegate { activated = true; };
            CNN.OrderForm.Activated += h;
            TestProgram.Click(list, id.ToString());
            CNN.OrderForm.Activated -= h;
            // Mono raises no Activated for an MDI child shown again while it still holds the
            // frame's focus; Windows does, and the order page loads the recalled order on it.
            if (CNN.OrderForm.Visible && !activated)
                typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(CNN.OrderForm, new object[] { EventArgs.Empty });
            return o;
        }

        [Fact]
        public void SaveOrder_HoldsTheOrderWithItsDishesUnsent()
        {
            // Both dishes, then Save Order rather than a send.
            int id = SavedOrder(Dishes[0], Dishes[1]);
            DataTable rows = Query("SELECT DishID, finished FROM orderdetails WHERE OrderID=@o ORDER BY DishID", "@o", id);
            Assert.Equal(new[] { Dishes[0], Dishes[1] }, rows.Rows.Cast<DataRow>().Select(r => (string)r["DishID"]));
            // finished stays 0 for every line, meaning nothing was sent to the kitchen.
            Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(0, Convert.ToInt32(r["finished"])));
            Assert.Equal(3, Convert.ToInt32(Query("SELECT OrderType FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
        }

        [Fact]
        public void SendAll_SavesTheOrderAndPrintsItsKitchenTicket()
        {
            Action restore = KitchenTickets();
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0], Dishes[1]);
                // Send All both saves the order and prints, with no Save Order click.
                TestProgram.Click(f, "bnsendall");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                DataTable rows = Query("SELECT DishID, finished FROM orderdetails WHERE OrderID=@o", "@o", id);
                Assert.Equal(2, rows.Rows.Count);
                // Every line of the sent order is marked finished.
                Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal(1, Convert.ToInt32(r["finished"])));
                string text = File.ReadAllText(Ticket, Encoding.GetEncoding(28591));
                // The ticket names the pick-up order type and both dishes.
                Assert.Contains("PickUp", text);
                Assert.Contains("G2 Dish 1", text);
                Assert.Contains("G2 Dish 2", text);
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void SendSelect_SendsOnlyTheChosenDish_AndTheLastOneFinishesTheOrder()
        {
            Action restore = KitchenTickets();
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0], Dishes[1]);
                // The order line controls are named by position, so "0" selects the first dish
                // only.
                TestProgram.Click(f, "0");
                TestProgram.Click(f, "btSendSelect");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                DataTable rows = Query("SELECT DishID, finished FROM orderdetails WHERE OrderID=@o ORDER BY DishID", "@o", id);
                // Ordered by DishID, so { 1, 0 } means G2OF1 was sent and G2OF2 was not.
                Assert.Equal(new[] { 1, 0 }, rows.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["finished"])));
                string text = File.ReadAllText(Ticket, Encoding.GetEncoding(28591));
                Assert.Contains("G2 Dish 1", text);
                Assert.DoesNotContain("G2 Dish 2", text);
                // With one line still unsent the order stays unfinished; sending line "1" below is
                // what sets orders.finished to 1.
                Assert.Equal(0, Convert.ToInt32(Query("SELECT finished FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
                TestProgram.Click(f, "1");
                TestProgram.Click(f, "btSendSelect");
                Assert.Equal(1, Convert.ToInt32(Query("SELECT finished FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void Waiter_ChosenOnTheOrderIsSavedWithIt_AndACancelledManagerLoginKeepsIt()
        {
            Action restore = Config("AppEdition", "1");
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0]);
                // The answer is set up before the click that opens the waiter picker, and clicks
                // the button named with the waiter's id.
                TestProgram.Answer(d => TestProgram.Click(d, WaiterID.ToString()));
                TestProgram.Click(f, "bnWaiter");
                Assert.Equal("G2 Waiter", TestProgram.Find<Label>(f, "lbWaiter").Text.Trim());
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSaveOrder");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                Assert.Equal(WaiterID, Convert.ToInt32(Query("SELECT WaiterID FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));

                // With ChangeWaiterNeedPassword, a wrong password and Cancel leave the recalled order its waiter.
                restore += Config("ChangeWaiterNeedPassword", "1");
                OpenOrder(id, "rdEditOrder");
                TestProgram.Answer(d =>
                {
                    // A password that is not the manager's; Cancel is clicked only if the prompt
                    // is still on screen after it.
                    TestProgram.Find<TextBox>(d, "txtpw").Text = "g2-wrong";
                    TestProgram.Click(d, "btnEn");
                    if (d.Visible) TestProgram.Click(d, "bncancel");
                });
                TestProgram.Click(f, "bnWaiter");
                Assert.Equal("G2 Waiter", TestProgram.Find<Label>(f, "lbWaiter").Text.Trim());
                // A second dish makes the order changed, so the save below writes the order again
                // and must keep the waiter.
                AddDishes(f, Dishes[1]);
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSaveOrder");
                Assert.Equal(WaiterID, Convert.ToInt32(Query("SELECT WaiterID FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void Waiter_AManagersPickFiltersTheOrderList()
        {
            // The manager login is needed both to pick a waiter on the order page and to filter
            // the list below.
            Action restore = Config("AppEdition", "1", "ChangeWaiterNeedPassword", "1");
            frmOpenOrder o = null;
            try
            {
                // This order is saved without choosing a waiter, so the waiter filter must leave
                // it out.
                int other = SavedOrder(Dishes[0]);
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(2, Dishes[0]);
                ManagerLogin();
                TestProgram.Answer(d => TestProgram.Click(d, WaiterID.ToString()));
                TestProgram.Click(f, "bnWaiter");
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSaveOrder");
                // The order that carries the chosen waiter.
                int served = OrdersWith(Dishes[0]).Except(before).Single();

                TestProgram.Click(f, "btOpenOrder");
                o = Application.OpenForms.OfType<frmOpenOrder>().Last();
                Panel list = TestProgram.Find<Panel>(o, "PalOrder");
                // Waits up to 200 × 20 ms for the list to get its first buttons before the filter
                // is applied.
                for (int i = 0; i < 200 && list.Controls.Count == 0; i++) { TestProgram.Pump(); System.Threading.Thread.Sleep(20); }
                ManagerLogin();
                TestProgram.Answer(d => TestProgram.Click(d, WaiterID.ToString()));
                TestProgram.Click(o, "btWaiter");
                Assert.Contains("G2 Waiter", TestProgram.Find<Button>(o, "btWaiter").Text);
                // The order ids the list shows, page by page.
                List<string> listed = TestProgram.All(list).Select(c => c.Name).ToList();
                // Pages through the whole filtered list, collecting control names, which are order
                // ids.
                while (TestProgram.Find<Button>(o, "bnNextPage").Visible)
                {
                    TestProgram.Click(o, "bnNextPage");
                    listed.AddRange(TestProgram.All(list).Select(c => c.Name));
                }
                Assert.Contains(served.ToString(), listed);
                Assert.DoesNotContain(other.ToString(), listed);
            }
            finally
            {
                // Closed here so a failed assertion does not leave the list form open for the next
                // test.
                if (o != null) TestProgram.Click(o, "btExit");
                restore();
            }
        }

        [Fact]
        public void NewOrder_WithTheDineInWaiterLoginCancelled_LeavesTheOldOrderAsSaved()
        {
            Action restore = Config("DineInSkipTableSelect", "1");
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                // Type 1 order with both dishes, saved and then opened again for editing.
                frmSetOrder f = NewOrder(1, Dishes[0], Dishes[1]);
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSaveOrder");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                OpenOrder(id, "rdEditOrder");
                // Turned on only after the order is recalled, so the login is asked for by New
                // Order and not by the recall.
                Action setting = Config("WaiterManagerOnwerOrderForDineInNewEditPay", "1");
                restore += setting;
                bool asked = false;
                // Records whether the prompt was a frmLogin and cancels it either way.
                TestProgram.Answer(d => { asked = d is frmLogin; TestProgram.Click(d, "bncancel"); });
                TestProgram.Click(f, "btNewOrder");
                // Undone at once so the rest of the test runs without the prompt; the copy added
                // to restore then writes the same old values again.
                setting();
                Assert.True(asked);
                AddDishes(f, Dishes[0]);
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSaveOrder");
                Func<int, string[]> dishes = o => Query("SELECT DishID FROM orderdetails WHERE OrderID=@o ORDER BY DishID", "@o", o).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                // The recalled order still has its two dishes after the cancelled login and the
                // new order.
                Assert.Equal(new[] { Dishes[0], Dishes[1] }, dishes(id));
                // The new order is the one with Dishes[0] that isn't the recalled one; it has only
                // the dish added after New Order.
                Assert.Equal(new[] { Dishes[0] }, dishes(OrdersWith(Dishes[0]).Except(before).Single(o => o != id)));
            }
            finally
            {
                restore();
            }
        }

        /// <summary>
        /// With auto-save of the edited order on, a save that fails (an overpaid order whose
        /// refund the manager login is cancelled for) stops New Order, Open Order and Exit, and
        /// the edited order stays on the page.
        /// </summary>
        [Fact]
        public void AutoSave_ThatFailsKeepsTheEditedOrderOnThePage()
        {
            int id = SavedOrder(Dishes[0]);
            MyDBC my = new MyDBC();
            // 50 paid against a 5.5 order makes it overpaid, which is the case the summary
            // describes.
            Exec(my.Mysqlconn, "UPDATE orders SET paidamount=50 WHERE OrderID=@o", "@o", id);
            Action restore = Config("AutoSaveEdittingOrder", "1");
            frmSetOrder f = CNN.OrderForm;
            try
            {
                OpenOrder(id, "rdEditOrder");
                AddDishes(f, Dishes[1]);
                // Each of the three buttons is tried in turn on the same edited order.
                foreach (string button in new[] { "btNewOrder", "btOpenOrder", "btExit" })
                {
                    // Two answers: the first cancels the manager login, the second closes the
                    // dialog that follows.
                    TestProgram.Answer(d => TestProgram.Click(d, "bncancel"), d => d.Close());
                    TestProgram.Click(f, button);
                    Assert.Equal(id, f.OrderID);
                    // The private detail table still holds the original dish and the added one.
                    Assert.Equal(2, ((DataTable)typeof(frmSetOrder).GetField("OrderDetailDataTable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(f)).Rows.Count);
                }
            }
            finally
            {
                // paidamount is set back to 0 before the page is exited, so that exit's auto-save
                // is not stopped the same way.
                Exec(my.Mysqlconn, "UPDATE orders SET paidamount=0 WHERE OrderID=@o", "@o", id);
                my.Mysqlconn.Close();
                if (f.Visible) TestProgram.Click(f, "btExit");
                restore();
            }
        }

        [Fact]
        public void OpenOrder_RecallsAHeldOrderForEditing()
        {
            int id = SavedOrder(Dishes[0]);
            OpenOrder(id, "rdEditOrder");
            frmSetOrder f = CNN.OrderForm;
            // The order page now shows the recalled order.
            Assert.Equal(id, f.OrderID);
            AddDishes(f, Dishes[1]);
            TestProgram.Click(f, "btExtMenu");
            TestProgram.Click(f, "btSaveOrder");
            DataTable rows = Query("SELECT DishID FROM orderdetails WHERE OrderID=@o ORDER BY DishID", "@o", id);
            Assert.Equal(new[] { Dishes[0], Dishes[1] }, rows.Rows.Cast<DataRow>().Select(r => (string)r["DishID"]));
        }

        [Fact]
        public void OrderType_OfARecalledOrderIsChangedAndSaved()
        {
            int id = SavedOrder(Dishes[0]);
            OpenOrder(id, "rdEditOrder");
            frmSetOrder f = CNN.OrderForm;
            // Tapping the order type label opens a chooser; its button "2" is picked before the
            // tap.
            TestProgram.Answer(d => TestProgram.Click(d, "2"));
            Tap(TestProgram.Find<Label>(f, "lbOrderType"));
            TestProgram.Click(f, "btExtMenu");
            TestProgram.Click(f, "btSaveOrder");
            Assert.Equal(2, Convert.ToInt32(Query("SELECT OrderType FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
        }

        [Fact]
        public void SchedulePrint_HoldsTheTicketUntilItsTimeThenThePrinterWatcherPrintsIt()
        {
            // Both restore actions are chained; the page is closed here and again on restore, so
            // the next use gets one that reads the settings then in force.
            Action restore = KitchenTickets() + Config("PrinterStation", "1");
            // The order page reads PrinterStation when it opens: a fresh one, as after a restart.
            CNN.OrderForm.Close();
            restore += delegate { CNN.OrderForm.Close(); };
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0]);
                // Two seconds ahead, so the first watcher tick below comes before the due time.
                DateTime due = DateTime.Now.AddSeconds(2);
                TestProgram.Answer(d => { TestProgram.Find<DateTimePicker>(d, "dtpTime").Value = due; TestProgram.Click(d, "btSchedule"); });
                TestProgram.Click(f, "BtSchedulePrint");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                // The master form's private timer handler, called directly instead of waiting for
                // the timer.
                Action watcherTick = delegate { typeof(frmMaster).GetMethod("printerwatcher_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TestProgram.Master, new object[] { null, EventArgs.Empty }); };
                watcherTick();
                // Before the due time no ticket file is written; the line stays unfinished and
                // carries its print time.
                Assert.False(File.Exists(Ticket));
                DataRow row = Query("SELECT finished, printtime FROM orderdetails WHERE OrderID=@o", "@o", id).Rows[0];
                Assert.Equal(0, Convert.ToInt32(row["finished"]));
                // Compared to the second, so fractional seconds in due don't fail the match.
                Assert.Equal(due.ToString("yyyy-MM-dd HH:mm:ss"), Convert.ToDateTime(row["printtime"]).ToString("yyyy-MM-dd HH:mm:ss"));

                // Sleeps until 1.1 s past due, so the next tick sees the line as due.
                System.Threading.Thread.Sleep(due.AddMilliseconds(1100) - DateTime.Now);
                watcherTick();
                Assert.Contains("G2 Dish 1", File.ReadAllText(Ticket, Encoding.GetEncoding(28591)));
                row = Query("SELECT finished, printtime FROM orderdetails WHERE OrderID=@o", "@o", id).Rows[0];
                Assert.Equal(1, Convert.ToInt32(row["finished"]));
                // Once printed, the line is finished and its print time is cleared.
                Assert.Equal(DBNull.Value, row["printtime"]);
            }
            finally
            {
                restore();
            }
        }

        [Fact]
        public void SchedulePrint_ThePrinterWatcherLeavesALineTimedLaterForItsTime()
        {
            Action restore = KitchenTickets() + Config("PrinterStation", "1");
            CNN.OrderForm.Close();
            restore += delegate { CNN.OrderForm.Close(); };
            int id = 0;
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0], Dishes[1]);
                // A time already past, so the first line is due at the very next tick.
                TestProgram.Answer(d => { TestProgram.Find<DateTimePicker>(d, "dtpTime").Value = DateTime.Now.AddMinutes(-1); TestProgram.Click(d, "btSchedule"); });
                TestProgram.Click(f, "BtSchedulePrint");
                id = OrdersWith(Dishes[0]).Except(before).Single();
                MyDBC my = new MyDBC();
                // The second dish is moved an hour ahead directly in the database, giving one due
                // line and one later one on the same order.
                Exec(my.Mysqlconn, "UPDATE orderdetails SET printtime=@t WHERE OrderID=@o AND DishID=@d", "@t", DateTime.Now.AddHours(1), "@o", id, "@d", Dishes[1]);
                my.Mysqlconn.Close();
                typeof(frmMaster).GetMethod("printerwatcher_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(TestProgram.Master, new object[] { null, EventArgs.Empty });
                Assert.Contains("G2 Dish 1", File.ReadAllText(Ticket, Encoding.GetEncoding(28591)));
                DataRow later = Query("SELECT finished, printtime FROM orderdetails WHERE OrderID=@o AND DishID=@d", "@o", id, "@d", Dishes[1]).Rows[0];
                Assert.Equal(0, Convert.ToInt32(later["finished"]));
                Assert.NotEqual(DBNull.Value, later["printtime"]);
                // The later line keeps the whole order unfinished.
                Assert.Equal(0, Convert.ToInt32(Query("SELECT finished FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
            }
            finally
            {
                restore();
                // The later line is not left for another test's watcher to print.
                MyDBC my = new MyDBC();
                // If the test failed before id was set, id is 0 and this update changes no rows.
                Exec(my.Mysqlconn, "UPDATE orderdetails SET printtime=NULL, finished=1 WHERE OrderID=@o", "@o", id);
                my.Mysqlconn.Close();
            }
        }

        [Fact]
        public void UnLockOrder_FreesAnOrderHeldByAnotherStation()
        {
            int id = SavedOrder(Dishes[0]);
            MyDBC other = new MyDBC();
            // A separate connection sets the lock, as another station would.
            Exec(other.Mysqlconn, "UPDATE orders SET locked=1 WHERE OrderID=@o", "@o", id);
            other.Mysqlconn.Close();
            // Clicking the order in rdUnLock mode is all that clears the flag.
            frmOpenOrder o = OpenOrder(id, "rdUnLock");
            Assert.Equal(0, Convert.ToInt32(Query("SELECT locked FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]));
            TestProgram.Click(o, "btExit");
        }

        /// <summary>
        /// On the edit-order list (the older main menu's Get Order), Union Order checked, the kept order and then the other one
        /// clicked, and Union Order unchecked, which merges them.
        /// </summary>
        static void Union(int kept, int merged)
        {
            // A new frmEditOrder each time, closed in finally even if picking an order fails.
            frmEditOrder e = new frmEditOrder();
            e.Show();
            try
            {
                CheckBox union = TestProgram.Find<CheckBox>(e, "chkUnionOrder");
                // Checked before both picks; the first pick is the order kept and the second the
                // one merged into it.
                union.Checked = true;
                ReturnKioskTests.PickOrder(e, kept);
                ReturnKioskTests.PickOrder(e, merged);
                // Unchecking after the two picks is the step that merges them.
                union.Checked = false;
                TestProgram.Pump();
            }
            finally
            {
                e.Close();
            }
        }

        [Fact]
        public void UnionOrder_MergesNoOrderHeldByAnotherStation()
        {
            int kept = SavedOrder(Dishes[0]);
            int held = SavedOrder(Dishes[1]);
            MyDBC other = new MyDBC();
            // The second order is locked as if held by another station.
            Exec(other.Mysqlconn, "UPDATE orders SET locked=1 WHERE OrderID=@o", "@o", held);
            other.Mysqlconn.Close();
            Union(kept, held);
            // After the first union neither order has changed and the lock is still set.
            Assert.Equal(new[] { Dishes[0] }, Query("SELECT DishID FROM orderdetails WHERE OrderID=@o", "@o", kept).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(new[] { Dishes[1] }, Query("SELECT DishID FROM orderdetails WHERE OrderID=@o", "@o", held).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(1, Convert.ToInt32(Query("SELECT locked FROM orders WHERE OrderID=@o", "@o", held).Rows[0][0]));

            // Released by that station, it is merged.
            other = new MyDBC();
            Exec(other.Mysqlconn, "UPDATE orders SET locked=0 WHERE OrderID=@o", "@o", held);
            other.Mysqlconn.Close();
            Union(kept, held);
            // Once unlocked, the kept order has both dishes in the order given by indexs, and the
            // merged order's row is gone.
            Assert.Equal(new[] { Dishes[0], Dishes[1] }, Query("SELECT DishID FROM orderdetails WHERE OrderID=@o ORDER BY indexs", "@o", kept).Rows.Cast<DataRow>().Select(r => (string)r[0]));
            Assert.Equal(0, Query("SELECT OrderID FROM orders WHERE OrderID=@o", "@o", held).Rows.Count);
        }

        /// <summary>
        /// Union Order on a machine whose decimal separator is a comma: the merged order's
        /// totals are added to the kept one's.
        /// </summary>
        [Fact]
        public void UnionOrder_WithACommaDecimalSeparatorAddsTheMergedTotals()
        {
            int kept = SavedOrder(Dishes[0]);
            int merged = SavedOrder(Dishes[1]);
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, and the culture is set back in finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                Union(kept, merged);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            // 5.5 + 6.5 = 12.0, compared to 6 decimal places.
            Assert.Equal(12.0, Convert.ToDouble(Query("SELECT Subtotal FROM orders WHERE OrderID=@o", "@o", kept).Rows[0][0]), 6);
        }

        [Fact]
        public void VoidOrder_ByAManagerZeroesTheOrderAndDeletesItsDishes()
        {
            int id = SavedOrder(Dishes[0], Dishes[1]);
            // The login answer is queued before OpenOrder, whose void click asks for it.
            ManagerLogin();
            frmOpenOrder o = OpenOrder(id, "rdVoidOrder");
            DataRow order = Query("SELECT OrderIsVoid, subtotal, OperaterID FROM orders WHERE OrderID=@o", "@o", id).Rows[0];
            Assert.Equal(1, Convert.ToInt32(order["OrderIsVoid"]));
            Assert.Equal(0.0, Convert.ToDouble(order["subtotal"]));
            // The void is recorded under the manager who logged in, and every line is marked
            // deleted.
            Assert.Equal(ManagerID, Convert.ToInt32(order["OperaterID"]));
            Assert.All(Query("SELECT deleted FROM orderdetails WHERE OrderID=@o", "@o", id).Rows.Cast<DataRow>(), r => Assert.Equal(1, Convert.ToInt32(r["deleted"])));
            TestProgram.Click(o, "btExit");
        }

        [Fact]
        public void SplitOrder_ByDishMakesASubOrderThatIsPickedToPay()
        {
            Action restore = Config("SplitOrderPopupList", "1");
            try
            {
                List<int> before = OrdersWith(Dishes[0]);
                frmSetOrder f = NewOrder(3, Dishes[0], Dishes[1]);
                // Picks by-dish in the split method dialog that Split Order opens.
                TestProgram.Answer(d => { TestProgram.Click(d, "btByDish"); });
                TestProgram.Click(f, "btExtMenu");
                TestProgram.Click(f, "btSplitOrder");
                int id = OrdersWith(Dishes[0]).Except(before).Single();
                frmSplitOrders s = Application.OpenForms.OfType<frmSplitOrders>().Last();
                // Item 1 is the second dish, G2OF2, which the split moves to a new sub-order.
                TestProgram.Find<CheckedListBox>(s, "clbDishes").SetItemChecked(1, true);
                TestProgram.Click(s, "btSplit");
                TestProgram.Click(s, "btClose");
                // SplitMode 0 marks this by-dish split; the by-amount test reads SplitMode 1.
                int sub = Convert.ToInt32(Query("SELECT NewID FROM splitinfor WHERE OrderID=@o AND SplitMode=0", "@o", id).Rows[0][0]);
                Assert.Equal(new[] { Dishes[0] }, Query("SELECT DishID FROM orderdetails WHERE OrderID=@o", "@o", id).Rows.Cast<DataRow>().Select(r => (string)r[0]));
                Assert.Equal(new[] { Dishes[1] }, Query("SELECT DishID FROM orderdetails WHERE OrderID=@o", "@o", sub).Rows.Cast<DataRow>().Select(r => (string)r[0]));
                // The sub-order's subtotal is the moved dish's price, 6.5.
                Assert.Equal(6.5, Convert.ToDouble(Query("SELECT Subtotal FROM orders WHERE OrderID=@o", "@o", sub).Rows[0][0]));

                // Paying the parent asks which order to pay; the answer clicks the sub-order's
                // button.
                TestProgram.Answer(d => TestProgram.Click(d, sub.ToString()));
                OpenOrder(id, "rdPayOrder");
                Assert.Equal(sub, CNN.OrderForm.OrderID);
                Assert.True(TestProgram.Find<Panel>(CNN.OrderForm, "palPay").Visible);
            }
            finally
            {
                restore();
            }
        }

        /// <summary>
        /// With owner checks on and managers let into waiters' orders, a manager splits an order
        /// another waiter took: the split method is offered.
        /// </summary>
        [Fact]
        public void SplitOrder_OfAnotherWaitersOrderIsOpenedForAManager()
        {
            Action restore = Config("WaiterManagerOnwerOrder", "1", "ManagerCanEditWaiterOrder", "1", "MainMenuWaiterLogin", "0");
            // The waiter and role are saved first because the manager login changes them; they are
            // put back in finally.
            int waiter = CNN.WaiterID, role = CNN.WaiterRole;
            frmOpenOrder o = null;
            try
            {
                int id = SavedOrder(Dishes[0]);
                MyDBC my = new MyDBC();
                // The order is given to the test waiter, so a manager opening it is working on
                // another waiter's order.
                Exec(my.Mysqlconn, "UPDATE orders SET WaiterID=@w WHERE OrderID=@o", "@w", WaiterID, "@o", id);
                my.Mysqlconn.Close();
                string offered = null;
                ManagerLogin();
                // Records the type name of the next dialog and closes it; the test expects the
                // split method dialog.
                TestProgram.Answer(d => { offered = d.GetType().Name; d.Close(); });
                o = OpenOrder(id, "rdSplitOrder");
                Assert.Equal("frmSplitOrderMethod", offered);
            }
            finally
            {
                if (o != null && !o.IsDisposed) TestProgram.Click(o, "btExit");
                CNN.WaiterID = waiter;
                CNN.WaiterRole = role;
                restore();
            }
        }

        [Fact]
        public void SplitOrder_ByAmountMakesEqualPartsThatAddUpToTheOrder()
        {
            List<int> before = OrdersWith(Dishes[0]);
            frmSetOrder f = NewOrder(3, Dishes[0], Dishes[1]);
            // 7 parts are asked for; 12.0 / 7 ≈ 1.714, so each part is 1.71.
            TestProgram.Answer(d => { TestProgram.Find<TextBox>(d, "txtNum").Text = "7"; TestProgram.Click(d, "btByAmount"); });
            TestProgram.Click(f, "btExtMenu");
            TestProgram.Click(f, "btSplitOrder");
            int id = OrdersWith(Dishes[0]).Except(before).Single();
            // The by-amount form is closed without further clicks; the split rows are already
            // written.
            Application.OpenForms.OfType<frmSplitByAmount>().Last().Close();
            double[] parts = Query("SELECT Subtotal FROM orders WHERE OrderID IN (SELECT NewID FROM splitinfor WHERE OrderID=@o AND SplitMode=1)", "@o", id).Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0])).ToArray();
            // Six new orders of 1.71 make 10.26, so the original keeps 12.0 − 10.26 = 1.74 and the
            // total is still 12.0.
            Assert.Equal(6, parts.Length);
            Assert.All(parts, p => Assert.Equal(1.71, p));
            Assert.Equal(12.0, parts.Sum() + Convert.ToDouble(Query("SELECT Subtotal FROM orders WHERE OrderID=@o", "@o", id).Rows[0][0]), 6);
        }

        /// <summary>
        /// A delivery order with a dish tagged for a sub-order is split when Open Order edits it;
        /// the tip, taken over subtotal and delivery, is shared out with the delivery charge.
        /// </summary>
        [Fact]
        public void SplitOrder_ByTagOnEditSharesTheWholeTipWithTheDeliveryCharge()
        {
            // Worked numbers: dishes 5.5 and 6.5, delivery 3 shared as 1.5 each, tip 10% of 15 =
            // 1.5 split as 10% of (5.5 + 1.5) = 0.7 and 10% of (6.5 + 1.5) = 0.8.
            int id = SavedOrder(Dishes[0], Dishes[1]);
            MyDBC my = new MyDBC();
            // 10% of 5.50 + 6.50 + 3.00 delivery.
            Exec(my.Mysqlconn, "UPDATE orders SET OrderType=0, dcharge=3, tipRateBeforePay=10, Gratuity=1.5 WHERE OrderID=@o", "@o", id);
            // Tags the second dish for sub-order 1; opening the order for editing is what splits
            // it off.
            Exec(my.Mysqlconn, "UPDATE orderdetails SET SplitID=1 WHERE OrderID=@o AND DishID=@d", "@o", id, "@d", Dishes[1]);
            my.Mysqlconn.Close();
            OpenOrder(id, "rdEditOrder");
            // The parent and every order split from it, ordered by id, so the parent comes first.
            DataTable parts = Query("SELECT Subtotal, dcharge, Gratuity FROM orders WHERE OrderID=@o OR OrderID IN (SELECT NewID FROM splitinfor WHERE OrderID=@o) ORDER BY OrderID", "@o", id);
            Assert.Equal(new[] { "5.5 1.5 0.7", "6.5 1.5 0.8" }, parts.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0]) + " " + Convert.ToDouble(r[1]) + " " + Math.Round(Convert.ToDouble(r[2]), 4)));
        }
    

        [Fact]
        public void SendAll_OfASentOrderReprintsIt_OnlyItsNewDishesWhenSoSet()
        {
            Action restore = KitchenTickets();
            try
            {
                // Runs once with the setting off and once with it on; each round makes its own
                // order.
                foreach (bool onlyNew in new[] { false, true })
                {
                    Action setting = Config("OnlyNewMenuInRePrintKitchen", onlyNew ? "1" : "0");
                    List<int> before = OrdersWith(Dishes[0]);
                    // The first Send All sends Dishes[0], so on the second send only Dishes[1] is
                    // new.
                    TestProgram.Click(NewOrder(3, Dishes[0]), "bnsendall");
                    int id = OrdersWith(Dishes[0]).Except(before).Single();
                    OpenOrder(id, "rdEditOrder");
                    AddDishes(CNN.OrderForm, Dishes[1]);
                    // Deleted so the file holds only what the second Send All prints.
                    File.Delete(Ticket);
                    TestProgram.Click(CNN.OrderForm, "bnsendall");
                    // The kitchen ticket, up to its cut; the order list printed after it on the same printer lists every dish.
                    string text = File.ReadAllText(Ticket, Encoding.GetEncoding(28591));
                    // Cut at the first "\x1dV" in the output, which leaves only the kitchen
                    // ticket.
                    text = text.Substring(0, text.IndexOf("\x1dV"));
                    Assert.Contains("G2 Dish 2", text);
                    // Setting off reprints the sent dish too; setting on leaves it out.
                    Assert.Equal(!onlyNew, text.Contains("G2 Dish 1"));
                    Assert.All(Query("SELECT finished FROM orderdetails WHERE OrderID=@o", "@o", id).Rows.Cast<DataRow>(), r => Assert.Equal(1, Convert.ToInt32(r[0])));
                    // Restored at the end of each round so the second round starts from the old
                    // value.
                    setting();
                }
            }
            finally
            {
                restore();
            }
        }
    }
}

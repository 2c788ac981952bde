/*
 * Drives the order page of the running program through its own buttons, labels and entry forms,
 * then checks the lines and totals it writes to MariaDB. MakeMenu writes a private menu once per
 * run to MariaDB and the SQLite copy and reloads it. Each fact then opens an order with StartOrder
 * or AtTable, adds dishes with AddDish, edits lines, and saves with SaveOrder or a send or pay
 * button, reading back the orders, orderdetails and related tables with Query. Config changes are
 * recorded per instance, and Dispose undoes them after each fact. The "Program" collection keeps
 * these facts from running in parallel with others in that collection, since they share one
 * program instance and its forms.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// Order entry on the order page, on a menu of its own: category 71001 with
    /// dishes G1D*, written to MariaDB and to the terminal's SQLite copy.
    /// </summary>
    [Collection("Program")]
    public class OrderEntryTests : IDisposable
    {
        /// <summary>
        /// Base id for everything this menu writes: Cat + 1 and Cat + 2 are the combo item
        /// categories, Cat + n (71002, 71003) and Cat + 10 + n (71012, 71014) are comboinfo ids,
        /// Cat + 99 (71100) is the long section, and Cat itself is also the sauce category,
        /// special, quick special and coupon id.
        /// </summary>
        const int Cat = 71001;
        /// <summary>
        /// Static, so it survives the fresh instance xUnit makes for each fact: the menu is written
        /// once per run, not once per fact.
        /// </summary>
        static bool menuMade;

        /// <summary>
        /// Writes the test menu with the same statement to MariaDB and the SQLite copy, as
        /// frmMenuSet's saves do, and reloads the menu as they do after a save.
        /// </summary>
        static void MakeMenu()
        {
            // It is set only at the end, so a MakeMenu that throws part way is run again in full
            // by the next caller; REPLACE keeps the repeated rows from doubling.
            if (menuMade) return;
            // Section 1 is the section the category below points at; AddDish reaches it through
            // the "Section0" radio button.
            Save("sections", "roomid", 1, "CnName", "Main", "enname", "Main", "enable", 1);
            Save("menucatagory", "MenuCatagoryID", Cat, "section", 1, "EnName", "G1 Mains", "CNCatagoryName", "G1 Mains");
            // Price1 10 and Price2 8.5: the facts expect 10 on a dine-in order and 8.5 on pick-up
            // and delivery orders.
            Save("submenu", "SubmenuID", "G1D1", "MenuCatagoryID", Cat, "EnDishName", "G1 Beef", "CnDishName", "G1 Beef", "Price1", 10.0, "Price2", 8.5, "taxable", 1);
            Save("submenu", "SubmenuID", "G1D2", "MenuCatagoryID", Cat, "EnDishName", "G1 Soup", "CnDishName", "G1 Soup", "Price1", 4.0, "Price2", 4.0, "taxable", 1);
            // The dish code fact types "GQA5" into quick input and expects this dish on the order
            // at 2.00.
            Save("submenu", "SubmenuID", "GQA005", "MenuCatagoryID", Cat, "EnDishName", "G1 Tea", "CnDishName", "G1 Tea", "Price1", 2.0, "Price2", 2.0, "taxable", 1);
            // A dish that brings its soup along (AutoDish).
            Save("submenu", "SubmenuID", "G1D3", "MenuCatagoryID", Cat, "EnDishName", "G1 Stew", "CnDishName", "G1 Stew", "Price1", 9.0, "Price2", 9.0, "taxable", 1, "AutoDish", "|G1D2|");
            // A combo: the combo dish opens its category of items; comboinfo names the priced
            // combo line for one and for two items.
            Save("submenu", "SubmenuID", "G1C1", "MenuCatagoryID", Cat, "EnDishName", "G1 Combo", "CnDishName", "G1 Combo", "taxable", 1, "isComboDish", 1, "nextcat", Cat + 1, "NextCatCount", 2);
            // Section 0 keeps this category out of the section's category list; it is reached only
            // through the combo dish.
            Save("menucatagory", "MenuCatagoryID", Cat + 1, "section", 0, "EnName", "G1 Combo Items", "CNCatagoryName", "G1 Combo Items");
            foreach (string item in new[] { "G1S1", "G1S2", "G1S3" })
                Save("submenu", "SubmenuID", item, "MenuCatagoryID", Cat + 1, "EnDishName", item, "CnDishName", item, "taxable", 1, "isComboDish", 1, "isSubItem", 1);
            // Two hidden priced combo lines, one per item count: G1C1X1 at 5 * 1 + 2 = 7.00 and
            // G1C1X2 at 5 * 2 + 2 = 12.00, each tied by comboinfo to its item count and category.
            for (int n = 1; n <= 2; n++)
            {
                Save("submenu", "SubmenuID", "G1C1X" + n, "MenuCatagoryID", Cat + 1, "EnDishName", "G1 Combo of " + n, "CnDishName", "G1 Combo of " + n, "Price1", 5.0 * n + 2, "Price2", 5.0 * n + 2, "taxable", 1, "isComboDish", 1, "hide", 1);
                Save("comboinfo", "id", Cat + n, "menuid", "G1C1X" + n, "itemcount", n, "categoryid", Cat + 1);
            }
            // A combo of one side or of three (none of two) from its own category.
            Save("submenu", "SubmenuID", "G1C2", "MenuCatagoryID", Cat, "EnDishName", "G1 Sides", "CnDishName", "G1 Sides", "taxable", 1, "isComboDish", 1, "nextcat", Cat + 2, "NextCatCount", 3);
            Save("menucatagory", "MenuCatagoryID", Cat + 2, "section", 0, "EnName", "G1 Side Items", "CNCatagoryName", "G1 Side Items");
            foreach (string item in new[] { "G1U1", "G1U2", "G1U3" })
                Save("submenu", "SubmenuID", item, "MenuCatagoryID", Cat + 2, "EnDishName", item, "CnDishName", item, "taxable", 1, "isComboDish", 1, "isSubItem", 1);
            // Only counts 1 and 3 exist: G1C2X1 at 3.00 and G1C2X3 at 9.00, with comboinfo ids
            // 71012 and 71014, so a two-side choice has no line of its own.
            foreach (int n in new[] { 1, 3 })
            {
                Save("submenu", "SubmenuID", "G1C2X" + n, "MenuCatagoryID", Cat + 2, "EnDishName", "G1 Sides of " + n, "CnDishName", "G1 Sides of " + n, "Price1", 3.0 * n, "Price2", 3.0 * n, "taxable", 1, "isComboDish", 1, "hide", 1);
                Save("comboinfo", "id", Cat + 10 + n, "menuid", "G1C2X" + n, "itemcount", n, "categoryid", Cat + 2);
            }
            // "per lb" with the isScale setting on makes the order page ask for a weight; the dish
            // code fact answers 1.5 and expects quantity 1.5 at 20.00.
            Save("submenu", "SubmenuID", "G1W1", "MenuCatagoryID", Cat, "EnDishName", "G1 Crab", "CnDishName", "G1 Crab", "Price1", 20.0, "Price2", 20.0, "taxable", 1, "ItemDesc", "per lb");
            Save("spcat", "spcatid", Cat, "cnname", "G1 Sauces", "enname", "G1 Sauces");
            // The 0.75 here is the fee the modify fact expects in specialdetails.subfee and in the
            // line's Fee.
            Save("special", "S_ID", Cat, "Catagory", Cat, "Content", "G1 Extra Sauce", "enContent", "G1 Extra Sauce", "p1", 0.75);
            // Written by Exec, so only MariaDB gets this row. Coupon_ID and coupon_code are both
            // 71001 through the one @p0, and custom2 '2' matches the 2.00 the coupon fact expects
            // off 12.50. The expiry is set a year past each write.
            Exec("REPLACE INTO coupon (Coupon_ID, coupon_code, name, custom1, custom2, date_added, last_modified, expiredate, active) VALUES (@p0, @p0, 'G1 Two Off', 'off coupon', '2', NOW(), NOW(), NOW() + INTERVAL 1 YEAR, 1)", Cat);
            // Reloads the program's menu tables from what was just written, as a menu screen save
            // would.
            CNN.LoadMenu();
            menuMade = true;
        }

        /// <summary>
        /// One entry per Config call: the config row, and its earlier configvalue or null when
        /// Config added the row.
        /// </summary>
        readonly List<object[]> changed = new List<object[]>();

        /// <summary>Sets a setting in the loaded config table, as the settings screen does; Dispose puts it back.</summary>
        void Config(string key, string value)
        {
            // Reads TestProgram.Master and discards the value, as StartOrder, AtTable and the
            // long-section fact also do before touching the program.
            TestProgram.Master.ToString();
            CNN.config(key);  // loads the settings, which another test may have left cleared to be read again
            // The key goes into the DataTable filter text as it stands; every key passed in this
            // class is a fixed word.
            DataRow[] rows = CNN.DTconfig.Select("configkey='" + key + "'");
            DataRow row = rows.Length > 0 ? rows[0] : CNN.DTconfig.Rows.Add();
            // Null is the mark for a row Config added. An existing row whose value is DBNull
            // stores DBNull.Value, which is not null, so Dispose writes DBNull back rather than
            // removing that row.
            changed.Add(new object[] { row, rows.Length > 0 ? row["configvalue"] : null });
            row["configkey"] = key;
            row["configvalue"] = value;
        }

        public void Dispose()
        {
            // Undoing newest first puts the first recorded value back last, so a key set twice in
            // one fact ends at its value from before the fact. Only the loaded DTconfig table
            // changes; no database row is touched.
            changed.Reverse();
            foreach (object[] c in changed)
            {
                // Rows added by Config are removed, so the key is absent again, as before.
                if (c[1] == null) CNN.DTconfig.Rows.Remove((DataRow)c[0]);
                else ((DataRow)c[0])["configvalue"] = c[1];
            }
        }

        static void Save(string table, params object[] kv)
        {
            string cols = "", pars = "";
            for (int i = 0; i < kv.Length; i += 2)
            {
                cols += (i > 0 ? "," : "") + kv[i];
                pars += (i > 0 ? "," : "") + "@p" + i;
            }
            // REPLACE overwrites a row with the same key, so rerunning MakeMenu replaces rows
            // instead of adding them. Both MariaDB and SQLite accept this statement and @-named
            // parameters.
            string sql = "REPLACE INTO " + table + " (" + cols + ") VALUES (" + pars + ")";
            // A new connection per call, closed as soon as the statement has run.
            MyDBC my = new MyDBC();
            MySqlCommand mc = new MySqlCommand(sql, my.Mysqlconn);
            for (int i = 0; i < kv.Length; i += 2) mc.Parameters.AddWithValue("@p" + i, kv[i + 1]);
            mc.ExecuteNonQuery();
            my.Mysqlconn.Close();
            // The SQLite copy runs the same text with the same values, so both stores hold the
            // same rows.
            MyDBLite lite = new MyDBLite();
            SQLiteCommand lc = new SQLiteCommand(sql, lite.Sqliteconn);
            for (int i = 0; i < kv.Length; i += 2) lc.Parameters.AddWithValue("@p" + i, kv[i + 1]);
            lc.ExecuteNonQuery();
            lite.Sqliteconn.Close();
        }

        /// <summary>Deletes the rows whose key is in that range from MariaDB and the SQLite copy.</summary>
        static void Drop(string table, string key, int from, int to)
        {
            // BETWEEN includes both ends, so Drop(table, key, n, n) deletes exactly the row with
            // key n.
            string sql = "DELETE FROM " + table + " WHERE " + key + " BETWEEN @p0 AND @p1";
            // Exec numbers its arguments @p0, @p1, matching from and to here.
            Exec(sql, from, to);
            MyDBLite lite = new MyDBLite();
            SQLiteCommand lc = new SQLiteCommand(sql, lite.Sqliteconn);
            lc.Parameters.AddWithValue("@p0", from);
            lc.Parameters.AddWithValue("@p1", to);
            lc.ExecuteNonQuery();
            lite.Sqliteconn.Close();
        }

        static void Exec(string sql, params object[] args)
        {
            MyDBC my = new MyDBC();
            MySqlCommand mc = new MySqlCommand(sql, my.Mysqlconn);
            for (int i = 0; i < args.Length; i++) mc.Parameters.AddWithValue("@p" + i, args[i]);
            mc.ExecuteNonQuery();
            my.Mysqlconn.Close();
        }

        /// <summary>
        /// Same numbering as Exec; the rows are filled into a new table before the connection is
        /// closed.
        /// </summary>
        static DataTable Query(string sql, params object[] args)
        {
            MyDBC my = new MyDBC();
            MySqlCommand mc = new MySqlCommand(sql, my.Mysqlconn);
            for (int i = 0; i < args.Length; i++) mc.Parameters.AddWithValue("@p" + i, args[i]);
            DataTable dt = new DataTable();
            new MySqlDataAdapter(mc).Fill(dt);
            my.Mysqlconn.Close();
            return dt;
        }

        /// <summary>A new order of that type from its home button.</summary>
        static frmSetOrder StartOrder(int type)
        {
            TestProgram.Master.ToString();
            // The menu must exist and be loaded before the order page builds its buttons.
            MakeMenu();
            // The home form is shown and pumped so its order type buttons exist and can be
            // clicked.
            CNN.HomeForm.Show();
            TestProgram.Pump();
            // The facts use type 0 for delivery, 1 for dine-in and 3 for pick-up, whose order page
            // shows "PickUp" and saves OrderType 3.
            TestProgram.Click(CNN.HomeForm, "btodtype" + type);
            // The click is expected to bring up the one shared order page, which every helper then
            // works on.
            return CNN.OrderForm;
        }

        /// <summary>
        /// Clicks the dish's menu button; when another list is shown, the section button and then
        /// the dish's category are clicked first.
        /// </summary>
        static void AddDish(frmSetOrder o, string dishID)
        {
            Panel menu = TestProgram.Find<Panel>(o, "palMenu");
            // When the dish's button is not on the menu panel, the page goes back to the first
            // section and to the dish's category. Combo items skip this, since clicking a combo
            // dish already shows its items.
            if (!Shown(o).Contains(dishID))
            {
                TestProgram.Find<RadioButton>(o, "Section0").PerformClick();
                // Rows.Find looks the dish up by the table's primary key; a dish missing from
                // menudatatableNoSp yields null and this line throws.
                string cat = CNN.menudatatableNoSp.Rows.Find(dishID)["MenuCatagoryID"].ToString();
                RadioButton ca = TestProgram.All(TestProgram.Find<Panel>(o, "palCata")).OfType<RadioButton>().First(r => (r.Tag as string) == cat);
                // A category that is already checked is not clicked again.
                if (!ca.Checked) ca.PerformClick();
            }
            // Buttons with empty text are left out, so only a shown button carrying the dish id is
            // clicked.
            TestProgram.All(menu).OfType<Button>().First(b => (b.Tag as string) == dishID && b.Text != "").PerformClick();
            // Lets the work queued by the click run before the caller looks at the page.
            TestProgram.Pump();
        }

        /// <summary>"Save Order" from the extra functions; returns the id of the saved order.</summary>
        static int SaveOrder(frmSetOrder o, string dishID)
        {
            TestProgram.Click(o, "btExtMenu");
            TestProgram.Click(o, "btSaveOrder");
            // The newest order holding that dish is taken as the one just saved. The dish passed
            // must be on the saved order, or the max is DBNull and Convert throws.
            return Convert.ToInt32(Query("select max(OrderID) from orderdetails where DishID=@p0", dishID).Rows[0][0]);
        }

        /// <summary>Clicks the order line's dish button in the order list.</summary>
        static void SelectLine(frmSetOrder o, int row)
        {
            // Order list buttons are named by their line index, so row 0 is the first line.
            TestProgram.All(TestProgram.Find<Panel>(o, "Pnlist")).OfType<Button>().First(b => b.Name == row.ToString()).PerformClick();
            TestProgram.Pump();
        }

        static string[] Shown(frmSetOrder o)
        {
            // The dish ids of the menu panel's shown buttons in control order; the combo fact
            // compares this array to the combo's items.
            return TestProgram.All(TestProgram.Find<Panel>(o, "palMenu")).OfType<Button>().Where(b => b.Text != "").Select(b => b.Tag as string).ToArray();
        }

        static DataTable Lines(frmSetOrder o)
        {
            // Reads the order page's private table of lines, which holds unsaved lines and their
            // deleted flags before anything is written.
            return (DataTable)typeof(frmSetOrder).GetField("OrderDetailDataTable", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>Taps the line's quantity and types the new one.</summary>
        static void EnterQuantity(frmSetOrder o, int row, string qty)
        {
            // The answer is set up before the tap that brings up the value form, so it is ready
            // when that form appears.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = qty;
                TestProgram.Click(f, "btDeliFeeOk");
            });
            // Each line's quantity button is named "Qty" plus the line index.
            TestProgram.All(TestProgram.Find<Panel>(o, "Pnlist")).OfType<Button>().First(b => b.Name == "Qty" + row).PerformClick();
            TestProgram.Pump();
        }

        /// <summary>A new dine-in order from the home button at a free table.</summary>
        static frmSetOrder AtTable(string table, string guests)
        {
            TestProgram.Master.ToString();
            // Makes sure the table exists, with its id as its shown name, which ClickTable looks
            // up.
            Exec("REPLACE INTO tablesetting (TbID, showname) VALUES (@p0, @p0)", table);
            // Drops any order held at the table from an earlier run, so the table is free.
            Exec("DELETE FROM orderntable WHERE tbID=@p0", table);
            // The cached table list is cleared and the table screen rebuilt from the database, so
            // it shows the table and its free state.
            CNN.tbdatatable.Clear();
            CNN.TableForm.initdatabase();
            // Dine-in goes to the table screen; the guest count is asked when a table is clicked,
            // so that answer is set up before ClickTable.
            StartOrder(1);
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = guests;
                TestProgram.Click(f, "btDeliFeeOk");
            });
            ClickTable(table);
            return CNN.OrderForm;
        }

        static void ClickTable(string table)
        {
            // Table controls are named by TbID, as written in AtTable.
            Tap(TestProgram.Find<Control>(CNN.TableForm, table));
        }

        /// <summary>A click on a control that is no button (table shapes, check marks).</summary>
        static void Tap(Control c)
        {
            // A hidden control fails here with its name, rather than as an unexplained assertion
            // later.
            Assert.True(c.Visible, c.Name + " is not shown");
            // OnClick is protected, so it is called by reflection; this raises Click on controls
            // that have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            TestProgram.Pump();
        }

        /// <summary>Selects the line and opens the "Dish Edit" panel (its check mark turns the panel on).</summary>
        static void DishEdit(frmSetOrder o, int row)
        {
            SelectLine(o, row);
            // Taps stop once the panel is shown. If the check mark was already on, the first tap
            // turns it off and the second turns it and the panel on again.
            for (int i = 0; i < 2 && !TestProgram.Find<Panel>(o, "palListEd").Visible; i++)
                Tap(TestProgram.Find<Control>(o, "chPopup"));
        }

        [Fact]
        public void HomePickUpButton_StartsAPickUpOrderAtTheCarryOutPrice()
        {
            // The pick-up price Price2 is expected, so the subtotal is 8.50 rather than 10.00.
            frmSetOrder o = StartOrder(3);
            Assert.Equal("PickUp", TestProgram.Find<Label>(o, "lbOrderType").Text);
            AddDish(o, "G1D1");
            int id = SaveOrder(o, "G1D1");
            DataRow order = Query("select OrderType, Subtotal from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(3, Convert.ToInt32(order["OrderType"]));
            Assert.Equal(8.5, Convert.ToDouble(order["Subtotal"]));
        }

        [Fact]
        public void DineInAtAFreeTable_HoldsTheTableWithItsGuests()
        {
            // Three guests at G1T1; the order is expected to carry numPerson 3, Price1 10.00, and
            // a status 0 orderntable row holding the table.
            frmSetOrder o = AtTable("G1T1", "3");
            Assert.True(o.Visible);
            AddDish(o, "G1D1");
            int id = SaveOrder(o, "G1D1");
            DataRow order = Query("select OrderType, numPerson, Subtotal from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(1, Convert.ToInt32(order["OrderType"]));
            Assert.Equal(3, Convert.ToInt32(order["numPerson"]));
            Assert.Equal(10.0, Convert.ToDouble(order["Subtotal"]));
            Assert.Equal(1, Query("select * from orderntable where OrderID=@p0 and tbID=@p1 and status=0", id, "G1T1").Rows.Count);
        }

        [Fact]
        public void DishCodeAndComboItems_AreAddedAtTheirPrices()
        {
            frmSetOrder o = StartOrder(3);
            // Quick input takes a dish code in place of a menu click.
            TestProgram.Click(o, "btQinput");
            TestProgram.Find<TextBox>(o, "Txtdishcode").Text = "GQA5";
            TestProgram.Click(o, "btnQuick");
            AddDish(o, "G1C1");
            // Clicking the combo dish swaps the menu panel to its three items.
            Assert.Equal(new[] { "G1S1", "G1S2", "G1S3" }, Shown(o));
            AddDish(o, "G1S1");
            AddDish(o, "G1S2");
            AddDish(o, "G1S3");
            // No scale answers here: a weighed dish asks for its weight.
            Config("isScale", "1");
            Config("ScaleUnit", "lb");
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "1.5";
                TestProgram.Click(f, "btDeliFeeOk");
            });
            AddDish(o, "G1W1");
            int id = SaveOrder(o, "GQA005");
            DataTable lines = Query("select DishID, dishprice, quantity from orderdetails where OrderID=@p0 order by indexs", id);
            // Two chosen items make G1C1X2 at 5 * 2 + 2 = 12.00, and the items themselves cost 0.
            // G1S3, a third item past NextCatCount 2, is not on the saved order.
            Assert.Equal(new[] { "GQA005", "G1C1X2", "G1S1", "G1S2", "G1W1" }, lines.Rows.Cast<DataRow>().Select(r => (string)r["DishID"]).ToArray());
            Assert.Equal(new[] { 2.0, 12.0, 0, 0, 20.0 }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["dishprice"])).ToArray());
            Assert.Equal(1.5, Convert.ToDouble(lines.Rows[4]["quantity"]));
        }

        [Fact]
        public void ComboLineTakenOffBelowASentCombo_LeavesNoCopyOfTheSentItem()
        {
            // First a one-side combo, which prices as G1C2X1, is sent to the kitchen; the table is
            // then reopened to add to the order.
            frmSetOrder o = AtTable("G1T5", "2");
            AddDish(o, "G1C2");
            AddDish(o, "G1U1");
            TestProgram.Click(o, "bnsendall");
            ClickTable("G1T5");
            // A second combo with two sides (there is no combo of two), whose line is then taken off.
            AddDish(o, "G1C2");
            AddDish(o, "G1U2");
            AddDish(o, "G1U3");
            SelectLine(o, 2);
            TestProgram.Click(o, "BnMinsOne");
            Assert.Equal(new[] { "G1C2X1", "G1U1", "G1U2", "G1U3" }, Lines(o).Rows.Cast<DataRow>().Select(r => (string)r["DishID"]).ToArray());
        }

        [Fact]
        public void ModifyADish_AddsTheSpecialAndItsFee()
        {
            frmSetOrder o = StartOrder(3);
            AddDish(o, "G1D2");
            SelectLine(o, 0);
            TestProgram.Click(o, "btExtMenu");
            TestProgram.Click(o, "btspecial");
            TestProgram.All(o).OfType<Button>().First(b => b.Text == "G1 Sauces").PerformClick();
            // rtbAdd is the method that ends up stored as methodid 1.
            TestProgram.Find<RadioButton>(o, "rtbAdd").PerformClick();
            // Special buttons are named by S_ID, so this is the 0.75 "G1 Extra Sauce" special.
            TestProgram.All(TestProgram.Find<Panel>(o, "plsp")).OfType<Button>().First(b => b.Name == Cat.ToString()).PerformClick();
            int id = SaveOrder(o, "G1D2");
            DataTable sp = Query("select specialid, methodid, subfee from specialdetails where oid=@p0", id);
            Assert.Equal(Cat, Convert.ToInt32(sp.Rows[0]["specialid"]));
            Assert.Equal(1, Convert.ToInt32(sp.Rows[0]["methodid"]));
            Assert.Equal(0.75, Convert.ToDouble(sp.Rows[0]["subfee"]));
            Assert.Equal(0.75, Convert.ToDouble(Query("select Fee from orderdetails where OrderID=@p0", id).Rows[0][0]));
        }

        [Fact]
        public void SpecialDish_IsMadeOnceAndOrderedAtItsTypedPrice()
        {
            frmSetOrder o = StartOrder(3);
            // The same special dish twice: the second time it is found again, not made anew.
            for (int i = 0; i < 2; i++)
            {
                TestProgram.Answer(f =>
                {
                    TestProgram.Find<TextBox>(f, "txtenname").Text = "G1 Market Fish";
                    TestProgram.Find<TextBox>(f, "txtp1").Text = "18.5";
                    TestProgram.Click(f, "bnOK");
                });
                TestProgram.Click(o, "bnAddSpDish");
            }
            // The program made the dish id, so it is read back from the line and checked only by
            // its prefix.
            string dish = (string)Lines(o).Rows[0]["DishID"];
            Assert.StartsWith("XXXSP", dish);
            int id = SaveOrder(o, dish);
            DataRow line = Query("select dishprice, quantity from orderdetails where OrderID=@p0", id).Rows[0];
            Assert.Equal(18.5, Convert.ToDouble(line["dishprice"]));
            // A single line of quantity 2 shows the second pass found the same dish and raised its
            // line.
            Assert.Equal(2, Convert.ToDouble(line["quantity"]));
            Assert.Equal("G1 Market Fish", Query("select EnDishName from submenu where SubmenuID=@p0", dish).Rows[0][0]);
            // One printset row means the dish was set up once, not twice. MariaDB's count(*) comes
            // back as a long, hence 1L.
            Assert.Equal(1L, Query("select count(*) from printset where DishID=@p0", dish).Rows[0][0]);
        }

        [Fact]
        public void SpecialDishPriceMistyped_IsAskedAgain()
        {
            frmSetOrder o = StartOrder(3);
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtenname").Text = "G1 River Fish";
                // "12.5.0" is not a number; the OK click brings up a message box, answered "OK",
                // and the form stays open for a second try.
                TestProgram.Find<TextBox>(f, "txtp1").Text = "12.5.0";
                MenuSetupTests.With(() => TestProgram.Click(f, "bnOK"), MenuSetupTests.Press("OK"));
                TestProgram.Find<TextBox>(f, "txtp1").Text = "12.5";
                TestProgram.Click(f, "bnOK");
            });
            TestProgram.Click(o, "bnAddSpDish");
            // Only the corrected entry adds a line.
            Assert.Equal(1, Lines(o).Rows.Count);
            Assert.Equal(12.5, Convert.ToDouble(Lines(o).Rows[0]["dishprice"]));
        }

        [Fact]
        public void QuantityRemoveVoidUnvoid()
        {
            frmSetOrder o = AtTable("G1T2", "2");
            AddDish(o, "G1D1");
            // The second click raises the same line to 2 instead of adding one, and AddOne takes
            // it to 3. The G1D2 line at quantity 1 goes when reduced by one, leaving "G1D1x3".
            AddDish(o, "G1D1");
            SelectLine(o, 0);
            TestProgram.Click(o, "BnAddOne");
            AddDish(o, "G1D2");
            SelectLine(o, 1);
            TestProgram.Click(o, "BnMinsOne");
            Assert.Equal("G1D1x3", string.Join(",", Lines(o).Rows.Cast<DataRow>().Select(r => r["DishID"] + "x" + r["quantity"])));
            // Sent to the kitchen, then taken up again from its table: a sent dish is voided.
            TestProgram.Click(o, "bnsendall");
            ClickTable("G1T2");
            // Once sent, a quantity of 0 keeps the line and marks it deleted rather than removing
            // it.
            EnterQuantity(o, 0, "0");
            Assert.True(CNN.GetBoolean(Lines(o).Rows[0]["deleted"]));
            DishEdit(o, 0);
            TestProgram.Click(o, "btUnVoid");
            Assert.False(CNN.GetBoolean(Lines(o).Rows[0]["deleted"]));
            EnterQuantity(o, 0, "2");
            int id = SaveOrder(o, "G1D1");
            // The three sent portions are saved as a live line of 2 and a voided line of 1.
            Assert.Equal(new[] { "G1D1 2 0", "G1D1 1 1" }, Query("select DishID, quantity, deleted from orderdetails where OrderID=@p0 order by indexs", id).Rows.Cast<DataRow>()
                .Select(r => r["DishID"] + " " + Convert.ToDouble(r["quantity"]) + " " + r["deleted"]).ToArray());
        }

        [Fact]
        public void SumDishQuantity_LeavesAVoidedLineOutOfTheSum()
        {
            frmSetOrder o = AtTable("G1T4", "2");
            AddDish(o, "G1D1");
            TestProgram.Click(o, "bnsendall");
            ClickTable("G1T4");
            // Voids the sent line; the new G1D1 below it is a second, unsent line.
            EnterQuantity(o, 0, "0");
            AddDish(o, "G1D1");
            DishEdit(o, 1);
            TestProgram.Click(o, "btSumDishQty");
            // The voided line keeps its quantity and flag, and the live line stays at 1, since the
            // void is not summed in.
            Assert.Equal(new[] { "G1D1 1 True", "G1D1 1 False" }, Lines(o).Rows.Cast<DataRow>()
                .Select(r => r["DishID"] + " " + Convert.ToDouble(r["quantity"]) + " " + CNN.GetBoolean(r["deleted"])).ToArray());
        }

        [Fact]
        public void SplitTagOnASentOrder_TagsUpToTheTappedDish()
        {
            frmSetOrder o = AtTable("G1T3", "2");
            AddDish(o, "G1D1");
            AddDish(o, "G1D2");
            AddDish(o, "GQA005");
            TestProgram.Click(o, "bnsendall");
            ClickTable("G1T3");
            DishEdit(o, 1);
            TestProgram.Click(o, "btSubOrderTag");
            int id = SaveOrder(o, "GQA005");
            Assert.Equal(new[] { "G1D1 1", "G1D2 1", "GQA005 0" }, Query("select DishID, SplitID from orderdetails where OrderID=@p0 order by indexs", id).Rows.Cast<DataRow>()
                .Select(r => r["DishID"] + " " + r["SplitID"]).ToArray());
        }

        [Fact]
        public void SubOrderTagOnADeliveryOrder_SplitsTheWholeTipWithTheDeliveryCharge()
        {
            frmSetOrder o = StartOrder(0);
            AddDish(o, "G1D1");
            AddDish(o, "G1D2");
            // Two answers in order: 3 for the delivery fee form, then 10 (percent) for the tip
            // form, matching the two label taps.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "3";
                TestProgram.Click(f, "btDeliFeeOk");
            }, f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "10";
                TestProgram.Click(f, "btDeliFeeOk");
            });
            Tap(TestProgram.Find<Label>(o, "lblDelievery"));
            Tap(TestProgram.Find<Label>(o, "lblTipDel"));
            DishEdit(o, 0);
            TestProgram.Click(o, "btSubOrderTag");
            TestProgram.Click(o, "bnsendall");
            // 10% of 8.50 + 4.00 + 3.00 delivery; the two orders share the delivery charge.
            int id = Convert.ToInt32(Query("select max(OrderID) from orderdetails where DishID=@p0", "G1D2").Rows[0][0]);
            DataTable parts = Query("select Subtotal, dcharge, Gratuity from orders where OrderID=@p0 or OrderID in (select NewID from splitinfor where OrderID=@p0) order by OrderID", id);
            // Each order takes 1.50 of the 3.00 delivery charge. The tip is 10% of 8.50 + 4.00 +
            // 3.00 = 1.55, split as 10% of 4.00 + 1.50 = 0.55 and the rest, 1.00. The split order
            // has the higher id and sorts last.
            Assert.Equal(new[] { "4 1.5 0.55", "8.5 1.5 1" }, parts.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r[0]) + " " + Convert.ToDouble(r[1]) + " " + Math.Round(Convert.ToDouble(r[2]), 4)).ToArray());
        }

        [Fact]
        public void AddOneToADishWhoseLinkedDishWasRemoved_RaisesOnlyThatDish()
        {
            frmSetOrder o = StartOrder(3);
            AddDish(o, "G1D3");
            // Adding G1D3 also adds G1D2 from its AutoDish list.
            Assert.Equal("G1D3x1,G1D2x1", string.Join(",", Lines(o).Rows.Cast<DataRow>().Select(r => r["DishID"] + "x" + r["quantity"])));
            SelectLine(o, 1);
            // Takes the linked soup line off; the AddOne after it must not bring it back.
            TestProgram.Click(o, "BnMinsOne");
            SelectLine(o, 0);
            TestProgram.Click(o, "BnAddOne");
            Assert.Equal("G1D3x2", string.Join(",", Lines(o).Rows.Cast<DataRow>().Select(r => r["DishID"] + "x" + r["quantity"])));
        }

        [Fact]
        public void CategoryArrow_ReachesEveryCategoryOfALongSection()
        {
            // A section of its own (71100) with 40 categories (71101-71140), removed again after:
            // 20 buttons a page, 18 of them categories, so page 2 ends at the 36th.
            const int Section = Cat + 99;
            TestProgram.Master.ToString();
            try
            {
                Save("sections", "roomid", Section, "CnName", "G1 Long", "enname", "G1 Long", "enable", 1);
                // Forty categories in one section, more than two pages hold.
                for (int n = 1; n <= 40; n++)
                    Save("menucatagory", "MenuCatagoryID", Section + n, "section", Section, "EnName", "G1 Cat" + n, "CNCatagoryName", "G1 Cat" + n);
                CNN.LoadMenu();
                // Tells the order page to rebuild its buttons from the reloaded menu when it is
                // next shown.
                CNN.OrderForm.ReLoad = true;
                frmSetOrder o = StartOrder(3);
                Panel cata = TestProgram.Find<Panel>(o, "palCata");
                TestProgram.All(o).OfType<RadioButton>().First(r => r.Text == "G1 Long").PerformClick();
                HashSet<string> seen = new HashSet<string>();
                // "=>" is pressed until it no longer turns the page.
                while (seen.Count < 40)
                {
                    int before = seen.Count;
                    List<RadioButton> page = TestProgram.All(cata).OfType<RadioButton>().ToList();
                    seen.UnionWith(page.Where(r => r.Text.StartsWith("G1 Cat")).Select(r => r.Text));
                    if (seen.Count == before) break;
                    // On a page that still leaves names unseen but has no "=>" button, First
                    // throws.
                    page.First(r => r.Text == "=>").PerformClick();
                    TestProgram.Pump();
                }
                Assert.Equal(40, seen.Count);
            }
            finally
            {
                // Removes the long section from both stores and reloads, so later facts see the
                // usual menu.
                Drop("menucatagory", "MenuCatagoryID", Section + 1, Section + 40);
                Drop("sections", "roomid", Section, Section);
                CNN.LoadMenu();
                CNN.OrderForm.ReLoad = true;
            }
        }

        [Fact]
        public void QuickModifierPanel_ShowsSevenMethodsInItsLastRowAndDisposesTheOldButtons()
        {
            Config("QuickSpecialAlonePlnel", "1");
            // The menu must exist before the quick special row that points at its category and
            // special.
            MakeMenu();
            try
            {
                // Links category Cat to special Cat with method 1, so choosing that category fills
                // the quick modifier panel.
                Save("quickspecial", "id", Cat, "menucatid", Cat, "methodid", 1, "specialid", Cat);
                CNN.LoadMenu();
                CNN.OrderForm.ReLoad = true;
                frmSetOrder o = StartOrder(3);
                Panel qsp = TestProgram.Find<Panel>(o, "palQuickSp2");
                List<Button> old = null;
                // The category is chosen twice, its section first so that it loads again.
                for (int i = 0; i < 2; i++)
                {
                    // The first pass's buttons are kept, so after the category is loaded again
                    // each can be checked as disposed.
                    if (i == 1) old = qsp.Controls.OfType<Button>().ToList();
                    TestProgram.Find<RadioButton>(o, "Section0").PerformClick();
                    TestProgram.All(TestProgram.Find<Panel>(o, "palCata")).OfType<RadioButton>().First(r => (r.Tag as string) == Cat.ToString()).PerformClick();
                    TestProgram.Pump();
                }
                Assert.Contains(qsp.Controls.OfType<Button>(), b => b.Text.Contains("G1 Extra Sauce"));
                Assert.All(old, b => Assert.True(b.IsDisposed, b.Name));
                // The seven method buttons stay inside the panel.
                Assert.All(Enumerable.Range(0, 7).Select(n => qsp.Controls["mSp" + n]), b => Assert.True(b.Bottom <= qsp.Height && b.Right <= qsp.Width, b.Name + " " + b.Bounds));
            }
            finally
            {
                // The quick special row goes even when an assertion fails; the setting itself is
                // put back by Dispose.
                Drop("quickspecial", "id", Cat, Cat);
                CNN.LoadMenu();
                CNN.OrderForm.ReLoad = true;
            }
        }

        [Fact]
        public void OrderDiscount_TakesThePercentOffTheOrder()
        {
            frmSetOrder o = StartOrder(3);
            AddDish(o, "G1D1");
            AddDish(o, "G1D2");
            // The discount form is answered with its 20% button.
            TestProgram.Answer(f => TestProgram.Click(f, "bn20pc"));
            Tap(TestProgram.Find<Label>(o, "lblDiscountNew"));
            // 20% of 8.50 + 4.00 = 12.50 is 2.50, shown as "-2.50".
            Assert.Equal("-2.50", TestProgram.Find<Label>(o, "lblDiscountNew").Text);
            int id = SaveOrder(o, "G1D2");
            DataRow order = Query("select Subtotal, discount from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(12.5, Convert.ToDouble(order["Subtotal"]));
            Assert.Equal(2.5, Convert.ToDouble(order["discount"]));
        }

        [Fact]
        public void DishDiscountFreeDishAndEmployeeMeal()
        {
            // The order page reads this setting when it loads, so it loads again.
            Config("EnableEmployeeDish", "1");
            // ReLoad makes the order page read the setting again before this order starts.
            CNN.OrderForm.ReLoad = true;
            frmSetOrder o = StartOrder(3);
            AddDish(o, "G1D1");
            AddDish(o, "G1D2");
            AddDish(o, "GQA005");
            DishEdit(o, 0);
            TestProgram.Answer(f => TestProgram.Click(f, "bn20pc"));
            TestProgram.Click(o, "btDishDisc");
            DishEdit(o, 1);
            TestProgram.Click(o, "btFreeDish");
            DishEdit(o, 2);
            TestProgram.Click(o, "btEmpDish");
            int id = SaveOrder(o, "GQA005");
            // G1D1 takes the dish discount, G1D2 is free, and GQA005 is an employee meal, which is
            // saved with freedish 1 as well as empdish 1.
            Assert.Equal(new[] { "0 0", "1 0", "1 1" }, Query("select freedish, empdish from orderdetails where OrderID=@p0 order by indexs", id).Rows.Cast<DataRow>()
                .Select(r => r["freedish"] + " " + r["empdish"]).ToArray());
            DataRow order = Query("select Subtotal, discount from orders where OrderID=@p0", id).Rows[0];
            // Only G1D1's 8.50 is left in the subtotal, and the discount is 20% of it, 1.70.
            Assert.Equal(8.5, Convert.ToDouble(order["Subtotal"]));
            Assert.Equal(1.7, Convert.ToDouble(order["discount"]), 5);
        }

        [Fact]
        public void Coupon_TakesItsAmountOffWhatIsPaid()
        {
            // The order page reads this setting when it loads, so it loads again.
            Config("CouponVersion", "1");
            // The coupon setting is read when the page loads, so it loads again.
            CNN.OrderForm.ReLoad = true;
            frmSetOrder o = StartOrder(3);
            AddDish(o, "G1D1");
            AddDish(o, "G1D2");
            TestProgram.Click(o, "btnPay");
            // The code form is answered with the coupon code 71001.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtInput").Text = Cat.ToString();
                TestProgram.Click(f, "bnOK");
            });
            // Setting Checked raises the checkbox's change handling, which brings up the code form
            // answered above.
            TestProgram.Find<CheckBox>(o, "chkCoupon").Checked = true;
            TestProgram.Pump();
            // 8.50 + 4.00 = 12.50 less the 2.00 coupon leaves 10.50 to pay.
            Assert.Equal("10.50", TestProgram.Find<TextBox>(o, "txtUnPaid").Text);
            // Confirming pays and saves the order; it is found by its G1D2 line.
            TestProgram.Click(o, "bnconfirm");
            int id = Convert.ToInt32(Query("select max(OrderID) from orderdetails where DishID=@p0", "G1D2").Rows[0][0]);
            DataRow order = Query("select couponTotal, CouponCodes, paidamount from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(2.0, Convert.ToDouble(order["couponTotal"]));
            Assert.Equal(Cat.ToString(), order["CouponCodes"]);
            Assert.Equal(10.5, Convert.ToDouble(order["paidamount"]));
        }

        [Fact]
        public void DeliveryFeeTipOtherChargeAndTaxExemption_AreKeptOnTheOrder()
        {
            // A fixed other charge of 1.25 named "G1 Service", restored by Dispose.
            Config("OtherChargeText", "G1 Service");
            Config("OtherChargeFixedValue", "1.25");
            frmSetOrder o = StartOrder(0);
            AddDish(o, "G1D1");
            // As in the delivery split fact: 3 for the delivery fee, then 10% for the tip.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "3";
                TestProgram.Click(f, "btDeliFeeOk");
            }, f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "10";
                TestProgram.Click(f, "btDeliFeeOk");
            });
            Tap(TestProgram.Find<Label>(o, "lblDelievery"));
            Tap(TestProgram.Find<Label>(o, "lblTipDel"));
            TestProgram.Click(o, "bnSplitPackager");
            // Tapping the tax label is expected to save the order with taxable 0.
            Tap(TestProgram.Find<Label>(o, "lblTax"));
            int id = SaveOrder(o, "G1D1");
            DataRow order = Query("select dcharge, Gratuity, OtherCharge, taxable from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(3.0, Convert.ToDouble(order["dcharge"]));
            // The tip is 10% of 8.50 + 3.00 = 1.15; the 1.25 other charge is not part of it.
            Assert.Equal(1.15, Convert.ToDouble(order["Gratuity"]), 5);
            Assert.Equal(1.25, Convert.ToDouble(order["OtherCharge"]));
            Assert.Equal(0, Convert.ToInt32(order["taxable"]));
        }
    }
}

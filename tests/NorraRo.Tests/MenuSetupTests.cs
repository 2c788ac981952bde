/*
 * Drives the program's menu setup, system settings, terminal-settings transfer and back-office
 * order screens through their real forms, then checks what each screen saved. Values are checked
 * in the server's MySQL tables, the terminal's SQLite copies and the static CNN copies. Tests
 * reach a screen through InManage, which logs a manager in on the home form and opens frmManage2.
 * Modal dialogs that a click opens are answered by With, which watches for them on a timer and
 * gives each new one the next queued answer. Names get the run's Stamp as a suffix, so each query
 * picks the row this run created. Each test also undoes what it changed in try/finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// xUnit runs test classes that share a collection name one after another, never in parallel.
    /// Every test here drives the same static CNN state and the same Application.OpenForms, so they
    /// cannot overlap.
    /// </summary>
    [Collection("Program")]
    public class MenuSetupTests
    {
        /// <summary>
        /// Time of day down to milliseconds, e.g. 14:03:07.123 gives "140307123". It is computed
        /// once per process and appended to every name the tests create, so lookups by name find
        /// this run's rows and not rows an earlier run left behind.
        /// </summary>
        static readonly string Stamp = DateTime.Now.ToString("HHmmssfff");
        /// <summary>
        /// Password of the manager that EnsureManager makes sure exists; InManage answers the
        /// manager login with it.
        /// </summary>
        const string ManagerPass = "g6mgr4417";

        /// <summary>A manager of this test class, made once, with its own password.</summary>
        internal static void EnsureManager()
        {
            // Inserts only when no current employee (enddate null) has this password, so repeated
            // runs reuse one row. The new staffid is max+1; coalesce turns an empty table's null
            // max into 0, so the first row gets 1.
            if (Scalar("select count(*) from employee where password=@p and enddate is null", "@p", ManagerPass) == 0)
                Exec("insert into employee (staffid, fname, role, password) select coalesce(max(staffid), 0) + 1, 'G6 Manager', 0, @p from employee", "@p", ManagerPass);
            CNN.emdatatable.Clear(); // frmLogin reloads the staff it has not loaded
        }

        /// <summary>
        /// Opens frmManOrder as the owner does: the hidden chord Shift+Alt+Ctrl, F5 opens the password box;
        /// the passphrase, a click on the corner label and the owner's login (staff 0, a manager) open it.
        /// </summary>
        static Form OpenBackOffice(frmMaster master)
        {
            // REPLACE deletes any row with the same key before inserting, so staff 0 ends up with
            // exactly this name, role and password whatever an earlier run left. Clearing
            // emdatatable right after makes the login reload the staff list and see the row.
            Exec("replace into employee (staffid, fname, role, password) values (0, 'G6 Owner', 0, 'g6own4418')");
            CNN.emdatatable.Clear();
            // The key handler is private, so reflection reaches it. It is invoked once per key in
            // chord order, with master as sender and a fresh KeyEventArgs each time, as if the
            // keys were pressed in turn.
            MethodInfo keyDown = typeof(frmMaster).GetMethod("frmMaster_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (Keys k in new[] { Keys.ShiftKey, Keys.Menu, Keys.ControlKey, Keys.F5 })
                keyDown.Invoke(master, new object[] { master, new KeyEventArgs(k) });
            // The passphrase is CNN.UserPass with a suffix appended, typed into the box the chord
            // revealed.
            Find<TextBox>(master, "txtTest").Text = CNN.UserPass + "4111";
            CNN.isLogin = false; // the owner logs in for the back office
            // Label has no PerformClick, so the protected Control.OnClick is called by reflection.
            // The click opens frmLogin modally, and With answers it with the owner's password.
            With(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<Label>(master, "lbMini"), new object[] { EventArgs.Empty }), Login("g6own4418"));
            // Single throws unless exactly one frmManOrder is open, so a login that failed, or a
            // back office left open by an earlier test, fails here.
            return Application.OpenForms.OfType<frmManOrder>().Single();
        }

        /// <summary>
        /// Returns -1 when the query yields no row or a NULL. Callers tell a missing row apart by
        /// checks such as id &gt; 0 or qsp &gt;= 0. Convert.ToInt64 accepts whatever integer or
        /// decimal type MySQL returns, e.g. count(*) or an id column.
        /// </summary>
        internal static long Scalar(string sql, params object[] args)
        {
            using (MySqlCommand cmd = Command(sql, args))
            {
                object o = cmd.ExecuteScalar();
                // The using block disposes only the command; the connection Command opened for it
                // is closed here.
                cmd.Connection.Close();
                return o == null || o is DBNull ? -1 : Convert.ToInt64(o);
            }
        }

        /// <summary>
        /// Same path as Scalar, but returns the value as text, with null for no row or NULL.
        /// Callers compare exact strings such as "7.5".
        /// </summary>
        internal static string Text(string sql, params object[] args)
        {
            using (MySqlCommand cmd = Command(sql, args))
            {
                object o = cmd.ExecuteScalar();
                cmd.Connection.Close();
                return o == null || o is DBNull ? null : o.ToString();
            }
        }

        /// <summary>
        /// Runs a statement on its own connection and closes it again; the affected row count is
        /// not used.
        /// </summary>
        internal static void Exec(string sql, params object[] args)
        {
            using (MySqlCommand cmd = Command(sql, args))
            {
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
        }

        static MySqlCommand Command(string sql, object[] args)
        {
            MySqlCommand cmd = new MySqlCommand(sql, new MyDBC().Mysqlconn);
            for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
            return cmd;
        }

        /// <summary>Answers frmLogin with a password, as typed on its keypad.</summary>
        internal static Action<Form> Login(string password)
        {
            // The returned answer for With fills frmLogin's password box and presses its Enter
            // button, the same path as the on-screen keypad. The cast fails if the dialog that
            // came up is not a frmLogin.
            return f => { ((frmLogin)f).txtpw.Text = password; TestProgram.Click(f, "btnEn"); };
        }

        /// <summary>Clicks the button of that text on a message box (frmShowMess or MessageBox).</summary>
        internal static Action<Form> Press(string text)
        {
            // Ampersands are removed before comparing, so a mnemonic caption like "&Yes" matches
            // "Yes". Only visible buttons count. First throws when none matches, and With reports
            // that as an error while answering a dialog.
            return f => TestProgram.All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text && b.Visible).PerformClick();
        }

        /// <summary>Home -> System Management (manager login) -> frmManage2, then its button opens dialogs, used in turn.</summary>
        internal static void InManage(string button, params Action<Form>[] uses)
        {
            Form master = TestProgram.Master;
            // The manager must exist before the login that the bnManage click opens; otherwise the
            // queued password is refused.
            EnsureManager();
            CNN.HomeForm.Show();
            With(() => TestProgram.Click(CNN.HomeForm, "bnManage"), Login(ManagerPass));
            // Last picks the newest frmManage2 in case an older one is still open.
            frmManage2 manage = Application.OpenForms.OfType<frmManage2>().Last();
            // Wraps each answer so its dialog is closed even when the answer throws or leaves it
            // open. That ends the dialog's modal loop, so the button click returns and any later
            // dialog can appear for the next answer.
            Action<Form>[] answers = uses.Select(use => (Action<Form>)(f => { try { use(f); } finally { if (!f.IsDisposed) f.Close(); } })).ToArray();
            // The finally closes frmManage2 even when an assertion inside an answer failed, so the
            // next test starts from the home form.
            try { With(() => TestProgram.Click(manage, button), answers); }
            finally { manage.Close(); }
        }

        /// <summary>
        /// Runs act and answers the modal dialogs it opens, in turn. Each call has a timer of its own, since
        /// Mono does not fire a timer again while its Tick runs, and an answer may open dialogs of its own.
        /// </summary>
        internal static void With(Action act, params Action<Form>[] answers)
        {
            // Starts the shared watchdog on first use only, so a dialog no one answers is closed
            // after 15 s instead of blocking the test.
            Watch();
            Queue<Action<Form>> next = new Queue<Action<Form>>(answers);
            // Forms already open before act are marked seen, so only dialogs that act opens are
            // given answers.
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception error = null;
            // This is a Windows Forms timer, so Tick runs on the UI thread from the message loop
            // that a dialog's ShowDialog runs while act is still inside the click.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // Once every answer is used, later dialogs are left to the watchdog and are
                // reported as stray.
                if (next.Count == 0) return;
                // Takes the first visible modal form not yet handled. It is marked seen before its
                // answer runs, because an answer may start a nested With whose own ticks could
                // otherwise pick it up again.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.Visible && !seen.Contains(o));
                if (f == null) return;
                seen.Add(f);
                // Pump lets the dialog finish loading before its controls are used. Answers are
                // dequeued in the order the dialogs appear, not matched by form type.
                try { TestProgram.Pump(); next.Dequeue()(f); }
                catch (Exception e) { if (error == null) error = e; if (!f.IsDisposed) f.Close(); }
            };
            timer.Start();
            // act runs synchronously; it returns only once every modal dialog it opened has
            // closed.
            try { act(); }
            finally { timer.Dispose(); }
            if (error != null) throw new Exception("answering a dialog", error);
            // stray is shared with the watchdog and reset here, so a dialog closed for timing out
            // fails this With only, not every later one.
            string unanswered = stray;
            stray = null;
            Assert.True(unanswered == null, "unanswered dialog: " + unanswered);
            // A leftover answer means a dialog the test expected never opened, e.g. DeleteCategory
            // queues two Yes answers for a category that asked only once.
            Assert.True(next.Count == 0, next.Count + " dialog(s) never came up");
        }

        /// <summary>
        /// New category on frmMenuSet (New, name, Save), then selected; returns its id. On an empty
        /// menu the screen opens on a new category already, and New changes nothing.
        /// </summary>
        static long NewCategory(Form f, string name)
        {
            // Saving writes the category to menucatagory, where it is then looked up by its
            // English name. Scalar returns -1 when it is missing, which fails the id > 0 check.
            TestProgram.Click(f, "btNewCata");
            Find<TextBox>(f, "txtEnglish").Text = name;
            TestProgram.Click(f, "btSave");
            long id = Scalar("select MenuCatagoryID from menucatagory where EnName=@n", "@n", name);
            Assert.True(id > 0);
            // Category radio buttons carry their id as a string Tag; checking the new one makes it
            // the category that NewDish and the other edits act on.
            TestProgram.All(f).OfType<RadioButton>().First(r => id.ToString().Equals(r.Tag)).Checked = true;
            return id;
        }

        /// <summary>New dish in the selected category: its first blank cell, name, price, Save.</summary>
        static string NewDish(Form f, long cat, string name, string price)
        {
            // Empty dish cells are the "bn" + digit buttons whose Tag is an empty string; the
            // lowest TabIndex is the first free cell of the selected category.
            TestProgram.All(f).OfType<Button>().Where(b => b.Name.StartsWith("bn") && b.Name.Length > 2 && char.IsDigit(b.Name[2]) && "".Equals(b.Tag))
                .OrderBy(b => b.TabIndex).First().PerformClick();
            // The edit group's caption, in the program's current language, shows that the editor
            // switched to a new dish before the fields are filled in.
            Assert.Equal(CNN.funcLang("New Menu"), Find<GroupBox>(f, "gbMenuEdit").Text);
            Find<TextBox>(f, "txtEnMenu").Text = name;
            Find<TextBox>(f, "txtEatInPrice").Text = price;
            Find<TextBox>(f, "txtTakeOutPrice").Text = price;
            TestProgram.Click(f, "beMenuSave");
            // The lookup also filters by category, so the same name in another category is not
            // picked up.
            string dish = Text("select SubmenuID from submenu where EnDishName=@n and MenuCatagoryID=@c", "@n", name, "@c", cat);
            Assert.NotNull(dish);
            return dish;
        }

        /// <summary>Off the category and back onto it, as a user brings up its editor again.</summary>
        static void CategoryEdit(Form f, long id)
        {
            // Only the category buttons, named with "Ca", are searched, because other radio
            // buttons on the form may carry numeric Tags too.
            RadioButton cat = TestProgram.All(f).OfType<RadioButton>().First(r => r.Name.StartsWith("Ca") && id.ToString().Equals(r.Tag));
            // Setting Checked to the value it already has raises no CheckedChanged. Clearing it
            // first guarantees the event, and with it the reload of the category editor.
            cat.Checked = false;
            cat.Checked = true;
        }

        /// <summary>Deletes the category and its dishes (both questions answered Yes).</summary>
        static void DeleteCategory(Form f, long id)
        {
            CategoryEdit(f, id);
            // Reads the program's in-memory menu table. A category that still has dishes asks
            // twice before deleting, an empty one asks once; the number of answers queued must
            // match exactly, or With fails.
            bool dishes = CNN.menudatatable.Select("MenuCatagoryID=" + id).Length > 0;
            With(() => TestProgram.Click(f, "btDeleCata"), dishes ? new[] { Press("Yes"), Press("Yes") } : new[] { Press("Yes") });
            // Checks the server copy, so a delete that only updated the screen fails the test.
            Assert.Equal(0, Scalar("select count(*) from menucatagory where MenuCatagoryID=@i", "@i", id));
        }

        /// <summary>
        /// One watchdog timer is created on the first With call and serves every later call and
        /// test; it is never stopped.
        /// </summary>
        static Timer watchdog;
        /// <summary>
        /// First time each modal form was seen open, keyed by form instance, so every new dialog
        /// gets its own 15 s window.
        /// </summary>
        static readonly Dictionary<Form, DateTime> shownAt = new Dictionary<Form, DateTime>();
        /// <summary>
        /// Type name and caption of the last dialog the watchdog closed. With reads it and resets
        /// it to null after each call.
        /// </summary>
        static string stray;

        /// <summary>Closes a dialog no answer came for within 15 s (and With then fails), so a test never hangs.</summary>
        static void Watch()
        {
            if (watchdog != null) return;
            watchdog = new Timer();
            // Every 500 ms, each open modal dialog is noted the first time it is seen. A dialog
            // first seen at time t is closed on the first tick that finds it open more than 15 s
            // later.
            watchdog.Interval = 500;
            watchdog.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(o => o.Modal && o.Visible).ToArray())
                {
                    DateTime at;
                    if (!shownAt.TryGetValue(f, out at)) shownAt[f] = DateTime.Now;
                    else if ((DateTime.Now - at).TotalSeconds > 15)
                    {
                        stray = f.GetType().Name + " " + f.Text;
                        f.Close();
                    }
                }
            };
            watchdog.Start();
        }

        /// <summary>
        /// Shorthand that forwards to TestProgram.Find with the same type and name.
        /// </summary>
        static T Find<T>(Control f, string name) where T : Control { return TestProgram.Find<T>(f, name); }

        [Fact]
        public void AddEditDeleteMenuCategory()
        {
            string name = "G6Cat" + Stamp;
            // id is captured outside the answer. If frmMenuSet never opened, the answer never ran,
            // and the check after InManage fails with id still 0.
            long id = 0;
            InManage("btMenuSet", f =>
            {
                id = NewCategory(f, name);
                // Saving again with a changed name while the same category is selected must update
                // that row, which the query by its id confirms.
                Find<TextBox>(f, "txtEnglish").Text = name + "E";
                TestProgram.Click(f, "btSave");
                Assert.Equal(name + "E", Text("select EnName from menucatagory where MenuCatagoryID=@i", "@i", id));

                // Deleting inside the answer leaves no category behind; DeleteCategory asserts
                // that the row is gone.
                DeleteCategory(f, id);
            });
            Assert.True(id > 0);
        }

        [Fact]
        public void CategorySavedWithTheJumpBoxTicked_ReachesTheTerminalCopy()
        {
            string name = "G6JumpCat" + Stamp;
            InManage("btMenuSet", f =>
            {
                // The try/finally deletes the category even when the terminal copy check fails.
                long id = NewCategory(f, name);
                try
                {
                    // The jump box sits in the dish editor; ticked there, it goes with the next category save.
                    Find<CheckBox>(f, "chbJump").Checked = true;
                    Find<TextBox>(f, "txtEnglish").Text = name + "E";
                    TestProgram.Click(f, "btSave");
                    // Reads the terminal's SQLite copy through MyDBLite, not the MySQL server, to
                    // show that the category save reached the local copy too.
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("select EnName from menucatagory where MenuCatagoryID=@i", new MyDBLite().Sqliteconn))
                    {
                        cmd.Parameters.AddWithValue("@i", id);
                        object en = cmd.ExecuteScalar();
                        cmd.Connection.Close();
                        // en is an object; Assert.Equal compares with Equals, so it passes only
                        // when SQLite returned a string equal to the saved name.
                        Assert.Equal(name + "E", en);
                    }
                }
                finally { DeleteCategory(f, id); }
            });
        }

        [Fact]
        public void AddEditDeleteMenuItem()
        {
            string name = "G6Dish" + Stamp;
            InManage("btMenuSet", f =>
            {
                long cat = NewCategory(f, "G6DishCat" + Stamp);
                string dish = NewDish(f, cat, name, "7.5");
                // The price is read back as text and compared exactly.
                Assert.Equal("7.5", Text("select Price1+0 from submenu where SubmenuID=@d", "@d", dish));

                // Dish buttons carry their SubmenuID as Tag. Clicking one loads that dish into the
                // editor, and the name check confirms the right dish was loaded.
                TestProgram.All(f).OfType<Button>().First(b => dish.Equals(b.Tag)).PerformClick();
                Assert.Equal(name, Find<TextBox>(f, "txtEnMenu").Text);
                Find<TextBox>(f, "txtEatInPrice").Text = "9.25";
                // Only the eat-in price is changed, so the save must update Price1 of the same
                // dish instead of adding another.
                TestProgram.Click(f, "beMenuSave");
                Assert.Equal("9.25", Text("select Price1+0 from submenu where SubmenuID=@d", "@d", dish));

                TestProgram.All(f).OfType<Button>().First(b => dish.Equals(b.Tag)).PerformClick();
                // Clicking the dish first selects it, so Delete acts on it and asks once; the
                // count then confirms the row is gone.
                With(() => TestProgram.Click(f, "btMenuDele"), Press("Yes"));
                Assert.Equal(0, Scalar("select count(*) from submenu where SubmenuID=@d", "@d", dish));
                DeleteCategory(f, cat);
            });
        }

        [Fact]
        public void BatchPrice()
        {
            InManage("btMenuSet", f =>
            {
                long cat = NewCategory(f, "G6BatCat" + Stamp);
                string dish = NewDish(f, cat, "G6BatDish" + Stamp, "5");
                // btBatPrice opens the batch grid modally, so it is driven as an answer and closed
                // by the answer itself.
                With(() => TestProgram.Click(f, "btBatPrice"), b =>
                {
                    DataGridView grid = Find<DataGridView>(b, "dgPrice");
                    // Finds the dish's row by its submenuid cell. The cell value must be a string
                    // equal to the id for Equals to match.
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => dish.Equals(r.Cells["submenuid"].Value));
                    row.Cells["Price1"].Value = 12.5;
                    TestProgram.Click(b, "btSave");
                    b.Close();
                });
                Assert.Equal("12.5", Text("select Price1+0 from submenu where SubmenuID=@d", "@d", dish));
                // Price2 was "5" when created and was not edited in the grid, so it must still be
                // "5": the batch save wrote only the changed cell.
                Assert.Equal("5", Text("select Price2+0 from submenu where SubmenuID=@d", "@d", dish));
                DeleteCategory(f, cat);
            });
        }

        [Fact]
        public void ComboDish()
        {
            InManage("btMenuSet", f =>
            {
                long cat = NewCategory(f, "G6ComboCat" + Stamp);
                string main = NewDish(f, cat, "G6ComboMain" + Stamp, "10");
                string sub = NewDish(f, cat, "G6ComboSub" + Stamp, "0");
                // frmComboDish opens without a modal loop: the click returns and the form is
                // looked up among open forms and driven directly, not through With.
                TestProgram.Click(f, "btComboDish");
                Form c = Application.OpenForms.OfType<frmComboDish>().Single();
                try
                {
                    // Pump lets the form finish loading its lists before they are read.
                    TestProgram.Pump();
                    ComboBox cbo = Find<ComboBox>(c, "cboCategory");
                    // Rows.Find looks the category up by the table's primary key, and its position
                    // in the table becomes the combo's index, so the combo's items are expected in
                    // table row order.
                    cbo.SelectedIndex = ((DataTable)cbo.DataSource).Rows.IndexOf(((DataTable)cbo.DataSource).Rows.Find(cat));
                    DataGrid dg = Find<DataGrid>(c, "dg");
                    DataView dv = (DataView)dg.DataSource;

                    // Row maps the dish id to its position in the grid's DataView, so the edit
                    // applies to that dish whatever order the view shows.
                    dg.CurrentCell = new DataGridCell(Row(dv, main), 0);
                    Find<CheckBox>(c, "chkComboDish").Checked = true;
                    Find<RadioButton>(c, "rbnMain").Checked = true;
                    TextBox no = Find<TextBox>(c, "txtNo");
                    no.Focus();
                    no.Text = "2";
                    Find<Button>(c, "btnSave").Focus(); // leaving the count validates it
                    TestProgram.Click(c, "btnSave");
                    // One comboinfo row for this main dish and category, holding the count typed
                    // into txtNo.
                    Assert.Equal("2", Text("select itemcount from comboinfo where menuid=@m and categoryid=@c", "@m", main, "@c", cat));
                    // The three flags are read back as digits in one string: a main combo dish is
                    // a combo dish, not a sub-item, and has hide set.
                    Assert.Equal("1,0,1", Text("select concat(isComboDish+0,',',issubitem+0,',',hide+0) from submenu where submenuid=@m", "@m", main));

                    dg.CurrentCell = new DataGridCell(Row(dv, sub), 0);
                    Find<CheckBox>(c, "chkComboDish").Checked = true;
                    Find<RadioButton>(c, "rbnSub").Checked = true;
                    TestProgram.Click(c, "btnSave");
                    // A sub combo dish is a combo dish, a sub-item, and is not hidden.
                    Assert.Equal("1,1,0", Text("select concat(isComboDish+0,',',issubitem+0,',',hide+0) from submenu where submenuid=@m", "@m", sub));

                    dg.CurrentCell = new DataGridCell(Row(dv, main), 0);
                    Find<CheckBox>(c, "chkComboDish").Checked = false;
                    TestProgram.Click(c, "btnSave");
                    // Unticking the combo box on the main dish and saving must remove its
                    // comboinfo row.
                    Assert.Equal(0, Scalar("select count(*) from comboinfo where menuid=@m", "@m", main));
                }
                finally { if (!c.IsDisposed) TestProgram.Click(c, "btnClose"); }
                DeleteCategory(f, cat);
            });
        }

        [Fact]
        public void RouteDishesOfACategoryToAPrinter()
        {
            InManage("btMenuSet", f =>
            {
                long cat = NewCategory(f, "G6PrtCat" + Stamp);
                string dish = NewDish(f, cat, "G6PrtDish" + Stamp, "3");
                // A sub-item of the dish, which Add routes with it.
                TestProgram.All(f).OfType<Button>().First(b => dish.Equals(b.Tag)).PerformClick();
                // With the dish selected, New Sub Menu makes the next save a sub-item of it; the
                // sub-item is then found by its parentid.
                TestProgram.Click(f, "btNewSubMenu");
                Find<TextBox>(f, "txtEnMenu").Text = "G6PrtSub" + Stamp;
                TestProgram.Click(f, "beMenuSave");
                string sub = Text("select SubmenuID from submenu where parentid=@d", "@d", dish);
                Assert.NotNull(sub);
                try
                {
                    for (int i = 0; i < 2; i++) // Add done twice puts each pair in once, and the menu still loads
                    {
                        // Each pass brings up the category editor afresh, so both passes start
                        // from the same state.
                        CategoryEdit(f, cat);
                        TestProgram.Click(f, "btCataPrinter");
                        // In printer mode a dish click ticks the dish; Add with printer 0 ticked
                        // routes the dish and its sub-item to that printer.
                        TestProgram.All(f).OfType<Button>().First(b => dish.Equals(b.Tag)).PerformClick(); // ticks the dish
                        Find<CheckBox>(f, "ChAddPrinter0").Checked = true;
                        TestProgram.Click(f, "btPrtSave");
                        // Exactly one printset row per dish and printer after each pass, so the
                        // second Add did not add duplicates, for the dish or for its sub-item.
                        Assert.Equal(1, Scalar("select count(*) from printset where dishid=@d and printerid=0", "@d", dish));
                        Assert.Equal(1, Scalar("select count(*) from printset where dishid=@d and printerid=0", "@d", sub));
                    }
                    TestProgram.Click(f, "btCataPrinter");
                    Assert.EndsWith("(1)", Find<Label>(f, "lbPrinter0").Text); // the count, from the local menu copy
                    TestProgram.Click(f, "btPrtClose");
                }
                finally
                {
                    // Routes are removed from both the server and the terminal's SQLite copy,
                    // since Save wrote rows in both.
                    Exec("delete from printset where dishid in (@d, @s)", "@d", dish, "@s", sub);
                    using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("delete from printset where dishid in (@d, @s)", new MyDBLite().Sqliteconn))
                    {
                        cmd.Parameters.AddWithValue("@d", dish);
                        cmd.Parameters.AddWithValue("@s", sub);
                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();
                    }
                }
                DeleteCategory(f, cat);
            });
        }

        [Fact]
        public void SpecialAndQuickSpecial()
        {
            string spcat = "G6SpCat" + Stamp, sp = "G6Sp" + Stamp;
            InManage("btMenuSet", f =>
            {
                // The special category id and the special's S_ID are needed both for the
                // quick-special lookup and for the cleanup in finally.
                long spcatId = NewSpecials(f, spcat, sp);
                long spId = Scalar("select S_ID from special where enContent=@n and Catagory=@c", "@n", sp, "@c", spcatId);
                try
                {
                    long cat = NewCategory(f, "G6QspCat" + Stamp);
                    // Free quick-special slots are the "Sp" buttons with an empty-string Tag; the
                    // lowest TabIndex is taken.
                    TestProgram.All(f).OfType<Button>().Where(b => b.Name.StartsWith("Sp") && "".Equals(b.Tag)).OrderBy(b => b.TabIndex).First().PerformClick();
                    // Three modal pickers follow in turn: special category, special, then a
                    // method. The method button is the one whose Tag is the boxed int 1, which
                    // matches methodid=1 in the query below.
                    With(() => TestProgram.Click(f, "btSeleSpCata"), c => { Pick(c, "lstCata", spcat); TestProgram.Click(c, "btOK"); });
                    With(() => TestProgram.Click(f, "btSeleSpecial"), i => { Pick(i, "lstSpecial", sp); TestProgram.Click(i, "btOK"); });
                    With(() => TestProgram.Click(f, "btgetMethod"), m => TestProgram.All(m).OfType<Button>().First(b => 1.Equals(b.Tag)).PerformClick());
                    TestProgram.Click(f, "btQspSave");
                    long qsp = Scalar("select ID from quickspecial where menucatid=@c and specialid=@s and methodid=1", "@c", cat, "@s", spId);
                    // Scalar gives -1 when no row was saved, so this fails only when the quick
                    // special is missing.
                    Assert.True(qsp >= 0);

                    // The saved quick special's button carries its ID as a string Tag; selecting
                    // it lets Delete remove that row.
                    TestProgram.All(f).OfType<Button>().First(b => qsp.ToString().Equals(b.Tag)).PerformClick();
                    TestProgram.Click(f, "btDelQSP");
                    Assert.Equal(0, Scalar("select count(*) from quickspecial where ID=@q", "@q", qsp));
                    DeleteCategory(f, cat);
                }
                finally { DropSpecials(spcatId); }
            });
        }

        /// <summary>
        /// frmMenuSet "Special": a new special category (frmSpCatagory), then new specials in it
        /// (frmSpItemSet, frmSpecialEdit); returns the category id.
        /// </summary>
        static long NewSpecials(Form f, string spcat, params string[] names)
        {
            // btSpecial opens frmSpCatagory. Its OK opens frmSpItemSet, which the second answer
            // handles; With answers the two in the order they appear.
            With(() => TestProgram.Click(f, "btSpecial"),
                c =>
                {
                    Find<TextBox>(c, "txtEnName").Text = spcat;
                    TestProgram.Click(c, "btAdd");
                    // The new category is picked by name in the list, so OK goes on to that
                    // category's items.
                    Pick(c, "lstCata", spcat);
                    TestProgram.Click(c, "btOK");
                },
                items =>
                {
                    foreach (string sp in names)
                        With(() => TestProgram.Click(items, "btNew"), e =>
                        {
                            Find<TextBox>(e, "txtenname").Text = sp;
                            Find<TextBox>(e, "txtp1").Text = "0.5";
                            TestProgram.Click(e, "bnAdd");
                        });
                    // Cancel closes the items form after all specials are added, which lets the
                    // outer click return.
                    TestProgram.Click(items, "btCancel");
                });
            long id = Scalar("select spcatid from spcat where enname=@n", "@n", spcat);
            Assert.True(id > 0); // 0 is a dish's "no special category"
            // Only specials with S_ID above 0 are counted; the count must equal the number of
            // names passed in.
            Assert.Equal(names.Length, Scalar("select count(*) from special where Catagory=@c and S_ID > 0", "@c", id));
            return id;
        }

        /// <summary>The screens delete no special category: the test's own go by hand.</summary>
        static void DropSpecials(long spcatId)
        {
            // Specials are deleted before their category, so no special is left pointing at a
            // removed category.
            Exec("delete from special where Catagory=@c", "@c", spcatId);
            Exec("delete from spcat where spcatid=@c", "@c", spcatId);
        }

        [Fact]
        public void DisplayOrderOfSpecials()
        {
            string a = "G6SeqA" + Stamp, b = "G6SeqB" + Stamp;
            InManage("btMenuSet", f =>
            {
                long spcat = NewSpecials(f, "G6SeqCat" + Stamp, a, b);
                // Both specials are looked up by their unique names, so their ids are known before
                // the order is set.
                long idA = Scalar("select S_ID from special where enContent=@n", "@n", a), idB = Scalar("select S_ID from special where enContent=@n", "@n", b);
                try
                {
                    // frmSequence and frmSpecialSeq open without modal loops and are looked up
                    // among the open forms.
                    TestProgram.Click(f, "btSequence");
                    Form seq = Application.OpenForms.OfType<frmSequence>().Single();
                    TestProgram.Click(seq, "btSpecialSeq");
                    Form sps = Application.OpenForms.OfType<frmSpecialSeq>().Single();
                    TestProgram.Pump();
                    // The special category's radio button is named by its id, so selecting it
                    // shows that category's specials.
                    Find<RadioButton>(sps, spcat.ToString()).Checked = true;
                    // Clicking the specials one by one sets their order: B clicked first gets
                    // showseq 1, A gets 2.
                    foreach (long id in new[] { idB, idA }) // B first, then A
                        TestProgram.All(sps).OfType<RadioButton>().First(r => r.Parent.Name == "plcategory" && id.ToString() == Convert.ToString(r.Tag)).PerformClick();
                    // The Save confirmation must be answered with OK for the click to return.
                    With(() => TestProgram.Click(sps, "btnSave"), Press("OK"));
                    Assert.Equal(1, Scalar("select showseq from special where S_ID=@i", "@i", idB));
                    Assert.Equal(2, Scalar("select showseq from special where S_ID=@i", "@i", idA));
                    TestProgram.Click(sps, "btnCancel");
                    TestProgram.Click(seq, "Button1");
                }
                finally { DropSpecials(spcat); }
            });
        }

        [Fact]
        public void CategoryColourAndMenuRows()
        {
            // The category colour setting is saved first and written back in finally, since the
            // test changes it.
            string colours = Setting("MenuCatagoryColor");
            InManage("btMenuSet", f =>
            {
                long cat = NewCategory(f, "G6ColCat" + Stamp);
                try
                {
                    // DishColorArr entries are comma-separated red, green and blue values; e.g.
                    // "10,20,30" becomes Color.FromArgb(10, 20, 30), the button's expected back
                    // colour.
                    string[] rgb = CNN.DishColorArr[1].Split(',');
                    // Both runs must leave the same result: the setting holds this category's id
                    // followed by the colour code, and the button shows that colour.
                    foreach (string button in new[] { "btColor3", "btClose" }) // Close keeps the colour
                    {
                        With(() => TestProgram.Click(f, "btCataColor"), c => TestProgram.Click(c, button));
                        // MenuCatagoryColor is a '|'-separated list; an entry is the category id
                        // directly followed by its colour code.
                        Assert.Contains(cat + CNN.DishColor[1], Setting("MenuCatagoryColor").Split('|'));
                        Assert.Equal(System.Drawing.Color.FromArgb(int.Parse(rgb[0]), int.Parse(rgb[1]), int.Parse(rgb[2])).ToArgb(), Find<Button>(f, "btCataColor").BackColor.ToArgb());
                    }
                }
                finally { SetConfig("MenuCatagoryColor", colours); }

                // A dish's colour replaced while its Chinese name is one character without a code.
                TestProgram.All(f).OfType<Button>().Where(b => b.Name.StartsWith("bn") && b.Name.Length > 2 && char.IsDigit(b.Name[2]) && "".Equals(b.Tag))
                    .OrderBy(b => b.TabIndex).First().PerformClick();
                // The dish name ends with the code DishColor[0]; after picking btColor3, the code
                // is expected to be replaced by DishColor[1].
                Find<TextBox>(f, "txtEnMenu").Text = "G6Soup" + CNN.DishColor[0];
                Find<TextBox>(f, "txtCnMenu").Text = "G";
                With(() => TestProgram.Click(f, "btColor"), c => TestProgram.Click(c, "btColor3"));
                Assert.Equal("G6Soup" + CNN.DishColor[1], Find<TextBox>(f, "txtEnMenu").Text);
                // The Chinese name "G" has no code at all, so the picked colour's code is appended
                // to it instead.
                Assert.Equal("G" + CNN.DishColor[1], Find<TextBox>(f, "txtCnMenu").Text);

                // The row count is read before the change, so one Add then one Min must come back
                // to it in Config.db.
                int rows = CNN.btRowNum;
                TestProgram.Click(f, "btRowCol");
                TestProgram.Click(f, "btRowAdd");
                Assert.Equal((rows + 1).ToString(), Setting("MenuRowNum"));
                TestProgram.Click(f, "btRowMin");
                Assert.Equal(rows.ToString(), Setting("MenuRowNum"));
                DeleteCategory(f, cat);
            });
        }

        [Fact]
        public void SystemSettingsSaveTheReceiptMessageAndFlags()
        {
            string note = "G6 thank you " + Stamp;
            // The receipt message and both flags are read before the change, so finally can write
            // them back and the last checks confirm it.
            string before = Text("select specialtext2 from description order by ID limit 1");
            bool exitAdmin = CNN.boolConfig("ExitNeedAdminPassword"), barCode = CNN.boolConfig("IsBarCode");
            try
            {
                InManage("btRateSet", f =>
                {
                    Find<TextBox>(f, "txtspmsg2").Text = note;
                    // Each flag is set to the opposite of its stored value, so the save must write
                    // a change whichever value was stored.
                    Find<CheckBox>(f, "ExitNeedAdminPassword").Checked = !exitAdmin;
                    Find<CheckBox>(f, "IsBarCode").Checked = !barCode; // Print Barcode
                    TestProgram.Click(f, "bnOk");
                });
                Assert.Equal(note, Text("select specialtext2 from description order by ID limit 1"));
                // Save must update the in-memory copy as well as the description table.
                Assert.Equal(note, CNN.specialtext2);
                // The flags are read from Config.db (CNN.config), now and after a restart.
                Assert.Equal(!exitAdmin, CNN.boolConfig("ExitNeedAdminPassword"));
                // Flags are stored as the lowercase text of a bool, e.g. !false gives "true".
                Assert.Equal((!exitAdmin).ToString().ToLower(), Setting("ExitNeedAdminPassword"));
                Assert.Equal(!barCode, CNN.boolConfig("IsBarCode"));
                Assert.Equal((!barCode).ToString().ToLower(), Setting("IsBarCode"));
                // Upload takes the settings Save added to Config.db to the server's config.
                InManage("btConfigTrans", f => { TestProgram.Click(f, "btnUpload"); TestProgram.Click(f, "bnClose"); });
                // Compares the server's uploaded IsTaxAfterDiscount with the terminal's own value,
                // in the same lowercase bool text.
                Assert.Equal(CNN.IsTaxAfterDiscount.ToString().ToLower(), LogText("select configvalue from config where configkey='IsTaxAfterDiscount'"));
            }
            finally
            {
                InManage("btRateSet", f =>
                {
                    Find<TextBox>(f, "txtspmsg2").Text = before;
                    Find<CheckBox>(f, "ExitNeedAdminPassword").Checked = exitAdmin;
                    // The start loads the box's flag from Config.db again.
                    CNN.IsBarCode = false;
                    CNN.getsettinginfo();
                    Assert.Equal(!barCode, CNN.IsBarCode);
                    Find<CheckBox>(f, "IsBarCode").Checked = barCode;
                    TestProgram.Click(f, "bnOk");
                });
            }
            // After the restore, the message and both flags must match what the test started with.
            Assert.Equal(before, Text("select specialtext2 from description order by ID limit 1"));
            Assert.Equal(exitAdmin, CNN.boolConfig("ExitNeedAdminPassword"));
            Assert.Equal(barCode, CNN.boolConfig("IsBarCode"));
        }

        [Fact]
        public void FirstSaveIntoASettingsFileWithoutAppSettingsKeepsShowInvoiceInItsColumn()
        {
            string path = GlobalFunctions.GetPath("setting.xml");
            // The file and any .bak are read before the change, so finally can put back exactly
            // what was there.
            string before = System.IO.File.ReadAllText(path), bak = System.IO.File.Exists(path + ".bak") ? System.IO.File.ReadAllText(path + ".bak") : null;
            bool show = CNN.bShowInvoiceNumberInReports;
            try
            {
                DataSet ds = new DataSet("setting");
                ds.ReadXml(path);
                // Removing the appsetting table and writing the file back leaves a settings file
                // with no appsetting section for the save to start from.
                if (ds.Tables.Contains("appsetting")) ds.Tables.Remove("appsetting"); // as on a new install
                ds.WriteXml(path);
                InManage("btRateSet", f =>
                {
                    Find<CheckBox>(f, "chkShowInvoiceInReports").Checked = true;
                    TestProgram.Click(f, "bnOk");
                });
                DataSet saved = new DataSet();
                saved.ReadXml(path);
                // ReadXml without a schema reads values as strings, so the saved flag appears as
                // "True" in the first appsetting row.
                Assert.Equal("True", saved.Tables["appsetting"].Rows[0]["ShowInvoiceNumbInReport"]);
            }
            finally
            {
                System.IO.File.WriteAllText(path, before);
                // A .bak is written back when one existed before; otherwise any .bak present now
                // is deleted.
                if (bak != null) System.IO.File.WriteAllText(path + ".bak", bak);
                else System.IO.File.Delete(path + ".bak");
                // The static flag is restored too, since the save changed it along with the file.
                CNN.bShowInvoiceNumberInReports = show;
            }
        }

        [Fact]
        public void SpecialMethodNamesSaveToConfigDb()
        {
            // Stamp.Substring(0, 6) keeps hours, minutes and seconds, so the name is "G6Only" plus
            // six digits. The current name of method 7 is read first for the restore.
            string name = "G6Only" + Stamp.Substring(0, 6), before = SpecialMethod(7);
            Action<string> rename = v => InManage("btSpecialMethod", f =>
            {
                DataView dv = (DataView)Find<DataGrid>(f, "dgmm").DataSource;
                DataRowView row = dv.Cast<DataRowView>().First(r => Convert.ToInt32(r["MethodID"]) == 7);
                // Edits the bound row directly; EndEdit commits the edit to the view before Save
                // reads it.
                row["EnName"] = v; // as typed in the grid's English column
                row.EndEdit();
                TestProgram.Click(f, "bnsave");
            });
            try
            {
                rename(name);
                Assert.Equal(name, SpecialMethod(7));
                // Rows.Find looks method 7 up by the table's primary key in CNN.spMethodTB, so the
                // in-memory copy must show the new name as well.
                Assert.Equal(name, CNN.spMethodTB.Rows.Find(7)["EnName"]);
            }
            finally { rename(before); }
            // Checked after the finally, so a failed restore fails the test.
            Assert.Equal(before, SpecialMethod(7));
        }

        [Fact]
        public void PrinterSetupAndPrintingControl()
        {
            // Both printing-control settings and the first printer's kitchen copies are read
            // before the change, to check the restore at the end.
            string dineIn = Setting("DineInPrintingControl"), carryOut = Setting("CarryOutPrintingControl"), copies0 = Printer0("kitchencopies");
            InManage("btRateSet", r =>
            {
                Button setup = Find<Button>(r, "button2");
                ((TabControl)setup.Parent.Parent).SelectedTab = (TabPage)setup.Parent;
                With(() => TestProgram.Click(r, "button2"), p =>
                {
                    // Looks the grid cell up afresh on every call, for both the change and the
                    // restore.
                    Func<DataGridViewCell> copies = () => Find<DataGridView>(p, "dgPrintSetup").Rows[0].Cells["kitchencopies"];
                    string before = copies().Value.ToString();
                    try
                    {
                        copies().Value = "3";
                        TestProgram.Click(p, "bnsave");
                        // The save must reach the Printers table of the terminal's config
                        // database.
                        Assert.Equal("3", Printer0("kitchencopies"));
                        With(() => TestProgram.Click(p, "btnPControl"), c =>
                        {
                            Find<RadioButton>(c, "diKitchen").Checked = true;
                            Find<RadioButton>(c, "coPackage").Checked = true;
                            TestProgram.Click(c, "btnSave");
                            TestProgram.Click(c, "btnClose");
                        });
                        // With the two options chosen, dine-in control is stored as "0" and
                        // carry-out as "1".
                        Assert.Equal("0", Setting("DineInPrintingControl"));
                        Assert.Equal("1", Setting("CarryOutPrintingControl"));
                    }
                    finally
                    {
                        SetConfig("DineInPrintingControl", dineIn);
                        SetConfig("CarryOutPrintingControl", carryOut);
                        // The restore runs inside the still-open setup dialog, before the answer
                        // closes it.
                        copies().Value = before;
                        TestProgram.Click(p, "bnsave");
                    }
                    TestProgram.Click(p, "bnclose");
                });
                TestProgram.Click(r, "bnclose");
            });
            Assert.Equal(dineIn, Setting("DineInPrintingControl"));
            // Checked after every dialog has closed, so the finally inside the answer really ran.
            Assert.Equal(copies0, Printer0("kitchencopies"));
        }

        [Fact]
        public void EnableAnOrderType()
        {
            string before = OrderType(4, "isenable");
            Action<string> enable = v => InManage("btOrderTypeSet", f =>
            {
                DataGrid dg = Find<DataGrid>(f, "dgmm");
                // The cell is row 4, column 3 of the grid; typing into txtTmp then works as the
                // on-screen keyboard does.
                dg.CurrentCell = new DataGridCell(4, 3); // Buffet, Enable
                Find<TextBox>(f, "txtTmp").Text = v;     // as typed on the screen keyboard
                TestProgram.Click(f, "bnsave");
                TestProgram.Click(f, "btCancel");
            });
            try
            {
                // The new value is the opposite of the stored one: "1" becomes "0", anything else
                // becomes "1".
                enable(before == "1" ? "0" : "1");
                Assert.Equal(before == "1" ? "0" : "1", OrderType(4, "isenable"));
            }
            finally { enable(before); }
            Assert.Equal(before, OrderType(4, "isenable"));
        }

        [Fact]
        public void UploadThenDownloadTerminalSettings()
        {
            string key = "DineInPrintingControl", value = Setting(key);
            // Backups already present are listed first, so finally deletes only the ones this
            // test's download made.
            string[] backups = System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Config*bak.db");
            try
            {
                InManage("btConfigTrans", f =>
                {
                    TestProgram.Click(f, "btnUpload"); // the manager logged in for System Management stays logged in
                    // The uploaded value on the server must equal this terminal's own value for
                    // the key.
                    Assert.Equal(value, LogText("select configvalue from config where configkey=@k", "@k", key));
                    CNN.SaveConfig(key, value == "1" ? "0" : "1"); // the terminal's setting changes afterwards
                    With(() => TestProgram.Click(f, "btnDownload"), Press("Yes"));
                    // After the local change, Download (answered Yes) must bring back the server's
                    // value.
                    Assert.Equal(value, Setting(key));
                    TestProgram.Click(f, "bnClose");
                });
            }
            finally
            {
                // The key is set back both in Config.db and in CNN.DTconfig.
                SetConfig(key, value);
                foreach (string file in System.IO.Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Config*bak.db").Except(backups))
                    System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void BackOfficeRenumbersOneDayAndDeletesAnOrderWithItsLines()
        {
            frmMaster master = (frmMaster)TestProgram.Master;
            string name = "G6ManOrder" + Stamp;
            DateTime day = new DateTime(2001, 2, 3); // a day of its own, so the list is short
            // Orders left on this day by an earlier run are removed, so the search lists only the
            // two inserted here.
            Exec("delete from orders where TimStamp >= @d and TimStamp < @e", "@d", day, "@e", day.AddDays(1)); // what an earlier run left
            // Two orders with TodaysID 7 and 9 at hour 10 + TodaysID, so 7 comes first in time.
            // Renumbering from 1 should give it 1 and the other 2.
            foreach (int todays in new[] { 7, 9 })
                Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, TodaysID) values (3, @n, @d, @t, @i)", "@n", name + todays, "@d", day, "@t", day.AddHours(10 + todays), "@i", todays);
            long id = Scalar("select OrderID from orders where CustName=@n", "@n", name + 7), id2 = Scalar("select OrderID from orders where CustName=@n", "@n", name + 9);
            // A detail line on the first order shows that Delete also removes an order's lines.
            Exec("insert into orderdetails (indexs, DishID, OrderID) values (1, 'G6X', @i)", "@i", id);
            Form m = OpenBackOffice(master);
            try
            {
                Find<DateTimePicker>(m, "dtStart").Value = day;
                Find<DateTimePicker>(m, "dtEnd").Value = day;
                TestProgram.Click(m, "btSearch");
                // Optimize renumbers the day the search listed.
                TestProgram.Click(m, "btOptimize"); // the day listed is the day renumbered
                Assert.Equal(1, Scalar("select TodaysID from orders where OrderID=@i", "@i", id));
                Assert.Equal(2, Scalar("select TodaysID from orders where OrderID=@i", "@i", id2));
                CheckedListBox orders = Find<CheckedListBox>(m, "clbOrders");
                foreach (long o in new[] { id, id2 })
                    orders.SetItemChecked(orders.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(o + " ")), true);
                With(() => TestProgram.Click(m, "btDelete"), Press("Yes"));
                Assert.Equal(0, Scalar("select count(*) from orders where OrderID in (@i, @j)", "@i", id, "@j", id2));
                Assert.Equal(0, Scalar("select count(*) from orderdetails where OrderID=@i", "@i", id));
            }
            finally { m.Close(); }
        }

        [Fact]
        public void BackOfficeKeepsAnOrderThatIsOpenOnAnotherStation()
        {
            frmMaster master = (frmMaster)TestProgram.Master;
            string name = "G6ManOrderLocked" + Stamp;
            DateTime day = new DateTime(2001, 2, 4); // a day of its own, so the list is short
            Exec("delete from orders where TimStamp >= @d and TimStamp < @e", "@d", day, "@e", day.AddDays(1)); // what an earlier run left
            // Inserted with locked = 1, as an order that is open on another station.
            Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, TodaysID, locked) values (3, @n, @d, @t, 1, 1)", "@n", name, "@d", day, "@t", day.AddHours(11));
            long id = Scalar("select OrderID from orders where CustName=@n", "@n", name);
            Form m = OpenBackOffice(master);
            try
            {
                Find<DateTimePicker>(m, "dtStart").Value = day;
                Find<DateTimePicker>(m, "dtEnd").Value = day;
                TestProgram.Click(m, "btSearch");
                CheckedListBox orders = Find<CheckedListBox>(m, "clbOrders");
                orders.SetItemChecked(orders.Items.Cast<object>().ToList().FindIndex(i => i.ToString().StartsWith(id + " ")), true);
                // Delete is answered Yes; the locked order must still be there afterwards.
                With(() => TestProgram.Click(m, "btDelete"), Press("Yes"));
                // The station that holds the order still has it, locked.
                Assert.Equal("1", Text("select locked+0 from orders where OrderID=@i", "@i", id));
            }
            finally
            {
                m.Close();
                Exec("delete from orders where OrderID=@i", "@i", id);
            }
        }

        [Fact]
        public void BackOfficeRenumbersEachDayFromOneInTheOldSubOrderStyle()
        {
            frmMaster master = (frmMaster)TestProgram.Master;
            string name = "G6ManOrderDays" + Stamp;
            DateTime day = new DateTime(2001, 2, 5); // two days of their own
            Exec("delete from orders where TimStamp >= @d and TimStamp < @e", "@d", day, "@e", day.AddDays(2)); // what an earlier run left
            // n / 3 is 0 for n = 1 and 2 and 1 for n = 3, so two orders fall on the first day and
            // one on the next. All three start with TodaysID 9.
            foreach (int n in new[] { 1, 2, 3 })
            {
                DateTime on = day.AddDays(n / 3);
                Exec("insert into orders (OrderType, CustName, orderdate, TimStamp, TodaysID) values (3, @n, @d, @t, 9)", "@n", name + n, "@d", on, "@t", on.AddHours(10 + n));
            }
            long next = Scalar("select OrderID from orders where CustName=@n", "@n", name + 3);
            // "insert or ignore" makes sure the SubOrderOldStyle row exists before SetConfig
            // writes it, leaving an existing row as it is.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("insert or ignore into config (configkey, configvalue) values ('SubOrderOldStyle', '')", new MyDBConfig().Sqliteconn))
            {
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
            }
            SetConfig("SubOrderOldStyle", "1");
            // Clearing the in-memory config makes the program read the setting from Config.db
            // again.
            CNN.DTconfig.Clear();
            Form m = OpenBackOffice(master);
            try
            {
                Find<DateTimePicker>(m, "dtStart").Value = day;
                Find<DateTimePicker>(m, "dtEnd").Value = day.AddDays(1);
                TestProgram.Click(m, "btOptimize");
                // The two orders of the first day are renumbered to 1 and 2, so their highest
                // TodaysID is 2.
                Assert.Equal(2, Scalar("select max(TodaysID) from orders where CustName in (@a, @b)", "@a", name + 1, "@b", name + 2));
                // The next day starts again from 1.
                Assert.Equal(1, Scalar("select TodaysID from orders where OrderID=@i", "@i", next));
            }
            finally
            {
                m.Close();
                // The old style is switched off again and the in-memory config cleared, so later
                // tests reload the normal setting.
                SetConfig("SubOrderOldStyle", "0");
                CNN.DTconfig.Clear();
                Exec("delete from orders where TimStamp >= @d and TimStamp < @e", "@d", day, "@e", day.AddDays(2));
            }
        }

        [Fact]
        public void SpecialRequestInfoShowsARuleAndSavesAnyCategory()
        {
            string sauces = "G6Sauces" + Stamp, sides = "G6Sides" + Stamp;
            long cat = 0;
            string dish = null;
            InManage("btMenuSet", f =>
            {
                With(() => TestProgram.Click(f, "btSpecial"), c =>
                {
                    // Two special categories: one with a Chinese name, and one whose Chinese name
                    // is the same as its English name.
                    foreach (string[] names in new[] { new[] { sauces, "醬汁" + Stamp }, new[] { sides, sides } })
                    {
                        Find<TextBox>(c, "txtEnName").Text = names[0];
                        Find<TextBox>(c, "txtCnName").Text = names[1];
                        TestProgram.Click(c, "btAdd");
                    }
                    TestProgram.Click(c, "btCancel");
                });
                cat = NewCategory(f, "G6ReqCat" + Stamp);
                dish = NewDish(f, cat, "G6ReqDish" + Stamp, "8");
            });
            long saucesId = Scalar("select spcatid from spcat where enname=@n", "@n", sauces), sidesId = Scalar("select spcatid from spcat where enname=@n", "@n", sides);
            try
            {
                // The rule row gets id max+1, or 1 when the table is empty. It links the dish to
                // the sides category with one free item at 2.5.
                Exec("insert into sprequestinfo (id, SubMenuID, CategoryID, NoOfFree, price) select coalesce(max(id), 0) + 1, @d, @c, 1, 2.5 from sprequestinfo", "@d", dish, "@c", sidesId);
                InManage("btSpRequestInfo", r =>
                {
                    DataGrid dg = Find<DataGrid>(r, "dg");
                    Action tap = () => // taps the rule's row, then its dish id
                    {
                        DataTable rules = (DataTable)dg.DataSource;
                        // The rule's row is found in the grid's DataTable by the dish id. Single
                        // throws if there is not exactly one row for it.
                        int row = rules.Rows.IndexOf(rules.Select("SubMenuID='" + dish + "'").Single());
                        // Moving to column 0 first means the move to column 1 is always a change,
                        // even when that cell was already current, so the row's values are loaded
                        // into the fields.
                        dg.CurrentCell = new DataGridCell(row, 0);
                        dg.CurrentCell = new DataGridCell(row, 1);
                    };
                    tap();
                    Assert.Equal(dish, Find<TextBox>(r, "txtsubmenuid").Text);
                    Assert.Equal(sides, Find<ComboBox>(r, "cboCategory").Text);
                    Assert.Equal("1", Find<ComboBox>(r, "cboNumber").Text);
                    // The saved 2.5 is shown with two decimals.
                    Assert.Equal("2.50", Find<TextBox>(r, "txtPrice").Text);

                    // The sauces category is chosen by its position in CNN.spcattable, found by
                    // primary key, so the combo's items are expected in that table's order.
                    Find<ComboBox>(r, "cboCategory").SelectedIndex = CNN.spcattable.Rows.IndexOf(CNN.spcattable.Rows.Find(saucesId)); // Sauces / 醬汁
                    Find<TextBox>(r, "txtPrice").Text = "1.50";
                    TestProgram.Click(r, "btnSave");
                    // The rule must now point at sauces; the price is read back as "1.5".
                    Assert.Equal(saucesId, Scalar("select CategoryID from sprequestinfo where SubMenuID=@d", "@d", dish));
                    Assert.Equal("1.5", Text("select price+0 from sprequestinfo where SubMenuID=@d", "@d", dish));
                    // The price box is emptied first, so the value shown after tap must come from
                    // the reloaded list, not from the box.
                    Find<TextBox>(r, "txtPrice").Text = "";
                    tap(); // the list Save reloaded
                    Assert.Equal("1.50", Find<TextBox>(r, "txtPrice").Text);
                    // Saved on a machine whose decimal separator is a comma.
                    System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                    // Under de-DE the decimal separator is a comma, so "1,25" is what a user there
                    // types.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    try
                    {
                        Find<TextBox>(r, "txtPrice").Text = "1,25";
                        TestProgram.Click(r, "btnSave");
                    }
                    finally
                    {
                        // The original culture is restored even if Save throws, so later tests
                        // parse numbers as before.
                        System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                    }
                    // The typed "1,25" must be stored as the number 1.25.
                    Assert.Equal("1.25", Text("select price+0 from sprequestinfo where SubMenuID=@d", "@d", dish));
                    TestProgram.Click(r, "btnClose");
                });
            }
            finally
            {
                Exec("delete from sprequestinfo where SubMenuID=@d", "@d", dish);
                // Both special categories the test made are dropped, along with any specials in
                // them.
                DropSpecials(saucesId);
                DropSpecials(sidesId);
                InManage("btMenuSet", f => DeleteCategory(f, cat));
            }
        }

        [Fact]
        public void TaxRateOfSystemSettingHoldsAfterTheNextStart()
        {
            string before = null;
            long cat = 0;
            string dish = null;
            InManage("btMenuSet", f =>
            {
                cat = NewCategory(f, "G6TaxCat" + Stamp);
                dish = NewDish(f, cat, "G6TaxDish" + Stamp, "10");
            });
            Action<string> rate = v => InManage("btRateSet", f =>
            {
                // The original rate is captured only on the first call, so the restore call does
                // not overwrite it with 7.5.
                if (before == null) before = Find<TextBox>(f, "txtTaxrt").Text;
                Find<TextBox>(f, "txtTaxrt").Text = v;
                TestProgram.Click(f, "bnOk");
            });
            // order stays -1 when no order was saved; the deletes in finally then match no row.
            long order = -1;
            try
            {
                rate("7.5");
                // The start's own loading.
                CNN.getsettinginfo();
                // loadRATEinfo is a public static method without parameters on NorraRo.MainLib,
                // found by reflection and run as the program does at startup.
                typeof(CNN).Assembly.GetType("NorraRo.MainLib").GetMethod("loadRATEinfo", Type.EmptyTypes).Invoke(null, null);
                CNN.LoadMenu();
                // A new pick-up order of the 10.00 dish.
                CNN.HomeForm.Show();
                // btodtype3 opens a pick-up order on the order form, which CNN.OrderForm then
                // holds.
                TestProgram.Click(CNN.HomeForm, "btodtype3");
                frmSetOrder o = CNN.OrderForm;
                TestProgram.Find<RadioButton>(o, "Section0").PerformClick();
                // Category buttons carry their id as a string Tag; dish buttons carry their
                // SubmenuID, and the one with text is the dish's real cell.
                TestProgram.All(TestProgram.Find<Panel>(o, "palCata")).OfType<RadioButton>().First(r => (r.Tag as string) == cat.ToString()).PerformClick();
                TestProgram.All(TestProgram.Find<Panel>(o, "palMenu")).OfType<Button>().First(b => (b.Tag as string) == dish && b.Text != "").PerformClick();
                TestProgram.Pump();
                Assert.Equal("10.00", TestProgram.Find<Label>(o, "lblSubtotal").Text);
                // 10.00 at a rate of 7.5 gives 10 × 0.075 = 0.75 tax.
                Assert.Equal("0.75", TestProgram.Find<Label>(o, "lblTax").Text);
                TestProgram.Click(o, "btExtMenu");
                TestProgram.Click(o, "btSaveOrder");
                // The saved order is the highest OrderID that has a detail line for this dish.
                order = Scalar("select max(OrderID) from orderdetails where DishID=@d", "@d", dish);
            }
            finally
            {
                Exec("delete from orders where OrderID=@i", "@i", order);
                Exec("delete from orderdetails where OrderID=@i", "@i", order);
                // The rate is restored only when the first call got far enough to read it.
                if (before != null) rate(before);
                InManage("btMenuSet", f => DeleteCategory(f, cat));
            }
        }

        /// <summary>A value from the log database jalnotolog, where terminal settings are uploaded.</summary>
        static string LogText(string sql, params object[] args)
        {
            // Same reading as Text, but on the MyLog connection, the database that terminal
            // settings are uploaded to.
            MySqlCommand cmd = new MySqlCommand(sql, new MyLog().Mysqlconn);
            for (int i = 0; i < args.Length; i += 2) cmd.Parameters.AddWithValue((string)args[i], args[i + 1]);
            if (cmd.Connection.State != ConnectionState.Open) cmd.Connection.Open();
            object o = cmd.ExecuteScalar();
            cmd.Connection.Close();
            return o == null || o is DBNull ? null : o.ToString();
        }

        static string OrderType(int id, string column)
        {
            // Reads one column of an order type from the terminal's config database.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("select " + column + " from ordertype where id=@i", new MyDBConfig().Sqliteconn))
            {
                cmd.Parameters.AddWithValue("@i", id);
                object o = cmd.ExecuteScalar();
                cmd.Connection.Close();
                return o.ToString();
            }
        }

        static string SpecialMethod(int id)
        {
            // Reads a special method's English name from the terminal's config database.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("select EnName from SpecialMethod where MethodID=@i", new MyDBConfig().Sqliteconn))
            {
                cmd.Parameters.AddWithValue("@i", id);
                object o = cmd.ExecuteScalar();
                cmd.Connection.Close();
                return o.ToString();
            }
        }

        static string Printer0(string column)
        {
            // Reads a column of the first row the Printers table returns.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("select " + column + " from Printers limit 1", new MyDBConfig().Sqliteconn))
            {
                object o = cmd.ExecuteScalar();
                cmd.Connection.Close();
                return o.ToString();
            }
        }

        /// <summary>Sets (or puts back) a setting in Config.db and in the program's copy of it.</summary>
        internal static void SetConfig(string key, string value)
        {
            // Writes Config.db, then updates the matching rows of CNN.DTconfig so the running
            // program sees the same value. AcceptChanges marks those rows unchanged.
            CNN.SaveConfig(key, value);
            foreach (DataRow row in CNN.DTconfig.Select("configkey='" + key + "'")) row["configvalue"] = value;
            CNN.DTconfig.AcceptChanges();
        }

        /// <summary>A setting as stored in this terminal's Config.db.</summary>
        static string Setting(string key)
        {
            // Returns null when Config.db has no row for the key.
            using (System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand("select configvalue from config where configkey=@k", new MyDBConfig().Sqliteconn))
            {
                cmd.Parameters.AddWithValue("@k", key);
                object o = cmd.ExecuteScalar();
                cmd.Connection.Close();
                return o == null ? null : o.ToString();
            }
        }

        static void Pick(Form f, string list, string text)
        {
            ListBox lst = Find<ListBox>(f, list);
            // Selects the first item whose text contains the given text. FindIndex gives -1 when
            // none does, and setting SelectedIndex to -1 clears the selection.
            lst.SelectedIndex = lst.Items.Cast<object>().ToList().FindIndex(o => o.ToString().Contains(text));
        }

        static int Row(DataView dv, string dish)
        {
            // Position of the dish in the grid's DataView, found by its submenuid. The exception
            // names the dish when it is absent.
            for (int i = 0; i < dv.Count; i++) if (dish.Equals(dv[i]["submenuid"])) return i;
            throw new ArgumentException(dish + " not in the grid");
        }
    }
}

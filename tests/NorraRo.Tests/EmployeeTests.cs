/*
 * Drives the employee screens of the running program: adding, editing and retiring staff, logging
 * in, swipe-card registration, change and deletion, clocking in and out, and choosing staff for a
 * report. Rows are set up and checked with the statically imported SQL helpers Exec, Scalar and
 * Text. Screens are reached through InManage, given a management button's name, and through With,
 * given an action that opens a form and the steps to run on it. Names and card numbers carry
 * Stamp, and each test uses its own prefix, so rows are found by name without meeting another
 * test's rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NorraRo.Tests.MenuSetupTests;

namespace NorraRo.Tests
{
    /// <summary>
    /// The shared collection keeps these tests from running alongside the delivery tests, which use
    /// the same program and databases.
    /// </summary>
    [Collection("Program")]
    public class EmployeeTests
    {
        /// <summary>
        /// Taken once, when the class is first used. For example, 14:30:25.123 gives "143025123",
        /// so a card made as "6" plus Stamp.Substring(1) is "643025123", nine digits and below
        /// int's 2,147,483,647.
        /// </summary>
        static readonly string Stamp = DateTime.Now.ToString("HHmmssfff");

        public EmployeeTests()
        {
            _ = TestProgram.Master;  // the settings name the database the rows below go to
        }

        /// <summary>
        /// Shorthand for TestProgram.Find so screen steps read shorter.
        /// </summary>
        static T Find<T>(Control f, string name) where T : Control { return TestProgram.Find<T>(f, name); }

        /// <summary>Employee Setting -> New -> frmNewEm: a waiter of that name and password; returns its staff ID.</summary>
        static long NewWaiter(Form list, string name, string password)
        {
            TestProgram.Click(list, "btNewEmp");
            // The newest frmNewEm is the one btNewEmp just opened.
            Form f = Application.OpenForms.OfType<frmNewEm>().Last();
            try
            {
                TestProgram.Pump();
                Find<TextBox>(f, "txfname").Text = name;
                Find<TextBox>(f, "txlname").Text = "G6";
                // rdrole1 gives role 1, which AddAWaiterWhoCanThenLogIn checks in the employee
                // row.
                Find<RadioButton>(f, "rdrole1").Checked = true;
                Find<TextBox>(f, "txPassword").Text = password;
                TestProgram.Click(f, "bnAccept");
            }
            finally { TestProgram.Click(f, "bnClose"); }
            // The first name is unique to the run through Stamp, so the lookup finds only this
            // waiter.
            return Scalar("select staffid from employee where fname=@n", "@n", name);
        }

        /// <summary>An employee of the test's own, made in setup; returns the staff ID.</summary>
        static int NewEmployee(string name, int role)
        {
            // The staff ID is the highest existing one plus 1, and coalesce gives 1 on an empty
            // table. The password is the name itself.
            Exec("insert into employee (staffid, fname, lname, role, password) select coalesce(max(staffid), 0) + 1, @n, 'G6', @r, @p from employee", "@n", name, "@r", role, "@p", name);
            return (int)Scalar("select staffid from employee where fname=@n", "@n", name);
        }

        [Fact]
        public void AddAWaiterWhoCanThenLogIn()
        {
            string name = "G6Waiter" + Stamp, password = "g6w" + Stamp;
            long id = 0;
            // The staff ID is captured from inside the screen's steps and checked once the list is
            // closed.
            InManage("btEmpSelect", list => { id = NewWaiter(list, name, password); });
            Assert.True(id > 0);
            // The row must be active, with no end date, and must hold role 1 and the typed
            // password.
            Assert.Equal("1", Text("select role from employee where staffid=@i and enddate is null and password=@p", "@i", id, "@p", password));

            frmLogin login = new frmLogin();
            // The login form is run with the new password, and it must yield this staff ID and
            // role 1.
            With(() => login.showLoginForm(), Login(password));
            Assert.Equal((int)id, login.WaiterID);
            Assert.Equal(1, login.role);
            login.Dispose();
        }

        [Fact]
        public void EditThenRetireAnEmployee()
        {
            string name = "G6Retire" + Stamp;
            InManage("btEmpSelect", list =>
            {
                long id = NewWaiter(list, name, "g6r" + Stamp);
                list.Activate(); // back on the list, which refreshes on activation (the window manager's, so not at once)
                // Pumps every 50 ms until a control named by the staff ID appears, for at most 10
                // seconds. After that, the click below runs anyway.
                for (DateTime until = DateTime.Now.AddSeconds(10); list.Controls.Find(id.ToString(), true).Length == 0 && DateTime.Now < until; ) { TestProgram.Pump(); System.Threading.Thread.Sleep(50); }
                TestProgram.Click(list, id.ToString());
                Form f = Application.OpenForms.OfType<frmEditEmp>().Last();
                DataRow retired;
                try
                {
                    TestProgram.Pump();
                    Assert.Equal(name, Find<TextBox>(f, "txfname").Text);
                    Find<TextBox>(f, "txPhone").Text = "555-0106";
                    Find<CheckBox>(f, "cha").Checked = false; // no longer active
                    Find<Button>(f, "bnAccept").PerformClick();
                    // read as Confirm leaves it: no pump before, so the list's activation (which loads every employee) can't come between
                    retired = CNN.emdatatable.Rows.Find((int)id);
                }
                finally { TestProgram.Click(f, "bnClose"); }
                // Confirming with the active box cleared must set an end date and also save the
                // new phone.
                Assert.Equal("555-0106", Text("select phone from employee where staffid=@i and enddate is not null", "@i", id));
                Assert.Null(retired); // a retired employee no longer logs in
            });
        }

        [Fact]
        public void RegisterUpdateAndDeleteASwipeCard()
        {
            int id = NewEmployee("G6Card" + Stamp, 1);
            string card = "6" + Stamp.Substring(1); // the screen takes card numbers that fit an int
            InManage("btAdminSel", sel => With(() => TestProgram.Click(sel, "btAdmin"), admin =>
            {
                TestProgram.Click(admin, "btnRegisterNew");
                // The combo box is set by staff ID, not by list position.
                Find<ComboBox>(admin, "cbAllEmployeeList").SelectedValue = id;
                Find<TextBox>(admin, "txbCardID").Text = card;
                Find<TextBox>(admin, "txbWage").Text = "12.5";
                TestProgram.Click(admin, "btnDoRegister");
                Assert.Equal("Card registered successfully!", Find<Label>(admin, "lbMessage").Text);
                // The new card row must tie this card to this employee, with wage 12.5 and not
                // checked in.
                Assert.Equal("12.5", Text("select wage+0 from employeecard where cardID=@c and staffID=@i and ischeckedin=0", "@c", card, "@i", id));

                // The card is updated by selecting its employee and typing a new wage.
                Find<ComboBox>(admin, "cbEmployees").SelectedValue = id;
                Find<TextBox>(admin, "tbWage").Text = "14";
                TestProgram.Click(admin, "btnUpdate");
                Assert.Equal("14", Text("select wage+0 from employeecard where cardID=@c", "@c", card));

                Find<ComboBox>(admin, "cbEmployees").SelectedValue = id;
                // Deletion asks for confirmation, and Yes is pressed.
                With(() => TestProgram.Click(admin, "btnDelete"), Press("Yes"));
                Assert.Equal(0, Scalar("select count(*) from employeecard where cardID=@c", "@c", card));
                TestProgram.Click(admin, "btnClose");
            }));
        }

        [Fact]
        public void DeleteACardTogetherWithItsTimeCardLogs()
        {
            int id = NewEmployee("G7Logs" + Stamp, 1);
            string card = "8" + Stamp.Substring(1);
            // The card gets one finished two-hour shift in employeelog, which deleting the card
            // must also remove.
            Exec("insert into employeecard (cardID, staffID, lastactionid, wage) values (@c, @i, -1, 10)", "@c", card, "@i", id);
            Exec("insert into employeelog (cardID, intime, outtime) values (@c, now() - interval 2 hour, now())", "@c", card);
            InManage("btAdminSel", sel => With(() => TestProgram.Click(sel, "btAdmin"), admin =>
            {
                Find<ComboBox>(admin, "cbEmployees").SelectedValue = id;
                With(() => TestProgram.Click(admin, "btnDelete"), Press("Yes"));
                TestProgram.Click(admin, "btnClose");
            }));
            Assert.Equal(0, Scalar("select count(*) from employeecard where cardID=@c", "@c", card));
            // a card registered later under the same number must not inherit these hours
            Assert.Equal(0, Scalar("select count(*) from employeelog where cardID=@c", "@c", card));
        }

        [Fact]
        public void MovingACardToAnotherEmployeeRefusesACardNumberSomeoneElseOwns()
        {
            // The owner holds the card, the other employee holds the number asked for, and the
            // free employee is the target of the move.
            int owner = NewEmployee("G8Own" + Stamp, 1), other = NewEmployee("G8Oth" + Stamp, 1), free = NewEmployee("G8Free" + Stamp, 1);
            string card = "3" + Stamp.Substring(1), taken = "4" + Stamp.Substring(1);
            Exec("insert into employeecard (cardID, staffID, lastactionid, wage) values (@c, @i, -1, 10), (@t, @o, -1, 11)", "@c", card, "@i", owner, "@t", taken, "@o", other);
            InManage("btAdminSel", sel => // which loads the cards
            {
                frmEmpCardMgmt f = new frmEmpCardMgmt();
                f.CardAction = enumAction.CardUpdate; // as no button opens it yet
                try
                {
                    f.Show();
                    TestProgram.Pump();
                    Find<ComboBox>(f, "cbEmployees").SelectedValue = owner;
                    Find<ComboBox>(f, "cbAllEditEmployeeList").SelectedValue = free;
                    // The owner's card is to move to the free employee under the other employee's
                    // card number.
                    Find<TextBox>(f, "tbEditCardID").Text = taken;
                    TestProgram.Click(f, "btnUpdate");
                    Assert.Equal("card number has already been registered!", Find<Label>(f, "lbMessage").Text);
                }
                finally { f.Dispose(); }
            });
            // Both cards must keep their owners after the refusal.
            Assert.Equal(owner, Scalar("select staffID from employeecard where cardID=@c", "@c", card));
            Assert.Equal(other, Scalar("select staffID from employeecard where cardID=@t", "@t", taken));
        }

        [Fact]
        public void RegisterTwoCardsOneAfterAnother()
        {
            int[] ids = { NewEmployee("G9New" + Stamp, 1), NewEmployee("G9Next" + Stamp, 1) };
            string[] cards = { "1" + Stamp.Substring(1), "9" + Stamp.Substring(1) };
            // Employee Cards (frmEmpCardMgmt as btEmpCardMgmt opens it, for new cards): two in a row
            InManage("btAdminSel", sel => With(() => TestProgram.Click(sel, "btEmpCardMgmt"), f =>
            {
                for (int i = 0; i < 2; i++)
                {
                    // Each pass registers a card for a different employee without reopening the
                    // form.
                    Find<ComboBox>(f, "cbAllEmployeeList").SelectedValue = ids[i];
                    Find<TextBox>(f, "txbCardID").Text = cards[i];
                    TestProgram.Click(f, "btnDoRegister");
                    Assert.Equal("Card registered successfully!", Find<Label>(f, "lbMessage").Text);
                    Assert.True(Find<GroupBox>(f, "gbRegisterNew").Visible, "register panel gone after card " + (i + 1));
                }
                TestProgram.Click(f, "btnClose");
            }));
            Assert.Equal(2, Scalar("select count(*) from employeecard where cardID in (@a, @b)", "@a", cards[0], "@b", cards[1]));
        }

        [Fact]
        public void AWageThatIsNotANumberIsRefusedWithAMessage()
        {
            int id = NewEmployee("G1Wage" + Stamp, 1);
            string card = "5" + Stamp.Substring(1), title = null;
            InManage("btAdminSel", sel => With(() => TestProgram.Click(sel, "btAdmin"), admin =>
            {
                TestProgram.Click(admin, "btnRegisterNew");
                Find<ComboBox>(admin, "cbAllEmployeeList").SelectedValue = id;
                Find<TextBox>(admin, "txbCardID").Text = card;
                Find<TextBox>(admin, "txbWage").Text = "12.5x";
                // The error box's title is kept and OK is pressed. No card row may then exist.
                With(() => TestProgram.Click(admin, "btnDoRegister"), box => { title = box.Text; Press("OK")(box); });
                TestProgram.Click(admin, "btnClose");
            }));
            Assert.Equal("Error", title);
            Assert.Equal(0, Scalar("select count(*) from employeecard where cardID=@c", "@c", card));
        }

        /// <summary>The home menu reads its settings when it loads: a new one, as frmMaster.initapplication makes it.</summary>
        static void NewHome()
        {
            // The old home form is closed and replaced, so the new one reads the current settings
            // when it loads.
            CNN.HomeForm.Close();
            CNN.HomeForm = new frmMainMenu();
            CNN.HomeForm.MdiParent = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Pump();
        }

        [Fact]
        public void ClockInThenOut()
        {
            Form master = TestProgram.Master;
            int id = NewEmployee("G6Clock" + Stamp, 1);
            string card = "7" + Stamp.Substring(1);
            Exec("insert into employeecard (cardID, staffID, lastactionid, wage) values (@c, @i, -1, 10)", "@c", card, "@i", id);
            // The old UseTimecard value is kept, then restored in the finally block with a fresh
            // home form, so later tests see the usual home menu.
            string timecard = CNN.config("UseTimecard");
            SetConfig("UseTimecard", "1");
            try
            {
                NewHome();
                With(() => TestProgram.Click(CNN.HomeForm, "btTimeCard"), clock =>
                {
                    for (int step = 0; step < 2; step++) // in, then out
                    {
                        // Each digit of the card is pressed as keypad button btn0 to btn9,
                        // followed by OK. The first pass clocks in and the second clocks out.
                        foreach (char digit in card) TestProgram.Click(clock, "btn" + digit); // the keypad
                        TestProgram.Click(clock, "btnOK");
                    }
                    TestProgram.Click(clock, "btnClose");
                });
            }
            finally { SetConfig("UseTimecard", timecard); NewHome(); }
            // Exactly one log row with both times must exist, and the card must no longer be
            // checked in.
            Assert.Equal(1, Scalar("select count(*) from employeelog where cardID=@c and intime is not null and outtime is not null", "@c", card));
            Assert.Equal(0, Scalar("select ischeckedin from employeecard where cardID=@c", "@c", card));
        }

        [Fact]
        public void PickAnEmployeeForTheirReport()
        {
            string name = "G6Pick" + Stamp;
            int id = NewEmployee(name, 2); // a driver
            string shown = null;
            // The first steps click the employee's button on the selector, and the second read the
            // report's ListBox1 items joined with "|".
            InManage("btEmpReport",
                sel => TestProgram.Click(sel, id.ToString()),
                report => shown = string.Join("|", Find<ListBox>(report, "ListBox1").Items.Cast<object>()));
            // The report must carry the header with the staff name and the test's own name.
            Assert.Contains("Employee Name: " + CNN.getstaffname(id), shown);
            Assert.Contains(name, shown);
        }
    }
}

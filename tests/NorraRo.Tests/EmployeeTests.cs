using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static NorraRo.Tests.MenuSetupTests;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class EmployeeTests
    {
        static readonly string Stamp = DateTime.Now.ToString("HHmmssfff");

        static T Find<T>(Control f, string name) where T : Control { return TestProgram.Find<T>(f, name); }

        /// <summary>Employee Setting -> New -> frmNewEm: a waiter of that name and password; returns its staff ID.</summary>
        static long NewWaiter(Form list, string name, string password)
        {
            TestProgram.Click(list, "btNewEmp");
            Form f = Application.OpenForms.OfType<frmNewEm>().Last();
            try
            {
                TestProgram.Pump();
                Find<TextBox>(f, "txfname").Text = name;
                Find<TextBox>(f, "txlname").Text = "G6";
                Find<RadioButton>(f, "rdrole1").Checked = true;
                Find<TextBox>(f, "txPassword").Text = password;
                TestProgram.Click(f, "bnAccept");
            }
            finally { TestProgram.Click(f, "bnClose"); }
            return Scalar("select staffid from employee where fname=@n", "@n", name);
        }

        [Fact]
        public void F1_AddAWaiterWhoCanThenLogIn()
        {
            string name = "G6Waiter" + Stamp, password = "g6w" + Stamp;
            long id = 0;
            InManage("btEmpSelect", list => { id = NewWaiter(list, name, password); });
            Assert.True(id > 0);
            Assert.Equal("1", Text("select role from employee where staffid=@i and enddate is null and password=@p", "@i", id, "@p", password));

            frmLogin login = new frmLogin();
            With(() => login.showLoginForm(), Login(password));
            Assert.Equal((int)id, login.WaiterID);
            Assert.Equal(1, login.role);
            login.Dispose();
        }

        [Fact]
        public void F2_EditThenRetireAnEmployee()
        {
            string name = "G6Retire" + Stamp;
            InManage("btEmpSelect", list =>
            {
                long id = NewWaiter(list, name, "g6r" + Stamp);
                list.Activate(); // back on the list, which refreshes on activation
                TestProgram.Pump();
                TestProgram.Click(list, id.ToString());
                Form f = Application.OpenForms.OfType<frmEditEmp>().Last();
                try
                {
                    TestProgram.Pump();
                    Assert.Equal(name, Find<TextBox>(f, "txfname").Text);
                    Find<TextBox>(f, "txPhone").Text = "555-0106";
                    Find<CheckBox>(f, "cha").Checked = false; // no longer active
                    TestProgram.Click(f, "bnAccept");
                }
                finally { TestProgram.Click(f, "bnClose"); }
                Assert.Equal("555-0106", Text("select phone from employee where staffid=@i and enddate is not null", "@i", id));
                Assert.Null(CNN.emdatatable.Rows.Find((int)id)); // a retired employee no longer logs in
            });
        }
    
        [Fact]
        public void F7_PickAnEmployeeForTheirReport()
        {
            string name = "G6Pick" + Stamp;
            Exec("insert into employee (staffid, fname, lname, role, password) select max(staffid)+1, @n, 'G6', 2, @p from employee", "@n", name, "@p", "g6p" + Stamp);
            long id = Scalar("select staffid from employee where fname=@n", "@n", name);
            string shown = null;
            InManage("btEmpReport",
                sel => TestProgram.Click(sel, id.ToString()),
                report => shown = string.Join("|", Find<ListBox>(report, "ListBox1").Items.Cast<object>()));
            Assert.Contains("Employee Name: " + CNN.getstaffname((int)id), shown);
            Assert.Contains(name, shown);
        }
    }
}

/*
 * Drives the program's login, exit, support and language controls through TestProgram, on the one
 * shared set of forms. Each test first changes the settings it needs with DeliveryTests.Setting.
 * It queues answers with TestProgram.Answer before the click that opens a modal dialog, because
 * that click does not return while the dialog is up. It then checks the static state on CNN and
 * GlobalConstants, puts the settings back and resets the login flags.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    /// <summary>
    /// Being in the "Program" collection keeps xUnit from running these tests alongside the other
    /// classes in it, since they all share the same forms and static fields.
    /// </summary>
    [Collection("Program")]
    public class SessionTests
    {
        /// <summary>Types the password into the login box and presses Enter.</summary>
        static Action<Form> Login(string password)
        {
            // TestProgram's timer runs this action on the login dialog once that dialog is
            // showing.
            return f =>
            {
                TestProgram.Find<TextBox>(f, "txtpw").Text = password;
                TestProgram.Click(f, "btnEn");
            };
        }

        [Fact]
        public void ACardSwipedAtTheLoginLetsTheManagerIn()
        {
            int manager = DeliveryTests.NewEmployee(0, "p" + DeliveryTests.NewPhone());
            // The card ID is built from the new employee's ID, so each run's card is distinct; a
            // manager with ID 42 gets card "8842".
            string card = "88" + manager;
            DeliveryTests.Rows("insert into employeecard (cardID, staffID) values (@p0, @p1)", card, manager);
            string timecard = DeliveryTests.Setting("UseTimecard", "1");
            CNN.HomeForm.Show();
            // Starting from -1 means the later equality check can only pass if the swipe sets the
            // manager's ID.
            CNN.adminID = -1;
            // The reader types %card? into the password box, which logs in by itself.
            TestProgram.Answer(f => TestProgram.Find<TextBox>(f, "txtpw").Text = "%" + card + "?");
            TestProgram.Click(CNN.HomeForm, "bnManage");
            // The setting is restored before any assertion, so a failing check cannot leave the
            // timecard setting changed.
            DeliveryTests.Setting("UseTimecard", timecard);
            Form manage = Application.OpenForms.OfType<frmManage2>().Last();
            Assert.Equal(manager, CNN.adminID);
            manage.Close();
            // Clearing the flag means later tests start with no one logged in.
            CNN.isLogin = false;
        }

        [Fact]
        public void CashierLogsInWithPasswordAndOut()
        {
            string pass = "c" + DeliveryTests.NewPhone();
            int cashier = DeliveryTests.NewEmployee(3, pass);
            // The cashier button belongs to the editions above 0 that ask cashiers for a password; the
            // order page lays it out when it loads.
            string edition = DeliveryTests.Setting("AppEdition", "1");
            string required = DeliveryTests.Setting("RequiredPasswordForCashier", "1");
            // Setting ReLoad makes the order page lay itself out again with the changed edition
            // and password settings.
            CNN.OrderForm.ReLoad = true;
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            TestProgram.Click(order, "btExtMenu");
            TestProgram.Answer(Login(pass));
            TestProgram.Click(order, "btnCashierLogin");
            Assert.Equal(cashier, GlobalConstants.CurrentCashierID);
            Assert.True(GlobalConstants.blnCashierLogin);
            // When a cashier is already logged in, pressing the same button opens a confirmation;
            // answering it with btYes logs the cashier out, and the ID goes back to -1.
            TestProgram.Answer(f => TestProgram.Click(f, "btYes"));
            TestProgram.Click(order, "btnCashierLogin");
            Assert.Equal(-1, GlobalConstants.CurrentCashierID);
            Assert.False(GlobalConstants.blnCashierLogin);
            DeliveryTests.Setting("AppEdition", edition);
            DeliveryTests.Setting("RequiredPasswordForCashier", required);
        }

        [Fact]
        public void SystemManagement_OpensForAManagerPassword()
        {
            string pass = "m" + DeliveryTests.NewPhone();
            int manager = DeliveryTests.NewEmployee(0, pass);
            Form master = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Answer(Login(pass));
            TestProgram.Click(CNN.HomeForm, "bnManage");
            Form manage = Application.OpenForms.OfType<frmManage2>().Last();
            // The manage screen has to open inside the MDI frame, not as a separate window.
            Assert.Same(master, manage.MdiParent);
            Assert.Equal(manager, CNN.adminID);
            manage.Close();
            CNN.isLogin = false;
        }

        [Fact]
        public void HomeButton_LeavesTheOrderPageForTheHomeMenu()
        {
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            Assert.True(order.Visible);
            // The order page's own bnManage button hides the page and brings the home menu
            // forward.
            TestProgram.Click(order, "bnManage");
            Assert.False(order.Visible);
            Assert.True(CNN.HomeForm.Visible);
        }
    
        [Fact]
        public void Exit_StaysOpenWhenTheManagerPasswordIsNotGiven()
        {
            Form master = TestProgram.Master;
            string gate = DeliveryTests.Setting("ExitNeedAdminPassword", "1");
            CNN.HomeForm.Show();
            CNN.isLogin = false;
            bool stillAsking = false;
            // The answer enters a wrong password, records whether the dialog is still showing
            // after Enter, and then cancels it.
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtpw").Text = "no such password";
                TestProgram.Click(f, "btnEn");
                stillAsking = f.Visible;
                TestProgram.Click(f, "bncancel");
            });
            TestProgram.Click(CNN.HomeForm, "btExit");
            DeliveryTests.Setting("ExitNeedAdminPassword", gate);
            Assert.True(stillAsking);
            // If the frame is not disposed, the refused exit did not close the program.
            Assert.False(master.IsDisposed);
            Assert.True(CNN.HomeForm.Visible);
        }

        [Fact]
        public void OnlineSupport_OpensTheSupportPageInTheFrame()
        {
            Form master = TestProgram.Master;
            string page = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "g7-support.html");
            System.IO.File.WriteAllText(page, "<html><body>Support</body></html>");
            // A local file URI lets the support page load without any network access.
            string url = DeliveryTests.Setting("OnlineSupportURL", new Uri(page).AbsoluteUri);
            Label ext = TestProgram.Find<Label>(master, "ExtMenu");
            // A Label has no PerformClick, so its protected OnClick is invoked through reflection.
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(ext, new object[] { EventArgs.Empty });
            TestProgram.Pump();
            DeliveryTests.Setting("OnlineSupportURL", url);
            // The page itself needs a browser engine, which Mono's WebBrowser lacks here.
            Assert.True(TestProgram.Find<Panel>(master, "palExtMenu").Visible);
            Assert.Equal(CNN.funcLang("Online Support"), TestProgram.Find<Label>(master, "label1").Text);
            TestProgram.Click(master, "btExthide");
        }

        [Fact]
        public void LanguageButton_ShowsTheOrderInChineseAndBack()
        {
            // Using insert or ignore lets reruns pass when the G7C dish row already exists.
            DeliveryTests.Lite("insert or ignore into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2) values ('G7C', 907, 'G7 Rice', '米饭', 2, 2)");
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            DeliveryTests.DeliveryOrderWithDish(order, DeliveryTests.NewPhone(), "10001");
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = "G7C";
            TestProgram.Click(order, "btnQuick");
            bool en = CNN.enLang;
            // This finds the first control in the order list whose text names the dish in either
            // language. It is called again after each switch.
            Func<string> rice = () => TestProgram.All(TestProgram.Find<Control>(order, "Pnlist")).Select(c => c.Text).First(t => t.Contains("米饭") || t.Contains("G7 Rice"));
            Assert.Contains(en ? "G7 Rice" : "米饭", rice());
            TestProgram.Click(order, "BtLang");
            Assert.NotEqual(en, CNN.enLang);
            Assert.Contains(en ? "米饭" : "G7 Rice", rice());
            TestProgram.Click(order, "BtLang");
            Assert.Equal(en, CNN.enLang);
            // Starting a new order clears the dish, so it does not carry over into later tests.
            order.NewOrder();
        }
    }
}

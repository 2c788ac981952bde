using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class SessionTests
    {
        /// <summary>Types the password into the login box and presses Enter.</summary>
        static Action<Form> Login(string password)
        {
            return f =>
            {
                TestProgram.Find<TextBox>(f, "txtpw").Text = password;
                TestProgram.Click(f, "btnEn");
            };
        }

        [Fact]
        public void I3_CashierLogsInWithPasswordAndOut()
        {
            string pass = "c" + DeliveryTests.NewPhone();
            int cashier = DeliveryTests.NewEmployee(3, pass);
            // The cashier button belongs to the editions above 0 that ask cashiers for a password; the
            // order page lays it out when it loads.
            string edition = DeliveryTests.Setting("AppEdition", "1");
            string required = DeliveryTests.Setting("RequiredPasswordForCashier", "1");
            CNN.OrderForm.ReLoad = true;
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            TestProgram.Click(order, "btExtMenu");
            TestProgram.Answer(Login(pass));
            TestProgram.Click(order, "btnCashierLogin");
            Assert.Equal(cashier, GlobalConstants.CurrentCashierID);
            Assert.True(GlobalConstants.blnCashierLogin);
            TestProgram.Answer(f => TestProgram.Click(f, "btYes"));
            TestProgram.Click(order, "btnCashierLogin");
            Assert.Equal(-1, GlobalConstants.CurrentCashierID);
            Assert.False(GlobalConstants.blnCashierLogin);
            DeliveryTests.Setting("AppEdition", edition);
            DeliveryTests.Setting("RequiredPasswordForCashier", required);
        }

        [Fact]
        public void I4_SystemManagement_OpensForAManagerPassword()
        {
            string pass = "m" + DeliveryTests.NewPhone();
            int manager = DeliveryTests.NewEmployee(0, pass);
            Form master = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Answer(Login(pass));
            TestProgram.Click(CNN.HomeForm, "bnManage");
            Form manage = Application.OpenForms.OfType<frmManage2>().Last();
            Assert.Same(master, manage.MdiParent);
            Assert.Equal(manager, CNN.adminID);
            manage.Close();
            CNN.isLogin = false;
        }

        [Fact]
        public void I5_HomeButton_LeavesTheOrderPageForTheHomeMenu()
        {
            frmSetOrder order = DeliveryTests.NewDeliveryOrder();
            Assert.True(order.Visible);
            TestProgram.Click(order, "bnManage");
            Assert.False(order.Visible);
            Assert.True(CNN.HomeForm.Visible);
        }
    }
}

using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class DeliveryTests
    {
        static DataTable Rows(string sql, params object[] args)
        {
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("@p" + i, args[i]);
            DataTable dt = new DataTable();
            new MySqlDataAdapter(cmd).Fill(dt);
            db.Mysqlconn.Close();
            return dt;
        }

        static string NewPhone()
        {
            return "555" + (DateTime.Now.Ticks / 10000 % 10000000).ToString("0000000");
        }

        static void Key(Control c, Keys k)
        {
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new KeyEventArgs(k) });
        }

        static void Tap(Control c)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
            TestProgram.Pump();
        }

        /// <summary>Home, then the Delivery order-type button: the order page of a new delivery order.</summary>
        static frmSetOrder NewDeliveryOrder()
        {
            Form master = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Pump();
            TestProgram.Click(CNN.HomeForm, "btodtype0");
            return CNN.OrderForm;
        }

        [Fact]
        public void G1_CallerIdLine_WritesPhoneinfoAndPopsUpTheCaller()
        {
            Form master = TestProgram.Master;
            string phone = NewPhone();
            TextBox test = TestProgram.Find<TextBox>(master, "txtTest");
            test.Text = phone;
            Key(test, Keys.Return);
            TestProgram.Pump();
            DataTable dt = Rows("select Line from phoneinfo where phoneno=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("1", dt.Rows[0][0].ToString());
            Assert.Equal(phone, CNN.callerList.item(CNN.callerList.Count - 1).PhoneNumber);
            frmCallMess pop = Application.OpenForms.OfType<frmCallMess>().Last();
            Assert.Equal(phone, TestProgram.Find<Label>(pop, "lbNumber").Text);
            TestProgram.Click(pop, "btClose");
        }
    
        [Fact]
        public void G2_PhoneOrder_EntersANewCustomerThenFindsHimByPhone()
        {
            frmSetOrder order = NewDeliveryOrder();
            string phone = NewPhone();
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtPhone").Text = phone;
                TestProgram.Find<TextBox>(f, "txtName").Text = "Ann Lee";
                TestProgram.Find<TextBox>(f, "txtStreet").Text = "12 Elm St";
                TestProgram.Find<TextBox>(f, "txtZip").Text = "10001";
                TestProgram.Click(f, "btnSave");
            });
            Tap(TestProgram.Find<Label>(order, "lbinfo"));
            DataTable dt = Rows("select Name, street, zip from customer where phone1=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("12 Elm St", dt.Rows[0]["street"]);
            Assert.Contains("Ann Lee", TestProgram.Find<Label>(order, "lbinfo").Text);

            string street = null;
            TestProgram.Answer(f =>
            {
                TestProgram.Click(f, "btnC");
                TestProgram.Find<TextBox>(f, "txtPhone").Text = phone;
                street = TestProgram.Find<TextBox>(f, "txtStreet").Text;
                TestProgram.Click(f, "bnClose");
            });
            Tap(TestProgram.Find<Label>(order, "lbinfo"));
            Assert.Equal("12 Elm St", street);
        }
    
        [Fact]
        public void G3_CustInfo_FindsTheCustomerByPhoneAndSavesTheEditedName()
        {
            Form master = TestProgram.Master;
            string phone = NewPhone();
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
            fci.ShowDialog();
            Assert.Equal("Old Name", found);
            DataTable dt = Rows("select customerid, name from customer where phone1=@p0", phone);
            Assert.Equal(1, dt.Rows.Count);
            Assert.Equal("New Name", dt.Rows[0]["name"]);
            Assert.Equal(Convert.ToInt32(dt.Rows[0]["customerid"]), fci.CustomerID);
            fci.Dispose();
        }
    }
}

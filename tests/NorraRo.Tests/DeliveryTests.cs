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
    }
}

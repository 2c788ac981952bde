using System;
using System.Data.SQLite;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace NorraRo.Tests
{
    [Collection("Program")]
    public class PaymentTests
    {
        [Fact]
        public void PayByCash_WritesTheInvoiceAndGivesChange()
        {
            string dish = NewOrder(12.5);
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btnPay");
            TestProgram.Find<RadioButton>(order, "rdCash").Checked = true;
            TestProgram.Find<TextBox>(order, "txtinput").Text = "20";
            string message = null;
            TestProgram.Answer(f => { message = TestProgram.Find<Label>(f, "lbMessage").Text; f.Close(); });
            TestProgram.Click(order, "bnconfirm");
            Assert.Contains("7.50", message);
            string orderId = Scalar("select OrderID from orderdetails where DishID=@id", dish);
            Assert.Equal("12.5", Scalar("select sum(amount) from invoice where paymenttype=5 and OrderID=@id", orderId));
            Assert.Equal("1", Scalar("select paystatus from orders where OrderID=@id", orderId));
        }

        /// <summary>A pick-up order of one new dish, started from the home screen; gives the dish.</summary>
        static string NewOrder(double price)
        {
            TestProgram.Pump();
            _ = TestProgram.Master;
            CNN.HomeForm.Show();
            TestProgram.Pump();
            TestProgram.Click(CNN.HomeForm, "btodtype3");
            frmSetOrder order = CNN.OrderForm;
            TestProgram.Click(order, "btQinput");
            string dish = NewDish(price);
            TestProgram.Find<TextBox>(order, "Txtdishcode").Text = dish;
            TestProgram.Click(order, "btnQuick");
            return dish;
        }

        /// <summary>A dish of its own, in the menu on the server and in the terminal's copy.</summary>
        static string NewDish(double price)
        {
            string id = "PT" + DateTime.Now.Ticks.ToString().Substring(8);
            const string sql = "insert into submenu (SubmenuID, MenuCatagoryID, EnDishName, CnDishName, Price1, Price2, Price3, taxable) values (@id, 1, @id, @id, @p, @p, @p, 0)";
            MyDBC db = new MyDBC();
            MySqlCommand my = new MySqlCommand(sql, db.Mysqlconn);
            my.Parameters.AddWithValue("@id", id);
            my.Parameters.AddWithValue("@p", price);
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            my.ExecuteNonQuery();
            db.Mysqlconn.Close();
            MyDBLite lite = new MyDBLite();
            SQLiteCommand sl = new SQLiteCommand(sql, lite.Sqliteconn);
            sl.Parameters.AddWithValue("@id", id);
            sl.Parameters.AddWithValue("@p", price);
            if (lite.Sqliteconn.State != System.Data.ConnectionState.Open) lite.Sqliteconn.Open();
            sl.ExecuteNonQuery();
            lite.Sqliteconn.Close();
            return id;
        }

        static string Scalar(string sql, object id)
        {
            MyDBC db = new MyDBC();
            MySqlCommand cmd = new MySqlCommand(sql, db.Mysqlconn);
            cmd.Parameters.AddWithValue("@id", id);
            if (db.Mysqlconn.State != System.Data.ConnectionState.Open) db.Mysqlconn.Open();
            object o = cmd.ExecuteScalar();
            db.Mysqlconn.Close();
            return Convert.ToString(o);
        }
    }
}

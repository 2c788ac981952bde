using System;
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
    /// Order entry on the order page (jobs A1-A10), on a menu of its own: category 71001 with
    /// dishes G1D*, written to MariaDB and to the terminal's SQLite copy.
    /// </summary>
    [Collection("Program")]
    public class OrderEntryTests
    {
        const int Cat = 71001;
        static bool menuMade;

        /// <summary>
        /// Writes the test menu with the same statement to MariaDB and the SQLite copy, as
        /// frmMenuSet's saves do, and reloads the menu as they do after a save.
        /// </summary>
        static void MakeMenu()
        {
            if (menuMade) return;
            Save("sections", "roomid", 1, "CnName", "Main", "enname", "Main", "enable", 1);
            Save("menucatagory", "MenuCatagoryID", Cat, "section", 1, "EnName", "G1 Mains", "CNCatagoryName", "G1 Mains");
            Save("submenu", "SubmenuID", "G1D1", "MenuCatagoryID", Cat, "EnDishName", "G1 Beef", "CnDishName", "G1 Beef", "Price1", 10.0, "Price2", 8.5, "taxable", 1);
            Save("submenu", "SubmenuID", "G1D2", "MenuCatagoryID", Cat, "EnDishName", "G1 Soup", "CnDishName", "G1 Soup", "Price1", 4.0, "Price2", 4.0, "taxable", 1);
            CNN.LoadMenu();
            menuMade = true;
        }

        static void Save(string table, params object[] kv)
        {
            string cols = "", pars = "";
            for (int i = 0; i < kv.Length; i += 2)
            {
                cols += (i > 0 ? "," : "") + kv[i];
                pars += (i > 0 ? "," : "") + "@p" + i;
            }
            string sql = "REPLACE INTO " + table + " (" + cols + ") VALUES (" + pars + ")";
            MyDBC my = new MyDBC();
            MySqlCommand mc = new MySqlCommand(sql, my.Mysqlconn);
            for (int i = 0; i < kv.Length; i += 2) mc.Parameters.AddWithValue("@p" + i, kv[i + 1]);
            mc.ExecuteNonQuery();
            my.Mysqlconn.Close();
            MyDBLite lite = new MyDBLite();
            SQLiteCommand lc = new SQLiteCommand(sql, lite.Sqliteconn);
            for (int i = 0; i < kv.Length; i += 2) lc.Parameters.AddWithValue("@p" + i, kv[i + 1]);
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
            MakeMenu();
            CNN.HomeForm.Show();
            TestProgram.Pump();
            TestProgram.Click(CNN.HomeForm, "btodtype" + type);
            return CNN.OrderForm;
        }

        static void AddDish(frmSetOrder o, string dishID)
        {
            TestProgram.All(TestProgram.Find<Panel>(o, "palMenu")).OfType<Button>().First(b => (b.Tag as string) == dishID).PerformClick();
            TestProgram.Pump();
        }

        /// <summary>"Save Order" from the extra functions; returns the id of the saved order.</summary>
        static int SaveOrder(frmSetOrder o, string dishID)
        {
            TestProgram.Click(o, "btExtMenu");
            TestProgram.Click(o, "btSaveOrder");
            return Convert.ToInt32(Query("select max(OrderID) from orderdetails where DishID=@p0", dishID).Rows[0][0]);
        }

        [Fact]
        public void A1_HomePickUpButton_StartsAPickUpOrderAtTheCarryOutPrice()
        {
            frmSetOrder o = StartOrder(3);
            Assert.Equal("PickUp", TestProgram.Find<Label>(o, "lbOrderType").Text);
            AddDish(o, "G1D1");
            int id = SaveOrder(o, "G1D1");
            DataRow order = Query("select OrderType, Subtotal from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(3, Convert.ToInt32(order["OrderType"]));
            Assert.Equal(8.5, Convert.ToDouble(order["Subtotal"]));
        }

        [Fact]
        public void A2_DineInAtAFreeTable_HoldsTheTableWithItsGuests()
        {
            Exec("REPLACE INTO tablesetting (TbID, showname) VALUES (@p0, @p0)", "G1T1");
            Exec("DELETE FROM orderntable WHERE tbID=@p0", "G1T1");
            CNN.tbdatatable.Clear();
            CNN.TableForm.initdatabase();
            StartOrder(1);
            Assert.True(CNN.TableForm.Visible);
            TestProgram.Answer(f =>
            {
                TestProgram.Find<TextBox>(f, "txtValue").Text = "3";
                TestProgram.Click(f, "btDeliFeeOk");
            });
            Control table = TestProgram.Find<Control>(CNN.TableForm, "G1T1");
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, new object[] { EventArgs.Empty });
            frmSetOrder o = CNN.OrderForm;
            Assert.True(o.Visible);
            AddDish(o, "G1D1");
            int id = SaveOrder(o, "G1D1");
            DataRow order = Query("select OrderType, numPerson, Subtotal from orders where OrderID=@p0", id).Rows[0];
            Assert.Equal(1, Convert.ToInt32(order["OrderType"]));
            Assert.Equal(3, Convert.ToInt32(order["numPerson"]));
            Assert.Equal(10.0, Convert.ToDouble(order["Subtotal"]));
            Assert.Equal(1, Query("select * from orderntable where OrderID=@p0 and tbID=@p1 and status=0", id, "G1T1").Rows.Count);
        }
    }
}

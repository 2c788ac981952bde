using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// The dish printer list for a whole menu category: once confirmed, every dish of the category
    /// and each of its child dishes gets exactly the ticked printers in printset.
    /// </summary>
    public class frmManageCataPrinter : frmmanagedishprinter
    {
        private int CataID;

        public frmManageCataPrinter(int CataID)
            : base(CNN.getMenuCataName(CataID), new Hashtable())
        {
            this.CataID = CataID;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (status) saveCataPrint();
            base.OnFormClosed(e);
        }

        private void saveCataPrint()
        {
            MyDBC mydbc = new MyDBC();
            foreach (DataRow dish in CNN.menudatatable.Select("MenuCatagoryID=" + CataID))
            {
                ArrayList ids = new ArrayList();
                ids.Add(dish["Submenuid"].ToString());
                foreach (DataRow sub in CNN.menudatatable.Select("parentid='" + dish["Submenuid"].ToString().Replace("'", "''") + "'"))
                    ids.Add(sub["Submenuid"].ToString());
                foreach (string id in ids)
                {
                    MySqlCommand cmd = new MySqlCommand("delete from printset where dishid=@id", mydbc.Mysqlconn);
                    cmd.Parameters.AddWithValue("@id", id);
                    cmd.ExecuteNonQuery();
                    foreach (DictionaryEntry od in getPrinters())
                    {
                        cmd = new MySqlCommand("insert into printset (dishid,printerid) values (@id,@printerid)", mydbc.Mysqlconn);
                        cmd.Parameters.AddWithValue("@id", id);
                        cmd.Parameters.AddWithValue("@printerid", od.Value);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            // The local copy is refreshed from the server, and the cache is refilled from
            // whichever copy the menu is read from, keyed on dish and printer like saveDishPrint.
            CNN.getHostTable("printset");
            if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                MyDBLite mydblite = new MyDBLite();
                mydblite.TableFill(mydblite.Sqliteconn, "select * from printset", ref CNN.printsettable);
                mydblite.Sqliteconn.Close();
                mydblite.Sqliteconn.Dispose();
            }
            else
            {
                mydbc.TableFill(mydbc.Mysqlconn, "select * from printset", ref CNN.printsettable);
            }
            CNN.printsettable.PrimaryKey = new DataColumn[2] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
        }
    }
}

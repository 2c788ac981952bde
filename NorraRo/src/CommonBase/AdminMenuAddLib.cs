/*
 * Adds a new dish: the given row joins the menu table, the SubMenu table is refilled and accepted,
 * a print-setting row with printer 0 is queued for the dish's SubmenuID, and all the tables are
 * handed to AdminMenuEditLib.saveMenus on a connection opened for the call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

using CommonBase;

    namespace CommonBase
    {
    internal sealed class AdminMenuAddLib 
    {
        public AdminMenuAddLib()
        {
        }

        public static void DoAddDish(DataRow dr, string connStr, DataTable prinsetttable, ref DataTable Menudatatable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable spcattable, ref DataTable quicksptable)
        {
            IDbConnection conn = null;
            conn = GlobalLib.InitDB(connStr);
            // addDish catches its own exceptions, so the connection is still closed after a failed
            // add.
            addDish(conn, dr, CNN.printsettable, ref Menudatatable,ref spcattable,  ref specialdatable, ref menucattable, ref quicksptable);
            conn.Close();
        }

        public static void addDish(IDbConnection conn, DataRow dr, DataTable prinsetttable, ref DataTable Menudatatable, ref DataTable spcattable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable quicksptable)
        {
            try
            {
                Menudatatable.Rows.Add(dr);
                String sqlGetPrinter = "select * from SubMenu";
                GlobalLib.dbfill(conn, sqlGetPrinter, Menudatatable);
                Menudatatable.AcceptChanges();

                DataRow drNew = CNN.printsettable.NewRow();
                drNew["DishID"] = Convert.ToString(dr["SubmenuID"]);
                drNew["printerid"] = 0;

                CNN.printsettable.Rows.Add(drNew);

                AdminMenuEditLib.saveMenus(conn, CNN.printsettable, Menudatatable, specialdatable, menucattable, spcattable, quicksptable);
            }
            catch (Exception)
            {
                // Any failure in the steps above is reported with this duplicate-ID message, not
                // only a duplicate key, and nothing is rethrown.
                MessageBox.Show(Convert.ToString(dr["SubmenuID"]) + " has been used, please use different ID!");
            }
        }
    }
}

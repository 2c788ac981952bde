/*
 * Loads the menu tables SubMenu, printset, special, MenuCatagory, spcat and quickspecial into
 * caller-owned DataTables, and deletes dishes. A dish deletion removes the row from the cached
 * SubMenu table, deletes it from SubMenu and printset, reloads the tables, and repoints
 * orderdetails rows at DishID '999999'. Deleting a category walks the cached SubMenu rows with
 * that MenuCatagoryID, deleting each dish's direct children before the dish itself. Each load and
 * delete swallows its exceptions, so callers get no error.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CommonBase
{
	/// <summary>
	/// Sealed and made only of static methods; all state lives in the DataTables and connections
	/// passed in.
	/// </summary>
	sealed class AdminMenuEditLib
	{
        /// <summary>
        /// Reads rather than writes: each table is filled from all rows of its database table, with
        /// Menudatatable receiving SubMenu. Each fill has its own try, so one failing query leaves
        /// the other tables loaded.
        /// </summary>
        public static void saveMenus(string connStr, DataTable prinsetttable,DataTable Menudatatable, DataTable specialdatable, DataTable menucattable, DataTable spcattable, DataTable quicksptable)
        {
            IDbConnection conn = null;
            conn = CommonBase.GlobalLib.InitDB(connStr);
            string sqlword;
            try
            {
                sqlword = "select * from SubMenu where 1=1";
                GlobalLib.dbfill(conn, sqlword, Menudatatable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from printset where 1=1";
                GlobalLib.dbfill(conn, sqlword, prinsetttable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from special where 1=1";
                GlobalLib.dbfill(conn, sqlword, specialdatable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from MenuCatagory where 1=1";
                GlobalLib.dbfill(conn, sqlword, menucattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from spcat where 1=1";
                GlobalLib.dbfill(conn, sqlword, spcattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from quickspecial where 1=1";
                GlobalLib.dbfill(conn, sqlword, quicksptable);
            }
            catch (Exception) { };
            // The connection is closed only after all six fills have run.
            conn.Close();
        }

        /// <summary>
        /// Same loads over a caller-owned connection, which is left open; deleteDish depends on
        /// this to keep using its connection afterwards.
        /// </summary>
        public static void saveMenus(IDbConnection conn, DataTable prinsetttable, DataTable Menudatatable, DataTable specialdatable, DataTable menucattable, DataTable spcattable, DataTable quicksptable)
        {
            
            string sqlword;
            try
            {
                sqlword = "select * from SubMenu where 1=1";
                GlobalLib.dbfill(conn, sqlword, Menudatatable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from printset where 1=1";
                GlobalLib.dbfill(conn, sqlword, prinsetttable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from special where 1=1";
                GlobalLib.dbfill(conn, sqlword, specialdatable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from MenuCatagory where 1=1";
                GlobalLib.dbfill(conn, sqlword, menucattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from spcat where 1=1";
                GlobalLib.dbfill(conn, sqlword, spcattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from quickspecial where 1=1";
                GlobalLib.dbfill(conn, sqlword, quicksptable);
            }
            catch (Exception) { };
        }
        /// <summary>
        /// Same as saveMenus over an open connection, but without reloading SubMenu.
        /// </summary>
        public static void saveMenus2(IDbConnection conn, DataTable prinsetttable, DataTable specialdatable, DataTable menucattable, DataTable spcattable, DataTable quicksptable)
        {

            string sqlword;
           
            try
            {
                sqlword = "select * from printset where 1=1";
                GlobalLib.dbfill(conn, sqlword, prinsetttable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from special where 1=1";
                GlobalLib.dbfill(conn, sqlword, specialdatable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from MenuCatagory where 1=1";
                GlobalLib.dbfill(conn, sqlword, menucattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from spcat where 1=1";
                GlobalLib.dbfill(conn, sqlword, spcattable);
            }
            catch (Exception) { };
            try
            {
                sqlword = "select * from quickspecial where 1=1";
                GlobalLib.dbfill(conn, sqlword, quicksptable);
            }
            catch (Exception) { };
        }
        /// <summary>
        /// Deletes every dish in a category. catId is concatenated into the row filter as a number,
        /// e.g. 7 gives "MenuCatagoryID=7".
        /// </summary>
        public static void DoDeleteCatChildrenByCatID(string connStr, int catId, DataTable prinsetttable , ref DataTable Menudatatable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable spcattable, ref DataTable quicksptable)
        {
            DataRow[] searchrows;
            searchrows = Menudatatable.Select("MenuCatagoryID=" + catId);
            DataRow dr;
            foreach (DataRow dr_loopVariable in searchrows)
            {
                dr = dr_loopVariable;
                // A row removed on an earlier pass, for example as the child of another dish in
                // this category, is Deleted or, after deleteDish's AcceptChanges, Detached;
                // skipping it keeps the loop from deleting it again.
                if (dr.RowState == DataRowState.Detached || dr.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                DoDeleteMenu(dr, connStr, CNN.printsettable, ref Menudatatable, ref specialdatable, ref menucattable, ref spcattable, ref quicksptable);
            }
        }
        /// <summary>
        /// Opens one connection for the dish, deletes its children first and then the dish, and
        /// closes the connection afterwards.
        /// </summary>
        public static void DoDeleteMenu(DataRow dr,string connStr, DataTable prinsetttable ,ref DataTable Menudatatable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable spcattable, ref DataTable quicksptable)
        {
            string dishid = Convert.ToString(dr["SubmenuID"]);
           
            IDbConnection conn = null;
            conn = CommonBase.GlobalLib.InitDB(connStr);

            deleteChildrenMenus(conn, dishid,CNN.printsettable, ref Menudatatable, ref specialdatable, ref menucattable, ref spcattable, ref quicksptable);
            deleteDish(conn, dishid, CNN.printsettable, ref Menudatatable, ref specialdatable, ref menucattable, ref spcattable, ref quicksptable);

            conn.Close();
        }

        /// <summary>
        /// Deletes only direct children. deleteDish does not look for a child's own children, so
        /// deeper levels are not removed here.
        /// </summary>
        public static void deleteChildrenMenus(IDbConnection conn, string parentId,DataTable prinsetttable, ref DataTable Menudatatable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable spcattable, ref DataTable quicksptable)
        {
            DataRow[] searchrows;
            searchrows = Menudatatable.Select("parentid='" + parentId + "'");
            DataRow dr;
            foreach (DataRow dr_loopVariable in searchrows)
            {
                dr = dr_loopVariable;
                // This repeats the filter test with an exact, case-sensitive string comparison,
                // because DataTable.Select compares strings case-insensitively by default.
                if (Convert.ToString(dr["parentid"]).Equals(parentId))
                {
                    deleteDish(conn, Convert.ToString(dr["SubmenuID"]), CNN.printsettable, ref Menudatatable, ref specialdatable, ref menucattable, ref spcattable, ref quicksptable);
                }
            }
        }
        /// <summary>
        /// Rows.Find needs a primary key on Menudatatable. If the dish isn't in the cached table,
        /// Delete throws on null before any SQL runs, and the catch hides it. A failure partway
        /// through, such as in the printset delete, skips every later step, including the
        /// orderdetails update.
        /// </summary>
        public static void deleteDish(IDbConnection conn, string DishID, DataTable prinsetttable, ref DataTable Menudatatable, ref DataTable specialdatable, ref DataTable menucattable, ref DataTable spcattable, ref DataTable quicksptable)
        {
            try
            {
                DataRow dtrow = Menudatatable.Rows.Find(DishID);
                dtrow.Delete();
                // Makes the id fit inside a single-quoted literal, e.g. a'b becomes a''b.
                string safeDishID = EscapeSqlValue(DishID);
                string sqlword = "delete from SubMenu where SubmenuID='" + safeDishID + "'";
                GlobalLib.UpdateDB(conn, sqlword,null);

                sqlword = "delete from printset where DishID='" + safeDishID + "'";
                GlobalLib.UpdateDB(conn, sqlword,null);

                // The null check means nothing happens here if the row can no longer be found.
                DataRow dtRow = Menudatatable.Rows.Find(DishID);
                if (dtRow != null)
                {
                    dtRow.Delete();
                }
                // Commits the pending deletion so the row leaves the cached table before the
                // reload.
                Menudatatable.AcceptChanges();
                // Reloads all six tables over the still-open connection so the cached tables match
                // the database after the delete.
                saveMenus(conn,CNN.printsettable, Menudatatable, specialdatable, menucattable, spcattable, quicksptable);

                // Order lines that point at the removed dish are repointed to '999999' rather than
                // deleted, so past orders keep their rows.
                sqlword = "update orderdetails set DishID='999999' where DishID='" + safeDishID + "'";
                GlobalLib.UpdateDB(conn, sqlword,null);


            }
            catch (Exception) { };
        }

        /// <summary>
        /// Null is returned as is. Backslashes are doubled, then single quotes, e.g. x\y'z becomes
        /// x\\y''z.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

    }
}

/*
 * Records and reads employee card check-in logs in the MySQL EmployeeLog table. SQL is built as
 * text, with card IDs escaped and dates formatted by CNN.GetDateStr. Each method opens its own
 * MyDBC, runs its statements, then closes and disposes that connection, so no connection is shared
 * between calls. The read and update methods only touch rows whose intime falls inside the
 * Global.CheckInStartDate to Global.CheckInEndDate window.
 */
using System;
using System.Data;
using System.Data.OleDb;
using LanriRo;
using MySql.Data.MySqlClient;

namespace NorraRo
{
	sealed class EmployeeCardLib
	{
        /// <summary>
        /// Turns null into an empty string; any other value is escaped so it can sit inside the
        /// single-quoted SQL literals below.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Inserts the log and then finds its ID again by matching the same card ID and in-time.
        /// </summary>
        public static int InsertNewLog(string cardID, DateTime inTime)
        {
			string sql;
            // Stays -1 if the lookup below does not assign it, so callers can treat -1 as no ID
            // found.
            int logID = -1;
			MyDBC mdb = new MyDBC();
			sql = "insert into EmployeeLog (cardID,intime) values ('" + EscapeValue(cardID) +"'," + CNN.GetDateStr(inTime) +")";
			mdb.UpdateDB(mdb.Mysqlconn, sql);

            sql = "select ID from EmployeeLog where cardID= '" + EscapeValue(cardID) + "' and inTime = " + CNN.GetDateStr(inTime) ;
            mdb.readfill(mdb.Mysqlconn, ref logID, sql); 

			mdb.Mysqlconn.Close();
            mdb.Mysqlconn.Dispose();
			mdb=null;
			return logID;
		}

        public static DataRow[] LoadLogsByCardId(string cardID)
        {
            MyDBC mdb = new MyDBC();
            // Uses strict > and < bounds, so a log stamped exactly at either window edge is left
            // out here, while LoadAllLogs includes it.
            string sql = "select * from EmployeeLog where cardID='" + EscapeValue(cardID) + "' AND intime > " + CNN.GetDateStr(Global.CheckInStartDate) + " AND  intime < " + CNN.GetDateStr(Global.CheckInEndDate);
            DataTable dt = new DataTable();
			mdb.TableFill(mdb.Mysqlconn,sql,ref dt);
			// The always-true filter returns every row of the table as an array.
			DataRow[] dr=dt.Select("1=1");

			mdb.Mysqlconn.Close();
            mdb.Mysqlconn.Dispose();
			mdb=null;
			return dr;
		}

        public static DataRow[] LoadAllLogs()
        {
            MyDBC mdb = new MyDBC();
            // Inclusive >= and <= bounds, unlike the per-card queries.
            string sql = "select * from EmployeeLog where intime >=  " + CNN.GetDateStr(Global.CheckInStartDate )+ "  AND intime <= " +CNN.GetDateStr(Global.CheckInEndDate);
            DataTable dt = new DataTable();
            mdb.TableFill(mdb.Mysqlconn, sql, ref dt);
            DataRow[] dr = dt.Select("1=1");

            mdb.Mysqlconn.Close();
            mdb.Mysqlconn.Dispose();
            mdb = null;
            return dr;
        }

        public static DataRow[] LoadUnPaidLogsByCardId(string cardID)
        {
            MyDBC mdb = new MyDBC();
            // paystatus 0 marks a log as unpaid.
            string sql = "select * from EmployeeLog where paystatus = 0 and cardID='" + EscapeValue(cardID) + "' AND intime > " + CNN.GetDateStr(Global.CheckInStartDate) + " AND  intime < " + CNN.GetDateStr(Global.CheckInEndDate);
            DataTable dt = new DataTable();
            mdb.TableFill(mdb.Mysqlconn, sql, ref dt);
            DataRow[] dr = dt.Select("1=1");

            mdb.Mysqlconn.Close();
            mdb.Mysqlconn.Dispose();
            mdb = null;
            return dr;
        }

        public static void SetPaidLogsByCardId(string cardID)
        {
            MyDBC mdb = new MyDBC();
            // Uses the same strict window as LoadUnPaidLogsByCardId, so it marks exactly the rows
            // that method would return as paid (paystatus 1).
            string sql = "Update EmployeeLog set paystatus = 1  where cardID='" + EscapeValue(cardID) + "' AND intime > " + CNN.GetDateStr(Global.CheckInStartDate) + " AND  intime < " + CNN.GetDateStr(Global.CheckInEndDate);
            mdb.UpdateDB(mdb.Mysqlconn,sql);
            mdb.Mysqlconn.Close();
            mdb.Mysqlconn.Dispose();
            mdb = null;
        }

	}
}

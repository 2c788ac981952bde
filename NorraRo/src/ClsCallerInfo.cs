/*
 * Records incoming callers in two places: a bounded in-memory list held in CNN, and the MySQL
 * phoneinfo table. InsertNewCaller appends to CNN.callerList, dropping the oldest entry once the
 * queue counter reaches its limit, and sets the current page back to 1. AddNewPhoneCall writes a
 * phoneinfo row for the number, reusing a stored name and line when one exists, then deletes older
 * rows for that number. The static IsDirty flag is shared by all instances and is reset by
 * ClearDirty.
 */
using System.Linq;
using System.Windows.Forms;

using System.Data;
using MySql.Data.MySqlClient;
using LanriRo;

namespace NorraRo
{
    public class clsCallerInfo
    {
        public static bool IsDirty = false; 
        public clsCallerInfo()
        {
        }
      
        public void Init()
        {
           
        }
       
        public void InsertNewCaller(CallerData caller)
        {
            lock (this)
            {
                // Once the counter has reached the limit, the oldest caller at index 0 is dropped
                // so the list keeps its length. For example, with a limit of 3 and list [a,b,c],
                // adding d gives [b,c,d] and the counter stays at 3.
                if ((CNN.callidOnQueue == CNN.maxCallidQueue) && (CNN.callerList.Count > 0))
                {
                    CNN.callerList.RemoveAt(0);
                }
                else
                {
                    CNN.callidOnQueue++;
                }

                CNN.callerList.Add(caller);
                GlobalConstants.intCurrentPageNo = 1;
            }

        }
        public void GetStatusString(int status)
        {
            string StatusString = string.Empty;
            // Status 0 gets a label, while 1 and any other value leave the string empty.
            if (!CNN.enLang)
            {
                switch (status)
                {
                        case 0:
                        StatusString = "No Phone Call";
                        break;
                        case 1:
                        StatusString = string.Empty;
                        break;
                }
            }
            else
            {
                switch (status)
                {
                    case 0:
                        StatusString = "等待电话";
                        break;
                    case 1:
                        StatusString = string.Empty;
                        break;
                }
            }
        }
        public void ClearDirty()
        {
            lock (this)
            {
                IsDirty = false;
            }
        }

        private static string EscapeSql(string value)
        {
            // Null becomes an empty string, and other values are escaped for use inside the
            // single-quoted SQL literals built below.
            return value == null ? string.Empty : MySqlHelper.EscapeString(value);
        }

        public void AddNewPhoneCall(CallerData caller)
        {
            string InsertCmd = "insert into phoneinfo  (phoneno,name,Line) values ('"
                + EscapeSql(caller.PhoneNumber) + "','"
                + EscapeSql(caller.Name) + "'," + caller.Line + ")";

            MyDBC objDbc = new MyDBC();
            DataTable dt = new DataTable();
            objDbc.TableFill(objDbc.Mysqlconn, "SELECT phoneno,name,Line FROM phoneinfo  WHERE phoneno='" + EscapeSql(caller.PhoneNumber) + "'", ref dt);
            if (dt != null)
            {
                // If the number is already stored, the new row takes the name and Line from the
                // first matching row instead of the caller's.
                if (dt.Rows.Count > 0)
                {
                    InsertCmd = "insert into phoneinfo  (phoneno,name,Line) values ('"
                        + EscapeSql(caller.PhoneNumber) + "','"
                        + EscapeSql(dt.Rows[0]["name"].ToString()) + "'," + dt.Rows[0]["Line"].ToString() + ")";
                }
            }

            int LatestID = objDbc.InsertDB(objDbc.Mysqlconn, InsertCmd, null);
            // On -1, the same insert text is run through UpdateDB, and the ID is then read from
            // CNN.getCurrentMaxPhoneInfoId.
            if (LatestID == -1)
            {
                objDbc.UpdateDB(objDbc.Mysqlconn, InsertCmd, null);
                LatestID = CNN.getCurrentMaxPhoneInfoId();
            }
            
            // Renew the last call info.

            if (LatestID!=-1)
            {
                // Removes every earlier row for this number, so only the newest row is kept for
                // each phone number.
                string DeleteCmd = "delete from phoneinfo  where ID < " + LatestID + " and  phoneno='" + EscapeSql(caller.PhoneNumber) + "'";
                objDbc.UpdateDB(objDbc.Mysqlconn, DeleteCmd, null);
            }
            objDbc.Mysqlconn.Close();
            objDbc.Mysqlconn.Dispose();
            objDbc = null;
        }
    }    
    
}

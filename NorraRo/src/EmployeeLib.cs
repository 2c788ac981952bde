/*
 * Builds lists of Employee objects from the shared Global.employeeTable and answers card lookups
 * against Global.cardTable. LoadRegisteredEmployees picks a filter from the login state and passes
 * it to LoadEmployeeList, which calls isRegistered for each row. DeleteCard and UpdateCard change
 * the in-memory tables, then call SaveEmployeesData to run the card and log queries through
 * MyDBC.dbfill.
 */
namespace NorraRo
{
    using MySql.Data.MySqlClient;
    using System;
    using System.Data;
    using NorraRo;
    using System.Windows.Forms;
    internal sealed class EmployeeLib
    {
        /// <summary>
        /// Appends one Employee per matching row to empList without clearing it first; filter is a
        /// DataTable.Select expression, and a null filter throws at the Equals call.
        /// </summary>
        public static void LoadEmployeeList(string filter, bool filterRegister, EmployeeCollection empList)
        {
            // An empty filter walks every row instead of calling Select; both branches then apply
            // the same registration check.
            if (filter.Equals(string.Empty) || (filter.Length == 0))
            {
                foreach (DataRow row in Global.employeeTable.Rows)
                {
                    DataRow employeeRow = row;
                    if (filterRegister)
                    {
                        // With filterRegister set, a row for staffID 7 is kept only if
                        // Global.cardTable.Select("staffID = 7") finds a card row.
                        if (isRegistered(employeeRow["staffID"].ToString()))
                        {
                            Employee emp = new Employee();
                            emp.ProcessEmployee(employeeRow);
                            empList.Add(emp);
                        }
                    }
                    else
                    {
                        Employee emp = new Employee();
                        emp.ProcessEmployee(employeeRow);
                        empList.Add(emp);
                    }
                }
            }
            else
            {
                DataRow[] drs = Global.employeeTable.Select(filter);
                foreach (DataRow row in drs)
                {
                    DataRow employeeRow = row;
                    if (filterRegister)
                    {
                        if (isRegistered(employeeRow["staffID"].ToString()))
                        {
                            Employee emp = new Employee();
                            emp.ProcessEmployee(employeeRow);
                            empList.Add(emp);
                        }
                    }
                    else
                    {
                        Employee emp = new Employee();
                        emp.ProcessEmployee(employeeRow);
                        empList.Add(emp);
                    }
                }
            }
        }

        public static void LoadRegisteredEmployees(ref EmployeeCollection selList)
        {
            selList.Clear();
            // A logged-in user with admin role 0 and a nonzero admin ID gets only rows whose role
            // is not 0; any other state loads all registered employees.
            if (Global.checkisLogin && Global.checkadminRole == 0 && Global.checkadminID != 0)
            {
                string filter = "role<>0";
                LoadEmployeeList(filter, true, selList);
            }
            else
                LoadEmployeeList("", true, selList);
        }

        /// <summary>
        /// Both queries share one MyDBC connection, which is closed and disposed afterwards;
        /// results go to Global.cardTable and Global.logTable.
        /// </summary>
        public static void SaveEmployeesData()
        {
            MyDBC mconn = new MyDBC();
            string sql = "select * from EmployeeCard";
            mconn.dbfill(mconn.Mysqlconn, sql, Global.cardTable);

            sql = "select * from EmployeeLog";
            mconn.dbfill(mconn.Mysqlconn, sql, Global.logTable);

            mconn.Mysqlconn.Close();
            mconn.Mysqlconn.Dispose();
            mconn = null;
        }

        /// <summary>
        /// Removes a card row and its log rows; the log rows are deleted from the database here and the
        /// card row by the save at the end; any exception is
        /// caught and reported with a message box instead of being rethrown.
        /// </summary>
        public static void DeleteCard(DataRow dr)
        {
            try
            {
                // The card ID is quoted as a string literal in the Select expression.
                DataRow[] logRows = Global.logTable.Select("cardID='" + dr["cardID"].ToString() + "'");
                foreach (DataRow row in logRows)
                {
                    DataRow logRow = row;
                    logRow.Delete();
                }
                // Accepting after Delete removes the marked log rows from the table instead of
                // leaving them flagged as deleted.
                Global.logTable.AcceptChanges();

                // Runs before dr.Delete because dr["cardID"] cannot be read once the row is
                // deleted.
                DeleteCardLogsFromDatabase(dr["cardID"].ToString());
                dr.Delete();
                Global.employeeTable.AcceptChanges();

                SaveEmployeesData();
            }
            catch (Exception)
            {
                MessageBox.Show("Delete failed.");
            }
        }

        /// <summary>
        /// A failure in Open or ExecuteNonQuery still closes and disposes the connection in
        /// finally, then reaches DeleteCard's catch.
        /// </summary>
        private static void DeleteCardLogsFromDatabase(string cardID)
        {
            MyDBC mconn = new MyDBC();
            try
            {
                if (mconn.Mysqlconn.State != ConnectionState.Open)
                    mconn.Mysqlconn.Open();
                using (MySqlCommand cmd = new MySqlCommand("delete from EmployeeLog where cardID = @cardID", mconn.Mysqlconn))
                {
                    cmd.Parameters.AddWithValue("@cardID", cardID);
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                mconn.Mysqlconn.Close();
                mconn.Mysqlconn.Dispose();
            }
        }

        public static void UpdateCard(DataRow dr)
        {
            try
            {
                // Commits every pending change in employeeTable, not only those of dr, before the
                // card and log queries run.
                Global.employeeTable.AcceptChanges();

                SaveEmployeesData();
            }
            catch (Exception)
            {
                MessageBox.Show("Update failed.");
            }
        }

        public static bool isRegistered(string id)
        {
            bool registered = false;
            // id is placed unquoted; Select returns an empty array when nothing matches.
            DataRow[] drs = Global.cardTable.Select("staffID = " + id);
            if (drs != null)
            {
                if (drs.Length != 0)
                {
                    registered = true;
                }
            }
            return registered;
        }

        /// <summary>
        /// Returns the cardID of the first card row for empID, or an empty string when none exists.
        /// </summary>
        public static string GetCardByID(int empID)
        {
            string cardID = string.Empty;
            DataRow[] drs = Global.cardTable.Select("staffID = " + empID);
            if (drs != null)
            {
                if (drs.Length != 0)
                {
                    cardID = drs[0]["cardID"].ToString();
                }
            }
            return cardID;
        }
    }
}

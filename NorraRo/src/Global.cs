/*
 * Keeps the application's shared state: login flags, a check-in date range, the current employee
 * card, employee collections and three DataTables loaded from the database. LoadEmployeesData
 * fills employeeTable, cardTable and logTable and gives each a primary key so Rows.Find can search
 * them. CheckCardId loads the tables on demand, while isCardIdValid only searches once a key
 * exists. The Validate helpers return one message line per failed rule, or an empty string when
 * the input passes. The time helpers add up spans, and isDataBaseValid probes for the two tables
 * the card code needs.
 */
using System;
using System.Data;
using System.Windows.Forms;

using POSLink;
using MySql.Data.MySqlClient;


namespace NorraRo
{
    internal sealed class Global
	{
		//checkin start date
		public static DateTime CheckInStartDate = new DateTime();
		// checkin end date
		public static DateTime CheckInEndDate = new DateTime();

		/// <summary>
		/// A role and ID of -1 mean nobody is logged in, and DoLogout restores these values.
		/// isSuperUserLoginOk accepts only role 0 together with ID 0.
		/// </summary>
		public static bool checkisLogin = false;
		public static int checkadminRole = -1 ;
		public static int checkadminID = -1;
		// Employee roles are the indexes of CNN.stafftypes; 0 is "Manager".
		public enum ManagerRole { FRONT_OR_HALL_MANAGER = 0 }


        // employee card start
        public static EmployeeCard curEmployee;

        //store all employee
        public static EmployeeCollection employeeList = new EmployeeCollection();
        public static EmployeeCollection selectedEmpList = new EmployeeCollection();

        /// <summary>
        /// These tables are filled by LoadEmployeesData, and Employee's lookups read them directly.
        /// </summary>
        public static System.Data.DataTable employeeTable =  new System.Data.DataTable();
        public static System.Data.DataTable cardTable =  new System.Data.DataTable();
        public static System.Data.DataTable logTable = new System.Data.DataTable() ;

        // return NULL if not found.
        public static  System.Data.DataRow CheckCardId(string  id)
        {
            // An empty card table triggers a reload of all three tables, which also sets the
            // primary key that Find needs.
            if (cardTable.Rows.Count == 0)
            {
                Global.LoadEmployeesData();
            }
            // Find returns null when no card matches, and both paths below return this same value.
            System.Data.DataRow cur = cardTable.Rows.Find(id);
            if (id.Length > 0)
            {
                if (cur != null)
                {
                    return cur;
                }
            }
            return cur;
        }


        // return true success, false fail.
        public static bool isCardIdValid(string  id)
        {
            bool returnCode = false;
            // Checking PrimaryKey first keeps Rows.Find from throwing MissingPrimaryKeyException
            // before the tables are loaded. Unlike CheckCardId, this method loads nothing, so it
            // returns false until the data is in.
            if (id.Length > 0 && cardTable.PrimaryKey.Length > 0)
            {
                System.Data.DataRow cur = cardTable.Rows.Find(id);
                if ( cur != null )
                {
                    returnCode = true;
                }
            }
            return returnCode;
        }
        
        public static string GetProjectPath(string Filename)
		{
			// A backslash is appended only when it is missing, so a startup path with or without a
			// trailing separator gives the same result.
			string projectPath = System.IO.Path.GetFullPath(Application.StartupPath);
			if (!projectPath.EndsWith("\\"))
			{
				projectPath = projectPath + "\\";
			}
			return projectPath + Filename ;
		}


		/// <summary>
		/// Messages accumulate in returnString. For example, with minLength 3 and maxLength 10,
		/// "ab" gives "must be more than 3 chars." Empty input passes when minLength is 0;
		/// otherwise it gets only the "cannot be empty" line, because the length check that follows
		/// skips empty input.
		/// </summary>
		public static string ValidateString(string name, string input, int minLength, int maxLength)
		{
			string returnString =  string.Empty ;
			if (input != null)
			{
				if (input.Length == 0 && minLength != 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
				if (input.Length > 0 && input.Length < minLength)
				{
					returnString = returnString + name + " must be more than " + minLength + " chars." + Common.Globals.CRLF;
				}
				else if (input.Length > maxLength)
				{
					returnString = returnString + name + " must be less than " + maxLength + " chars." + Common.Globals.CRLF;
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
		}

         public static string ValidateNumber(string name,string input,bool canBeEmpty, int minValue)
        {
           string returnString = string.Empty ;
			if (input != null)
			{
				if (!canBeEmpty && input.Length == 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
				else if (input.Length > 0)
				{
					try
					{
						// Non-numeric or out-of-range text throws here and is reported as "must be
						// a number". A value equal to minValue passes.
						int intTest = Convert.ToInt32(input);
						if (intTest < minValue)
						{
							returnString = returnString + name + " must be a number greater than " + minValue +  "." + Common.Globals.CRLF;
						}
					}
					catch (System.Exception)
					{
						returnString = returnString + name + " must be a number." + Common.Globals.CRLF;
					}
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
        }

		public static string ValidateNumber(string name, string input, bool canBeEmpty, int minValue ,int maxValue)
		{
			string returnString = string.Empty;
			if (input != null)
			{
				if (!canBeEmpty && input.Length == 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
				else if (input.Length > 0)
				{
					int intTest;
					// TryParse avoids exceptions. The checks run in the order parse, minimum,
					// maximum, so each input gets at most one message. For example, "150" with a
					// range of 1 to 100 gives "less than 100".
					if (!int.TryParse(input, out intTest))
					{
						returnString = returnString + name + " must be a number." + Common.Globals.CRLF;
					}
					else if (intTest < minValue)
					{
						returnString = returnString + name + " must be a number greater than " + minValue + "." + Common.Globals.CRLF;
					}
					else if (intTest > maxValue)
					{
						returnString = returnString + name + " must be a number less than " + maxValue + "." + Common.Globals.CRLF;
					}
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
		}

		/// <summary>
		/// This overload only checks that the input is present; the text is never parsed.
		/// </summary>
		public static string ValidateDouble(string name, string input, bool canBeEmpty)
		{
			string returnString = string.Empty;
			if (input != null)
			{
				if (!canBeEmpty && input.Length == 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
		}
		public static string ValidateDouble(string name, string input, bool canBeEmpty, double minValue)
		{
			string returnString = string.Empty;
			if (input != null)
			{
				if (!canBeEmpty && input.Length == 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
				else if (input.Length > 0)
				{
                    double doubleTest;
					// double.TryParse uses the current culture's number format.
					if (!double.TryParse(input, out doubleTest))
					{
						returnString = returnString + name + " must be a decimal." + Common.Globals.CRLF;
					}
					else if (doubleTest < minValue)
					{
						returnString = returnString + name + " must be a decimal greater than " + minValue + "." + Common.Globals.CRLF;
					}
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
		}

		public static string ValidateDouble(string name, string input, bool canBeEmpty ,double minValue,double maxValue)
		{
			string returnString = string.Empty;
			if (input != null)
			{
				if (!canBeEmpty && input.Length == 0)
				{
					returnString = returnString + name + " cannot be empty." + Common.Globals.CRLF;
				}
				else if (input.Length > 0)
				{
					double doubleTest;
					if (!double.TryParse(input, out doubleTest))
					{
						returnString = returnString + name + " must be a decimal." + Common.Globals.CRLF;
					}
					else if (doubleTest < minValue)
					{
						returnString = returnString + name + " must be a decimal greater than " + minValue + "." + Common.Globals.CRLF;
					}
					else if (doubleTest > maxValue)
					{
						returnString = returnString + name + " must be a decimal less than " + maxValue + "." + Common.Globals.CRLF;
					}
				}
			}
			else
			{
				returnString = returnString + name + " is invalid." + Common.Globals.CRLF;
			}
			return returnString;
		}

        
        public static void LoadEmployeesData()
        {
            MyDBC adp = new MyDBC();


            // Only employees whose enddate is null are loaded, sorted by last name and then first
            // name.
            String sql = "select * from employee   where  enddate is null order by LNAME, FNAME";
            adp.TableFill(adp.Mysqlconn, sql, ref Global.employeeTable);
            // Each primary key is set after its fill so that Rows.Find can search employees by
            // staffID, cards by cardID and log rows by ID.
            Global.employeeTable.PrimaryKey = new System.Data.DataColumn[] { Global.employeeTable.Columns["staffID"] };

            sql = "select * from EmployeeCard";
            adp.TableFill(adp.Mysqlconn, sql, ref Global.cardTable);
            Global.cardTable.PrimaryKey = new System.Data.DataColumn[] { Global.cardTable.Columns["cardID"] };

            sql = "select * from EmployeeLog";
             adp.TableFill(adp.Mysqlconn, sql, ref Global.logTable);
            Global.logTable.PrimaryKey = new System.Data.DataColumn[] { Global.logTable.Columns["ID"] };


            (adp.Mysqlconn).Close();
             (adp.Mysqlconn).Dispose();
            adp = null;
        }

        
        private static bool isSuperUserLoginOk()
		{
			if (checkadminRole == 0 && checkadminID == 0)
			{
				return true;
			}
			return false;
		}

		public static void DoLogout()
		{
             checkisLogin = false ;
			 checkadminRole = -1 ;
			 checkadminID = -1;
		}
		

		public static int UpdateDBScalar(System.Data.IDbConnection conn,string cmd)
		{
			// The cast throws InvalidCastException for any other IDbConnection. A null scalar
			// converts to 0, and a MySqlException also returns 0 after the error and the command
			// text are shown.
			MySqlConnection dBconn = (MySqlConnection) conn;
			MySql.Data.MySqlClient.MySqlCommand dbcmd = new MySql.Data.MySqlClient.MySqlCommand(cmd, dBconn);
			try
			{
				return System.Convert.ToInt32(dbcmd.ExecuteScalar());
			}
			catch (MySqlException ex)
			{
				MessageBox.Show(ex.Message);
				MessageBox.Show(cmd);
                return 0;
			}
		}

		public static TimeSpan TimeSpanDifference(DateTime startDate, DateTime endDate)
		{
			// Swapping the dates keeps the span non-negative, so 10:00 and 08:30 give 1:30 in
			// either order.
			if (startDate > endDate)
			{
				DateTime swap = startDate;
				startDate = endDate;
				endDate = swap;
			}
			return endDate.Subtract(startDate);
		}

		public static void TimeDifference(DateTime startDate, DateTime endDate ,ref int hours, ref int minutes, ref int seconds)
		{
			// Adds the span to the caller's running totals; equal or reversed dates add nothing.
			// For example, starting from 50 seconds, a span with 20 seconds gives 70, which
			// carries one minute and leaves 10.
			if (startDate < endDate)
			{
				TimeSpan diff = default(TimeSpan); 
				diff = TimeSpanDifference(startDate,endDate);

				//hours and minutes as totals and seconds as a difference as a difference.
				seconds = seconds + diff.Seconds;
				if (seconds >= 60)
				{
					minutes = minutes + 1;
					seconds = seconds - 60;
				}

				minutes = minutes + diff.Minutes;
				if (minutes >= 60)
				{
					hours = hours + 1;
					minutes = minutes - 60;
				}
				// Multiplying days by 24 keeps longer spans in hours, so 1 day and 2 hours adds
				// 26.
				hours = hours + (diff.Hours + (diff.Days * 24));
			}
		}
		public static bool isDataBaseValid()
		{
			// Each table is probed with a select. The first failure shows a message, closes and
			// disposes the connection, and returns false, so a missing EmployeeCard table is
			// reported before EmployeeLog is checked.
			MyDBC adp = new MyDBC();
			String sql = "";
			try
			{
				sql = "select * From EmployeeCard";
				System.Data.DataTable dt = new System.Data.DataTable();
				adp.TableFill(adp.Mysqlconn, sql,ref dt);
			}
			catch (System.Exception)
			{
				MessageBox.Show("employeecard table does not exist. Please check database version.");
				(adp.Mysqlconn).Close();
				 (adp.Mysqlconn).Dispose();
				adp = null;
				return false;
			}
			try
			{
				sql = "select * From EmployeeLog";
				System.Data.DataTable dt = new System.Data.DataTable();
				adp.TableFill(adp.Mysqlconn, sql, ref dt);
			}
			catch (System.Exception)
			{
				MessageBox.Show("employeelog table does not exist. Please check database version.");
				(adp.Mysqlconn).Close();
				 (adp.Mysqlconn).Dispose();
				adp = null;
				return false;
			}
			(adp.Mysqlconn).Close();
			 (adp.Mysqlconn).Dispose();
			adp = null;
			return true;

		}
	}


}

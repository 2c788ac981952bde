/*
 * Wraps MySQL access for the application: it builds connection strings from the CNN settings,
 * opens connections and runs queries and commands through ADO.NET adapters and commands. Callers
 * first obtain an open connection from InitDB or InitOdbcConn, then pass it with SQL text (and
 * optionally a transaction) to the fill, read, update and insert helpers. Most helpers cast the
 * IDbConnection to MySqlConnection, write the SQL to a debug or credit log, and on a
 * MySqlException log it, show message boxes and return an empty or zero result instead of
 * throwing. getDataTable is the self-contained path that opens, fills and closes its own
 * connection.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data;
using MySql.Data.MySqlClient;
using CommonBase;

namespace CommonBase
{
	/// <summary>
	/// Holds only static members and is sealed, so it is used without creating instances.
	/// </summary>
	public sealed class GlobalLib /*static Class*/
	{
		/// <summary>
		/// Read only by InitOdbcConn; builtconstr writes to its own ref parameter, not to this
		/// field.
		/// </summary>
		private static string connStr = "server=localhost;user id=jalnoto; password=YOUR_PASSWORD; database=jalnoto; pooling=false";
        public static string GetPath(string Filename)
        {
            // Guarantees exactly one trailing backslash, so a StartupPath of "D:\App" with "a.ini"
            // gives "D:\App\a.ini".
            string Path = System.IO.Path.GetFullPath(System.Windows.Forms.Application.StartupPath);
            if (!Path.EndsWith("\\")) Path = Path + @"\";
            return Path + Filename;
        }

        //DBdir can be IP or machine name
        public static void builtconstr(string DBdir, ref string connStr)
		{
			// An empty DBdir selects localhost, and an empty CNN.DBname selects the default
			// database, giving four combinations that all use CNN.UserPass.
			if(DBdir==""){
				if (CNN.DBname=="") {
					connStr = "server=localhost;user id=jalnoto; password="+CNN.UserPass+"; database=jalnoto; pooling=false";
				}else{
					connStr = "server=localhost;user id=jalnoto; password="+CNN.UserPass+"; database="+CNN.DBname+"; pooling=false";
				}
			}
			else{
				if (CNN.DBname=="") {
					connStr = "server="+DBdir+";user id=jalnoto; password="+CNN.UserPass+"; database=jalnoto; pooling=false";
				}
				else{
					connStr = "server="+DBdir+";user id=jalnoto; password="+CNN.UserPass+"; database="+CNN.DBname+"; pooling=false";
				}		
			}
			// zero datetime values are allowed
			connStr += ";Allow Zero Datetime=true";
		}

		// initialize database connection
		public static IDbConnection InitDB(string connStr)
		{
			// A failed Open only shows the error; the connection is still returned, closed, so
			// later calls on it will fail.
			IDbConnection conn = new MySqlConnection();
			conn.ConnectionString = connStr;

			try
			{
				conn.Open();
			}
			catch(MySqlException me)
			{
				MessageBox.Show(me.Message);
			}
			return conn;
		}

		public static void InitOdbcConn(ref MySqlConnection conn)
		{
			// Replaces whatever the caller's variable held with a new connection built from the
			// private connStr field.
			conn = new MySqlConnection();
			conn.ConnectionString = connStr;

			try
			{
				conn.Open();
			}
			catch(MySqlException me)
			{
				MessageBox.Show(me.Message);
			}
		}

		public static DataTable TableFill(
			IDbConnection conn, 
			string cmd, 
			IDbTransaction trans = null)
		{
			// Always returns a table: on a query error it is the empty table created here.
			GlobalFunctions.WriteDebugLog(" Table Fill: " + cmd);
			DataTable dt = new DataTable();
			MySqlConnection myConn = (MySqlConnection)conn;

			MySqlDataAdapter mydataadapter = new MySqlDataAdapter();
			MySqlTransaction mytrans = (MySqlTransaction)trans;

			try
			{
				mydataadapter.SelectCommand = new MySqlCommand(cmd, myConn);
				if (trans != null)
				{
					mydataadapter.SelectCommand.Transaction = mytrans;
				}
				// The transaction is attached only when one is given, because a command on a
				// connection with an open transaction must carry it.
				mydataadapter.Fill(dt);
			}
			catch(MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
			return dt;
		}

		public static void TableFill(
			IDbConnection conn, 
			string cmd, 
			DataTable mydatatable, 
			IDbTransaction trans)
		{
			GlobalFunctions.WriteDebugLog(" Table Fill: " + cmd);
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlDataAdapter dataAdapter = new MySqlDataAdapter();
			MySqlTransaction conntrans = (MySqlTransaction) trans;

			try
			{
				dataAdapter.SelectCommand = new MySqlCommand(cmd, conn1);

				if (trans != null) 
				{
					dataAdapter.SelectCommand.Transaction = conntrans;
				}
				// A null target table skips the fill, so the call then only validates nothing and
				// returns.
				if (mydatatable != null)
				{
					dataAdapter.Fill(mydatatable);
				}
			}
			catch(MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
		}

		public static void TableFill(IDbConnection conn, string cmd, ref DataTable mydatatable)
		{
			GlobalFunctions.WriteDebugLog(" Table Fill: " + cmd);
			// The caller's table is replaced by a fresh one, so rows it held before are discarded;
			// no transaction can be passed here.
			mydatatable = new DataTable();
			MySqlConnection conn1 = (MySqlConnection)conn;

			MySqlDataAdapter dataAdapter = new MySqlDataAdapter();

			try
			{
				dataAdapter.SelectCommand = new MySqlCommand(cmd, conn1);
				dataAdapter.Fill(mydatatable);			
			}
			catch(MySqlException me)
			{

				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
		}

		public static void dbfill(IDbConnection conn, string cmd, DataTable mydatatable)
		{
			GlobalFunctions.WriteDebugLog(" Database Fill: " + cmd);
			MySqlDataAdapter dataAdapter = new MySqlDataAdapter();
			MySqlConnection conn1 = (MySqlConnection)conn;
			// The builder derives INSERT, UPDATE and DELETE statements from the SELECT in cmd,
			// which must name a single table with a primary key.
			MySqlCommandBuilder builder = new MySqlCommandBuilder(dataAdapter);
		
			try
			{
				dataAdapter.SelectCommand = new MySqlCommand(cmd, conn1);
				// Only the table's pending row changes are written; AcceptChanges runs after a
				// successful Update, so on error the rows keep their changed state.
				dataAdapter.Update(mydatatable);
				mydatatable.AcceptChanges();			
			}
			catch(MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
		}

		public static void readdfill(IDbConnection conn,
			ref double myReader, string cmd)
		{
			GlobalFunctions.WriteDebugLog(" Read Fill: " + cmd);
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand(cmd,conn1);

			if(Command.ExecuteScalar() ==System.DBNull.Value) 
			{
				myReader = 0;
			}
			else
			{
				myReader = Convert.ToDouble(Command.ExecuteScalar()); 
			}
		}

		public static int UpdateDB(IDbConnection conn, 
			string cmd, 
			IDbTransaction trans = null)
		{
			// Logged to the credit log file rather than the debug log, so every data change is
			// recorded.
			GlobalFunctions.WriteLog(" Update DB: " + cmd, CNN.CreditLogFile);
			MySqlConnection myConn = (MySqlConnection) conn;
			MySqlCommand command = new MySqlCommand(cmd, myConn);

			if (trans != null) {
				command.Transaction = (MySqlTransaction)trans;
			}
			try
			{
				// Returns the number of affected rows; a failure also returns 0, so callers cannot
				// tell it apart from a statement that matched nothing.
				return command.ExecuteNonQuery();
			}
			catch (MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
				
				return 0;
			}
		}

		public static int InsertDB(
			IDbConnection conn, 
			string cmd, 
			IDbTransaction trans = null)
		{
			GlobalFunctions.WriteLog(" Insert DB: " + cmd, CNN.CreditLogFile);
			MySqlConnection myConn = (MySqlConnection) conn;
			// Appending the select makes ExecuteScalar return the auto-increment id generated by
			// the insert, e.g. "insert into t(a) values(1); select LAST_INSERT_ID()".
			cmd += "; select LAST_INSERT_ID()";
			MySqlCommand command = new MySqlCommand(cmd, myConn);

			if (trans != null) 
			{
				command.Transaction = (MySqlTransaction)trans;
			}
			try
			{
				return Convert.ToInt32(command.ExecuteScalar());
			}
			catch (MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
			return 0;
		}

		public static int UpdateDBNew(
			IDbConnection conn, 
			string cmd)
		{
			GlobalFunctions.WriteLog(" Update DB New: " + cmd, CNN.CreditLogFile);
			MySqlConnection myConn = (MySqlConnection) conn;
			MySqlCommand command = new MySqlCommand(cmd, myConn);

			// Has no error handling, so any exception reaches the caller after the statement has
			// been logged.
			return command.ExecuteNonQuery();
		}

		public static void readfill(IDbConnection conn,
			ref int myReader,string cmd)
		{
			GlobalFunctions.WriteDebugLog(" readfill Integer: " + cmd);
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand(cmd,conn1);

			if(Command.ExecuteScalar() ==System.DBNull.Value) 
			{
				myReader = 0;
			}
			else
			{
				// A missing row gives null, and Convert.ToInt32(null) yields 0, matching the
				// DBNull case.
				myReader = Convert.ToInt32(Command.ExecuteScalar()); 
			}
		}

		public static void readfill(IDbConnection conn,
			ref string myReader,string cmd)
		{
			GlobalFunctions.WriteDebugLog(" readfill String: " + cmd);
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand(cmd,conn1);

			if(Command.ExecuteScalar() ==System.DBNull.Value) 
			{
				myReader = string.Empty;
			}
			else
			{
				// Convert.ToString of a null result gives an empty string, the same as the DBNull
				// branch.
				myReader = Convert.ToString(Command.ExecuteScalar()); 
			}
		}

		public static void readfill(IDbConnection conn,
			ref double myReader,string cmd)
		{
			GlobalFunctions.WriteDebugLog(" readfill Double: " + cmd);
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand(cmd,conn1);

			if(Command.ExecuteScalar() ==System.DBNull.Value) 
			{
				myReader = 0;
			}
			else
			{
				myReader = Convert.ToDouble(Command.ExecuteScalar()); 
			}
		}


		public static void GetStructionInfo(IDbConnection conn, string cmd,
			System.Collections.ArrayList mylist)
		{
			GlobalFunctions.WriteDebugLog(" GetStructionInfo: " + cmd);
			// The list is cleared first, so after an error it holds only the rows read before the
			// failure.
			mylist.Clear();
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand(cmd,conn1);

			try
			{
				MySqlDataReader myReader = Command.ExecuteReader( );
				try
				{
					while(myReader.Read()) 
					{
						// Only the first column of each row is collected, read as a string.
						mylist.Add(myReader.GetString(0));
					}
				}
				finally
				{
					if ( myReader != null ) 
					{
						// Closed in finally so the connection is free for the next command even if
						// reading throws.
						myReader.Close();
					}
				}
			}
			catch ( MySqlException edbSchemaErr ) 
			{
				GlobalFunctions.WriteWarningLog(edbSchemaErr.Message);
				MessageBox.Show("Failed to get struction information: "+edbSchemaErr.Message);
			}
		}

		public static DateTime GetServerDateTime(IDbConnection conn)
		{
			GlobalFunctions.WriteDebugLog(" GetServerDateTime: select now();");
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlCommand Command = new MySqlCommand("select now();",conn1);

			try
			{
				string strServerDate = Command.ExecuteScalar().ToString();
				// The server's text is parsed with the client's current culture settings.
				DateTime dtServerRightNow = DateTime.Parse(strServerDate);;
				return dtServerRightNow;
			}
			catch ( MySqlException edbSchemaErr ) 
			{
				GlobalFunctions.WriteWarningLog("Error:Can NOT set Client's Date.");
				GlobalFunctions.WriteWarningLog(edbSchemaErr.Message);
				MessageBox.Show(edbSchemaErr.Message);
				// Falls back to the local clock when the query fails; only MySqlException is
				// handled here.
				return System.DateTime.Now;
			}
		}
		
		public static void SetFill( IDbConnection conn, string cmd, ref DataSet mydataset)
		{
			GlobalFunctions.WriteDebugLog(" SetFill: " + cmd);
			// A new DataSet replaces the caller's; each result set in cmd becomes one table in it.
			mydataset = new DataSet();
			MySqlConnection conn1 = (MySqlConnection)conn;
			MySqlDataAdapter dataAdapter = new MySqlDataAdapter();

			try
			{
				dataAdapter.SelectCommand = new MySqlCommand(cmd, conn1);
				dataAdapter.Fill(mydataset);			
			}
			catch(MySqlException me)
			{
				GlobalFunctions.WriteWarningLog(" Sql = " + cmd);
				GlobalFunctions.WriteWarningLog(me.Message);
				MessageBox.Show(me.Message);
				MessageBox.Show(cmd);
			}
		}

		public static System.Data.DataTable getDataTable(string strSql)
		{
			System.Data.IDbConnection myConn = null;
			DataTable dataTab = new DataTable();
			// Opens its own connection from CNN.GetConnectionString and closes it after the fill;
			// a query error leaves the returned table empty.
			myConn = CommonBase.GlobalLib.InitDB(CNN.GetConnectionString());
			CommonBase.GlobalLib.TableFill(myConn, strSql, dataTab, null);
			myConn.Close();
			return dataTab;
		}

	}
	/// <summary>
	/// Makes the NorraRo helper classes reachable under the CommonBase namespace without adding
	/// members.
	/// </summary>
	public class GlobalFunctions : NorraRo.GlobalFunctions { }
	public class GlobalConstants : NorraRo.GlobalConstants { }
}

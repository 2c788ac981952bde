/*
 * Holds one employee's time-card state and toggles it between checked in and checked out against
 * the in-memory log table Global.logTable. ProcessEmployee fills a card from a data row.
 * DoCheckAction first applies the configured rules for stale open sessions to Global.curEmployee,
 * then calls either CheckOut or CheckIn on it and builds a status message. Each action writes the
 * open log ID and checked-in flag back to the card row from Global.CheckCardId and then calls
 * EmployeeLib.SaveEmployeesData. On a check-out, a report of the day's logs can be printed to a
 * Windows printer or to an ESC-mode printer port.
 */
using MySql.Data.MySqlClient;
using MySql.Data.Types;
using System;
using System.Data;
using Common;
using System.Management;
using MySql.Data;
using Microsoft.Win32;
using System.Net.Mail;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
#region Card
namespace NorraRo
{
    public class EmployeeCard
    {
        /// <summary>
        /// Card key used to find the card row via Global.CheckCardId and to insert and load log
        /// rows.
        /// </summary>
        private string _cardID;
        private int _staffID;
        /// <summary>
        /// Set from the server clock by each check action, and used as the timestamp in
        /// DoCheckAction's message.
        /// </summary>
        private DateTime _lastActionTime;
        /// <summary>
        /// Primary key of the open row in Global.logTable, or -1 when there is no open session.
        /// </summary>
        private int _lastActionID;
        private double _wage;
        private bool _isCheckedin;

        /// <summary>
        /// -1 in staffID and lastActionID marks an empty card, the same values ResetData restores.
        /// </summary>
        public EmployeeCard()
        {
            cardID = string.Empty;
            staffID = -1;
            lastActionTime = DateTime.MinValue;
            lastActionID = -1;
            wage = 0;
            isCheckedin = false;
        }

        public EmployeeCard(string id,int staffid, int lastactid, double wageamount, bool ischeckedin)
        {
            cardID = id;
            _staffID = staffid;
            lastActionTime = DateTime.MinValue;
            lastActionID = lastactid;
            wage = wageamount;
            _isCheckedin = ischeckedin;
        }

        /// <summary>
        /// wage is not touched here, so it keeps its value across a reset.
        /// </summary>
        public void ResetData()
        {
            cardID = string.Empty;
            staffID = -1;
            lastActionTime = DateTime.MinValue;
            lastActionID = -1;
            isCheckedin = false;
        }

        public string cardID
        {
            get { return _cardID; }
            set { _cardID = value; }
        }

        public int staffID
        {
            get { return _staffID; }
            set { _staffID = value; }
        }

        public DateTime lastActionTime
        {
            get { return _lastActionTime; }
            set { _lastActionTime = value; }
        }

        public int lastActionID
        {
            get { return _lastActionID; }
            set { _lastActionID = value; }
        }

        public double wage
        {
            get { return _wage; }
            set { _wage = value; }
        }

        public bool isCheckedin
        {
            get { return _isCheckedin; }
            set { _isCheckedin = value; }
        }


        /// <summary>
        /// Builds a new Employee on every read and looks the name up by staffID as a string, so
        /// each read does a fresh lookup.
        /// </summary>
        public string EmployeeName
        {
            get
            {
                Employee emp = new Employee();
                return emp.GetNameByID(staffID.ToString());
            }
        }

        /// <summary>
        /// Process Employee on the same cardID
        /// </summary>
        public void ProcessEmployee(DataRow dr)
        {
            // Convert.ToInt32 throws if staffID is DBNull, so the row must carry a staff ID.
            cardID = dr["cardID"].ToString();
            staffID = Convert.ToInt32(dr["staffID"]);

            // A missing lastactionid becomes -1, the same "no open session" marker that CheckOut
            // leaves behind.
            if (dr["lastactionid"] == null | dr["lastactionid"].Equals(DBNull.Value))
            {
                lastActionID = -1;
            }
            else
            {
                lastActionID = Convert.ToInt32(dr["lastactionid"]);
            }
            // Only the exact string "1" counts as checked in; "0", "True" or DBNull all give
            // false.
            if ("1".Equals(dr["ischeckedin"].ToString()))
            {
                isCheckedin = true;
            }
            else
            {
                isCheckedin = false;
            }
        }

        /// <summary>
        /// The state rules and actions run on Global.curEmployee, but the message is built from
        /// this instance's lastActionTime and EmployeeName. Returns the result of the CheckOut or
        /// CheckIn that was called, with the text placed in msg.
        /// </summary>
        public bool DoCheckAction(ref string msg)
        {
           
            DataRow dr;
            DateTime login;
            // Auto-checkout rule: if the open session is older than AutoCheckOutAddHours, it is
            // closed at intime plus that many hours. For example, with intime 08:00, a setting of
            // 10 and a current time of 19:00, the row gets outtime 18:00. The employee is then no
            // longer checked in, so the code below checks them in again.
            if (Global.curEmployee.isCheckedin && (CNN.config("AutoCheckOutAddHours") != ""))
            {
                lastActionTime = MainLib.GetServerDateTime();
                dr = Global.logTable.Rows.Find(lastActionID); 
                if ((dr != null) && !dr.Equals(DBNull.Value))
                {
                    if ((dr["outtime"] == System.DBNull.Value) && (dr["intime"] != System.DBNull.Value))
                    {
                        login = Convert.ToDateTime(dr["intime"]);
                        
                        // The comparison is strict, so a current time exactly at intime plus N
                        // hours leaves the session open.
                        if (DateTime.Compare(lastActionTime, login.AddHours(CNN.intConfig("AutoCheckOutAddHours"))) > 0)
                        {
                            Global.curEmployee.CheckOut(login.AddHours(CNN.intConfig("AutoCheckOutAddHours")));
                        }
                    }
                }
            }
            else if (Global.curEmployee.isCheckedin && (CNN.config("SkipForgetCheckout") != ""))
            {
                lastActionTime = MainLib.GetServerDateTime();
                dr = Global.logTable.Rows.Find(lastActionID); 
                if (dr != null)
                {
                    if ((dr != null || !dr.Equals(DBNull.Value)))
                    {
                        if ((dr["outtime"] == System.DBNull.Value) && (dr["intime"] != System.DBNull.Value))
                        {

                            login = Convert.ToDateTime(dr["intime"]);
                            if ((DateTime.Compare(lastActionTime, lastActionTime.Date.AddHours(CNN.iStartHour)) > 0) && (DateTime.Compare(lastActionTime.Date.AddHours(CNN.iStartHour), login) > 0))
                            {
                                Global.curEmployee.isCheckedin = false;

                            }

                        }
                    }
                }
                else
                {
                    // When no log row matches lastActionID, the card is treated as not checked in,
                    // so the action below becomes a check-in.
                    Global.curEmployee.isCheckedin = false;
                }
            }

            // The flag may have been changed by the rules above, so it is read again here to
            // choose between check-out and check-in.
            if (Global.curEmployee.isCheckedin)
            {
                if (Global.curEmployee.CheckOut())
                {
                    msg = lastActionTime + " - Employee: " + EmployeeName + "  Action: CHECK OUT Successful!";
                    if (CNN.boolConfig("TimeCardNoSeconds"))
                    {
                        // This format drops the seconds and does not zero-pad, so 09:05 shows as
                        // "9:5".
                        msg = lastActionTime.ToShortDateString() + " " + lastActionTime.Hour +
                                          ":" + lastActionTime.Minute + " - Employee: " + EmployeeName + "  Action: CHECK OUT Successful!";
                    }
                    // The report is printed only after a successful check-out, never after a
                    // check-in.
                    if (CNN.boolConfig("PrintTimeCardReportWhenCheckOut"))
                    {
                        PrintReport();
                    }
                    return true;
                }
                else
                {
                    msg = lastActionTime + " - Employee: " + EmployeeName + "  Action: CHECK OUT Failed.";
                    if (CNN.boolConfig("TimeCardNoSeconds"))
                    {
                         msg = lastActionTime.ToShortDateString() + " " + lastActionTime.Hour +
                                         ":" + lastActionTime.Minute + " - Employee: " + EmployeeName + "  Action: CHECK OUT Failed.";
                    }
                    return false;
                }
            }
            else
            {
                // CheckIn sets lastActionTime itself, so on this path the message shows the server
                // time of the new log row.
                if (Global.curEmployee.CheckIn())
                {
                    msg = lastActionTime + " - Employee: " + EmployeeName + "  Action: CHECK IN Successful!";
                    if (CNN.boolConfig("TimeCardNoSeconds"))
                    {
                        msg = lastActionTime.ToShortDateString() + " " + lastActionTime.Hour +
                                        ":" + lastActionTime.Minute + " - Employee: " + EmployeeName + "  Action: CHECK IN Successful!";
                    }
                    return true;
                }
                else
                {
                    msg = lastActionTime + " - Employee: " + EmployeeName + "  Action: CHECK IN Failed.";
                    if (CNN.boolConfig("TimeCardNoSeconds"))
                    {
                         msg = lastActionTime.ToShortDateString() + " " + lastActionTime.Hour +
                                       ":" + lastActionTime.Minute + " - Employee: " + EmployeeName + "  Action: CHECK IN Failed.";
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Processing Check Out Log
        /// </summary>
        public bool CheckOut(DateTime CheckoutTime)
        {
            bool isSucceed = false;
            DataRow dr = Global.logTable.Rows.Find(lastActionID);
            // With no matching log row, the card stays checked in and false is returned, but the
            // employee data is still saved below.
            if ((dr == null) || (dr.Equals(DBNull.Value)))
            {
                isCheckedin = true;
                isSucceed = false;
            }
            else
            {
                // The time is formatted as "yyyy-MM-dd HH:mm:ss" before it becomes a
                // MySqlDateTime, so any fraction of a second is dropped.
                dr["outtime"] = new MySql.Data.Types.MySqlDateTime(string.Format("{0:yyyy-MM-dd HH:mm:ss}", CheckoutTime));
                lastActionID = -1;
                isCheckedin = false;

                // The card row mirrors the object's state (lastactionid -1, ischeckedin false), so
                // a later ProcessEmployee reads back a closed card.
                DataRow drCard = Global.CheckCardId(cardID);
                if (drCard != null)
                {
                    drCard["lastactionid"] = lastActionID;
                    drCard["ischeckedin"] = isCheckedin;
                }
                isSucceed = true;
            }
            EmployeeLib.SaveEmployeesData();

            return isSucceed;
        }

        /// <summary>
        /// Processing Check Out Log
        /// </summary>
        public bool CheckOut()
        {
            bool isSucceed = false;
            lastActionTime = MainLib.GetServerDateTime();
            DataRow dr = Global.logTable.Rows.Find(lastActionID);  
            if ((dr == null) || (dr.Equals(DBNull.Value)))  
            {
                isCheckedin = true;
                isSucceed = false;
            }
            else
            {
                dr["outtime"] = new MySql.Data.Types.MySqlDateTime(string.Format("{0:yyyy-MM-dd HH:mm:ss}", MainLib.GetServerDateTime()));
                lastActionID = -1;
                isCheckedin = false;

                DataRow drCard = Global.CheckCardId(cardID);
                if (drCard != null)
                {
                    drCard["lastactionid"] = lastActionID;
                    drCard["ischeckedin"] = isCheckedin;
                }
                isSucceed = true;
            }
            EmployeeLib.SaveEmployeesData();

            return isSucceed;
        }

        /// <summary>
        /// Opens a new log row. EmployeeCardLib.InsertNewLog returns its ID, or -1 when the insert
        /// fails.
        /// </summary>
        public bool CheckIn()
        {
            bool isSucceed = false;
            lastActionTime = MainLib.GetServerDateTime();
            int newID = EmployeeCardLib.InsertNewLog(cardID, lastActionTime);

            if (newID != -1)
            {
                lastActionID = newID;
                isCheckedin = true;
                DataRow dr = Global.CheckCardId(cardID);
                if (dr != null)
                {
                    dr["lastactionid"] = lastActionID;
                    dr["ischeckedin"] = isCheckedin;
                }
                isSucceed = true;
            }
            else
            {
                // On failure the card is left empty of any session, not restored to its earlier
                // values.
                lastActionID = -1;
                isCheckedin = false;
                isSucceed = false;
            }
            EmployeeLib.SaveEmployeesData();
            // After saving, the employee data is reloaded into Global, so rows obtained before
            // this call may be out of date.
            Global.LoadEmployeesData();
            return isSucceed;
        }

        /// <summary>
        /// ESCModePrinter chooses raw text to the port stored in CNN.printertb at row
        /// CNN.bagprinter. Otherwise a PrintDocument prints on the default printer, and its
        /// PrintPage handler draws the report.
        /// </summary>
        void PrintReport()
        {
            if (CNN.boolConfig("ESCModePrinter"))
                PrintDocument2b_PrintPage(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString());
            else
            {
                System.Drawing.Printing.PrintDocument p;

                p = new System.Drawing.Printing.PrintDocument();
                p.PrinterSettings.Collate = false;
                p.PrintPage += new System.Drawing.Printing.PrintPageEventHandler
                     (PrintDocument2_PrintPage);
                p.Print();
            }

        }
        private void PrintDocument2_PrintPage(System.Object sender,
            System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Today's window, from 00:00:00 to 23:59:59 (start plus one day minus one second), is
            // stored on Global just before this card's log rows are loaded.
            Global.CheckInStartDate = DateTime.Now.Date;
            Global.CheckInEndDate = Global.CheckInStartDate.AddDays(1).AddSeconds(-1);
            DataRow[] dt = EmployeeCardLib.LoadLogsByCardId(cardID);
            string str = string.Empty;
            DataRow dr;
            ArrayList content = new ArrayList();
            content.Add("Name:" + EmployeeName);
            content.Add("Date:" + DateTime.Now.Date.ToShortDateString());
            int Hours = 0;
            int minutes = 0;
            int seconds = 0;
            DateTime logout;
            DateTime login;
            // Only closed sessions are measured. Hours, minutes and seconds go to
            // Global.TimeDifference by ref, so whatever it writes into them carries over from one
            // row to the next.
            foreach (DataRow row in dt)
            {
                dr = row;
                if ((dr["outtime"] == null | dr["outtime"].Equals(DBNull.Value))) 
                {
                    
                }
                else
                {
                    login = System.Convert.ToDateTime(dr["intime"]);
                    logout = System.Convert.ToDateTime(dr["outtime"]);

                    Global.TimeDifference(login, logout, ref Hours, ref minutes, ref seconds);
                }
            }
            string MinutesStr;
            MinutesStr = ""; 
            // Pads one-digit minutes, so 5 prints as "05" and 12 as "12"; hours are not padded.
            if (minutes < 10)
            {
                MinutesStr = "0";
            }
            str = "HOURS: " + Hours + ",MINUTES:" + MinutesStr + minutes;
            content.Add(str);
            str = "EVENT HISTORY: (CHECK-IN => CHECK-OUT)";
            content.Add("EVENT HISTORY:");
            if (dt.Length == 0)
            {
                str = "     No event found.";
                content.Add(str);
            }
            else
            {
                // An open session gives one line ending in " =>". A closed one gives the in-time
                // line and then an indented "=> out-time" line. A row with no intime starts with
                // blanks.
                foreach (DataRow row in dt)
                {
                    dr = row;
                    str = "     IN: " + dr["intime"].ToString();
                    str = "         =>  OUT: " + dr["outtime"].ToString();
                    if (dr["intime"] == DBNull.Value)
                    {
                        str = "        ";
                    }
                    else
                    {
                        str = "   " + Globals.StringFormat(Convert.ToDateTime(dr["intime"]), "yyyy/MM/dd HH:mm:ss");
                    }
                    if (dr["outtime"] == System.DBNull.Value)
                    {
                        str += " => ";
                    }
                    else
                    {
                        content.Add(str);
                        str = "          => " + Globals.StringFormat(Convert.ToDateTime(dr["outtime"]), "yyyy/MM/dd HH:mm:ss");
                    }
                    content.Add(str);
                }
            }

            Font headerfont = new Font("Times New Roman", 12);

            float y = 0;
            float x = 0;
            // y goes to CNN.writeLine2e by ref, so the writer can move it down after each line; x
            // stays at 0.
            for (int i = 0; i <= content.Count - 1; i++)
            {
                string tmpStr = content[i].ToString();
                CNN.writeLine2e(e.Graphics, tmpStr, headerfont, 1, x, ref y, false); 
            }
        }

        /// <summary>
        /// Builds the same lines as PrintDocument2_PrintPage, but sends them as text rows to a
        /// printer port instead of drawing them.
        /// </summary>
        private void PrintDocument2b_PrintPage(string PrinterPort)
        {
            // A blank port aborts before any data is loaded or sent.
            if (PrinterPort.Trim().Length == 0) return;

            Global.CheckInStartDate = DateTime.Now.Date;
            Global.CheckInEndDate = Global.CheckInStartDate.AddDays(1).AddSeconds(-1);
            DataRow[] dt = EmployeeCardLib.LoadLogsByCardId(cardID);
            string str = string.Empty;
            DataRow dr;
            ArrayList content = new ArrayList();
            content.Add("Name:" + EmployeeName);
            content.Add("Date:" + DateTime.Now.Date.ToShortDateString());
            int Hours = 0;
            int minutes = 0;
            int seconds = 0;
            DateTime logout;
            DateTime login;
            foreach (DataRow row in dt)
            {
                dr = row;
                if ((dr["outtime"] == null | dr["outtime"].Equals(DBNull.Value)))
                {

                }
                else
                {
                    login = System.Convert.ToDateTime(dr["intime"]);
                    logout = System.Convert.ToDateTime(dr["outtime"]);

                    Global.TimeDifference(login, logout, ref Hours, ref minutes, ref seconds);
                }
            }
            string MinutesStr;
            MinutesStr = "";
            if (minutes < 10)
            {
                MinutesStr = "0";
            }
            str = "HOURS: " + Hours + ",MINUTES:" + MinutesStr + minutes;
            content.Add(str);
            str = "EVENT HISTORY: (CHECK-IN => CHECK-OUT)";
            content.Add("EVENT HISTORY:");
            if (dt.Length == 0)
            {
                str = "     No event found.";
                content.Add(str);
            }
            else
            {
                foreach (DataRow row in dt)
                {
                    dr = row;
                    str = "     IN: " + dr["intime"].ToString();
                    str = "         =>  OUT: " + dr["outtime"].ToString();
                    if (dr["intime"] == DBNull.Value)
                    {
                        str = "        ";
                    }
                    else
                    {
                        str = "   " + Globals.StringFormat(Convert.ToDateTime(dr["intime"]), "yyyy/MM/dd HH:mm:ss");
                    }
                    if (dr["outtime"] == System.DBNull.Value)
                    {
                        str += " => ";
                    }
                    else
                    {
                        content.Add(str);
                        str = "          => " + Globals.StringFormat(Convert.ToDateTime(dr["outtime"]), "yyyy/MM/dd HH:mm:ss");
                    }
                    content.Add(str);
                }
            }
            // Each report line becomes a row in the table from PrintModule.getTbPrint, in font
            // GulimChe size 10. CNN.PrintData then sends the whole table to the port in one call.
            System.Data.DataTable tbPrint = Common.PrintModule.getTbPrint();
            Font headerfont = new Font("Times New Roman", 12);

            for (int i = 0; i <= content.Count - 1; i++)
            {
                string tmpStr = content[i].ToString();
                Common.PrintModule.AddData(ref tbPrint, tmpStr, "GulimChe", 10);
            }

            CNN.PrintData(PrinterPort, tbPrint);
        }
       

        
    }
}
#endregion

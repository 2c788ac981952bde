/*
 * Holds one staff member's ID and names, and looks up that person's card details in the shared
 * tables held by Global. ProcessEmployee fills the fields from a row with staffID, Fname and Lname
 * columns. The card lookups filter Global.cardTable by the current staffID and read the first
 * matching row, so they depend on LoadEmployeesData having filled that table.
 */
using System;
using System.Data;



namespace NorraRo
{
    public class Employee
    {
        private int  _staffID;
		private string _Fname;
		private string _Lname;

		public Employee()
		{
			// A staffID of -1 marks an employee with no data loaded, and ResetData restores this
			// same state.
			_staffID = -1;
			_Fname = string.Empty;
			_Lname = string.Empty;
		}

		public Employee(int id, string fname, string lname)
		{
			_staffID = id;
			_Fname = fname;
			_Lname = lname;
		}

		public void ResetData()
		{
			 staffID= -1;
			_Fname = string.Empty;
			_Lname = string.Empty;
		}

		public int staffID
		{
			get
			{
				return _staffID;
			}
			set
			{
				_staffID = value;
			}
		}
		public string Fname
		{
			get
			{
				return _Fname;
			}
			set
			{
				_Fname = value;
			}
		}
		public string Lname
		{
			get
			{
				return _Lname;
			}
			set
			{
				_Lname = value;
			}
		}
		public string FullName
		{
			get
			{
				// With both names empty, this yields a single space rather than an empty string.
				return _Fname + " " + _Lname;
			}
		}

		public  void  ProcessEmployee(DataRow dr)
        {
            // Convert.ToInt32 throws if the staffID cell is DBNull or not numeric.
            staffID = Convert.ToInt32(dr["staffID"]);
            Fname = dr["Fname"].ToString();
			Lname = dr["Lname"].ToString() ;
        }

		
        public string GetNameByID(string id)
        {
            string RetString =  string.Empty;

            // Rows.Find searches on employeeTable's primary key, the staffID column set in
            // LoadEmployeesData. The method returns an empty string when no row matches.
            DataRow EmpRow =  Global.employeeTable.Rows.Find(id);
            if ( EmpRow != null )
            {
                RetString = EmpRow["Fname"].ToString() + " " + EmpRow["Lname"].ToString() ;
            }
            return RetString;
        }

        public string GetCardID()
        {
            string RetString =  string.Empty;

            // The filter is built from the current staffID. If several cards match, only the first
            // returned row is used.
            DataRow[] EmpRow =  Global.cardTable.Select("staffID = " + staffID);
            if ( EmpRow != null && EmpRow.Length > 0)
            {
                RetString = EmpRow[0]["cardID"].ToString() ;
            }
            return RetString;
        }

        public double GetWage()
        {
            double RetWage = 0.00;

            DataRow[] EmpRow =  Global.cardTable.Select("staffID = " + staffID);
            if ( EmpRow != null && EmpRow.Length > 0)
            {
                
                RetWage = Convert.ToDouble( EmpRow[0]["wage"]) ;
            }
            return RetWage;
        }

        

        public bool isCheckedIn()
        {
            DataRow[] EmpRow = Global.cardTable.Select("staffID = " + staffID);
            if (EmpRow != null && EmpRow.Length > 0)
            {
                // With no card row the employee counts as not checked in, which GetStatusString
                // reports as "CHECKED OUT".
                return Convert.ToBoolean(EmpRow[0]["ischeckedin"]) ;
            }
            return false;
        }

        public string GetStatusString()
        {
            if (isCheckedIn())
            {
                return "CHECKED IN" ;
            }
            return "CHECKED OUT" ;
        }

    }
    
}

using System;
using System.Data;

namespace PrintModule
{
    /// <summary>
    /// One row of a report data set as the templates read it: every getter returns text, and an
    /// empty (DBNull) field gives "".
    /// </summary>
    public class TicketLine
    {
        private DataRow row;

        public TicketLine(DataRow dr)
        {
            row = dr;
        }

        public String getString(String pKey)
        {
            return Convert.ToString(row[pKey]);
        }

        public String getInt(String pKey)
        {
            return getInt(pKey, "0");
        }

        public String getInt(String pKey, String pFormat)
        {
            return row[pKey] is DBNull ? "" : Convert.ToInt32(row[pKey]).ToString(pFormat);
        }

        /// <summary>
        /// Amounts print with two decimals, e.g. 12.5 gives "12.50".
        /// </summary>
        public String getDouble(String pKey)
        {
            return row[pKey] is DBNull ? "" : Convert.ToDouble(row[pKey]).ToString("0.00");
        }

        public String getDecimal(String pKey)
        {
            return row[pKey] is DBNull ? "" : Convert.ToDecimal(row[pKey]).ToString("0.00");
        }
    }
}

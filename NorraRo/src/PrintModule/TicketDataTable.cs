/*
 * Wraps a DataTable as a list of TicketLine, one per row in row order, tagged with SortKey, which
 * ScreenPrintImp sets to the ReportData config key.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PrintModule
{
    public class TicketDataTable : List<TicketLine>
    {
        private string sortKey = "";
        public string SortKey
        {
            get { return sortKey; }
            set { sortKey = value; }
        }
        public TicketDataTable(DataTable dt, String pSortKey)
        {
            SortKey = pSortKey;
            foreach (DataRow dr in dt.Rows)
            {
                this.Add(new TicketLine(dr));
            }
        }

        /// <summary>
        /// The getters read only the first row and leave formatting to TicketLine; an empty table
        /// makes this[0] throw ArgumentOutOfRangeException.
        /// </summary>
        public String getString(String pKey)
        {
            return this[0].getString(pKey);
        }
        public String getInt(String pKey)
        {
            return this[0].getInt(pKey); ;
        }
        public String getInt(String pKey, String pFormat)
        {
            return this[0].getInt(pKey, pFormat); ;
        }

        public String getDouble(String pKey)
        {
            return this[0].getDouble(pKey);
        }
        public String getDecimal(String pKey)
        {
            return this[0].getDecimal(pKey); ;
        }
    }
}

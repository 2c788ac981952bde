using System;
using System.Collections.Generic;

namespace PrintModule
{
    /// <summary>
    /// Orders report data sets by the config key they were built from (ReportData0, ReportData1,
    /// ...), so the templates' ticket0, ticket1, ... always name the same sets.
    /// </summary>
    public class NameComparer : IComparer<TicketDataTable>
    {
        public int Compare(TicketDataTable x, TicketDataTable y)
        {
            return String.CompareOrdinal(x.SortKey, y.SortKey);
        }
    }
}

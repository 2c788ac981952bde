/*
 * Holds two strings as plain get/set properties, PreSql and PreParas. Both start null and nothing
 * here reads or checks them.
 */
#region using
#endregion
namespace PrintModule
{
    public class ReportData
    {
        private string _preSql;

        public string PreSql
        {
            get { return _preSql; }
            set { _preSql = value; }
        }
        private string _preParas;

        public string PreParas
        {
            get { return _preParas; }
            set { _preParas = value; }
        }


        public ReportData()
        {

        }
    }
}

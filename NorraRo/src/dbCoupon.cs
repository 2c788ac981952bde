/*
 * Looks up coupons by code in a MySQL coupon table, matching only rows that are active and whose
 * expiry date is later than now. The constructor loads the matching row into couponInfo and copies
 * its columns into properties through the get*Value helpers, which read row 0 and turn empty or
 * NULL values into defaults. The static checkCouponCode and the private getCouponAmount run their
 * own queries, one testing existence and one reading the custom2 amount. Every query creates a
 * MyDBC, fills a DataTable through TableFill, then closes and disposes the connection before the
 * rows are read.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public class dbCoupon
    {
        private string _Coupon_ID;
        private string _Coupon_Code;
        private string _Coupon_Name;
        private string _Coupon_Description;
        private int _Coupon_MaxUse;
        private int _Coupon_TimesUsed;
        private string _Coupon_Custom1;
        private string _Coupon_Custom2;
        private string _Coupon_Custom3;
        private string _Coupon_Custom4;
        private string _Coupon_Custom5;
        private DateTime _Coupon_DateAdded;
        private DateTime _Coupon_LastModified;
        private DateTime _Coupon_ExpireDate;
        private bool _Coupon_Active;

        public string Coupon_ID { get { return _Coupon_ID; } set { _Coupon_ID = value; } }
        public string Coupon_Code { get { return _Coupon_Code; } set { _Coupon_Code = value; } }
        public string Coupon_Name { get { return _Coupon_Name; } set { _Coupon_Name = value; } }
        public string Coupon_Description { get { return _Coupon_Description; } set { _Coupon_Description = value; } }
        public int Coupon_MaxUse { get { return _Coupon_MaxUse; } set { _Coupon_MaxUse = value; } }
        public int Coupon_TimesUsed { get { return _Coupon_TimesUsed; } set { _Coupon_TimesUsed = value; } }
        public string Coupon_Custom1 { get { return _Coupon_Custom1; } set { _Coupon_Custom1 = value; } }
        public string Coupon_Custom2 { get { return _Coupon_Custom2; } set { _Coupon_Custom2 = value; } }
        public string Coupon_Custom3 { get { return _Coupon_Custom3; } set { _Coupon_Custom3 = value; } }
        public string Coupon_Custom4 { get { return _Coupon_Custom4; } set { _Coupon_Custom4 = value; } }
        public string Coupon_Custom5 { get { return _Coupon_Custom5; } set { _Coupon_Custom5 = value; } }
        public DateTime Coupon_DateAdded { get { return _Coupon_DateAdded; } set { _Coupon_DateAdded = value; } }
        public DateTime Coupon_LastModified { get { return _Coupon_LastModified; } set { _Coupon_LastModified = value; } }
        public DateTime Coupon_ExpireDate { get { return _Coupon_ExpireDate; } set { _Coupon_ExpireDate = value; } }
        public bool Coupon_Active { get { return _Coupon_Active; } set { _Coupon_Active = value; } }

        /// <summary>
        /// A null code becomes an empty literal. Other codes pass through MySqlHelper.EscapeString
        /// before they are placed inside the single quotes of each query.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        public static bool checkCouponCode(string strCouponCode)
        {
            bool bln = false;
            DataTable result = new DataTable();
            
            MyDBC DBC = new MyDBC();

            // Only the row count decides the result; the selected amount is not read.
            string sqlstr = "select custom2 as amount from coupon where active = 1 and expiredate>now() and coupon_code='" + EscapeSql(strCouponCode) + "'";
            DataTable Mydatatable = new DataTable();
            DBC.TableFill(DBC.Mysqlconn, sqlstr, ref Mydatatable);
            // The connection is closed and disposed right after the fill. The rows stay in the
            // DataTable, so reading them afterwards needs no connection.
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            if (Mydatatable.Rows.Count > 0)
            {
                bln = true;
            }
            else
            {
                bln = false;
            }
            return bln;

        }

        /// <summary>
        /// The constructor fills this table. The get*Value helpers read its first row, so they may
        /// run only when at least one row came back.
        /// </summary>
        public DataTable couponInfo = new DataTable();

        /// <summary>
        /// When no row matches, every property keeps its default: null strings, zero counts,
        /// DateTime.MinValue and Coupon_Active false.
        /// </summary>
        public dbCoupon(string strCouponCode)
        {
            DataTable result = new DataTable();

            MyDBC DBC = new MyDBC();

            string sqlstr = "select * from coupon where active = 1 and expiredate>now() and coupon_code='" + EscapeSql(strCouponCode) + "'";
            DBC.TableFill(DBC.Mysqlconn, sqlstr, ref couponInfo);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;

            if (couponInfo.Rows.Count > 0)
            {
                // The cast needs the column to come back as a boxed Int32. Because the query
                // already requires active = 1, a returned row sets Coupon_Active true.
                if ((int)couponInfo.Rows[0]["Active"] == 0)
                {
                    Coupon_Active = false;
                }
                else
                {
                    Coupon_Active = true;
                }

                Coupon_Code = getCustomValue("Coupon_Code");
                Coupon_Custom1 = getCustomValue("Custom1");
                Coupon_Custom2 = getCustomValue("Custom2");
                Coupon_Custom3 = getCustomValue("Custom3");
                Coupon_Custom4 = getCustomValue("Custom4");
                Coupon_Custom5 = getCustomValue("Custom5");
                // These dates go through ToString and then DateTime.Parse under the current
                // culture. Unlike the helpers, these lines have no fallback for an empty value.
                Coupon_DateAdded = DateTime.Parse(couponInfo.Rows[0]["date_added"].ToString());
                Coupon_Description = getCustomValue("Description");
                Coupon_ExpireDate = DateTime.Parse(couponInfo.Rows[0]["ExpireDate"].ToString());
                // The ID is read as an Int32 and stored as its decimal text.
                Coupon_ID = getIntValue("Coupon_ID").ToString();
                Coupon_LastModified = DateTime.Parse(couponInfo.Rows[0]["Last_Modified"].ToString());
                Coupon_MaxUse = getIntValue("Max_Use");
                Coupon_Name = getCustomValue("Name");
                Coupon_TimesUsed = getIntValue("Times_Used");
            }
        }


        /// <summary>
        /// DBNull.ToString() is empty, so a NULL column yields "". Any other value must be a string
        /// for the cast to succeed.
        /// </summary>
        private string getCustomValue(string vCustomField)
        {
            string strCustomField = "";
            if (couponInfo.Rows[0][vCustomField].ToString() == "")
                strCustomField = "";
            else
                strCustomField = (string)couponInfo.Rows[0][vCustomField];
            return strCustomField;

        }
        /// <summary>
        /// An empty or NULL value gives the fixed default set on the first line. Any other value
        /// must already be a DateTime.
        /// </summary>
        private DateTime getDateTimeValue(string vDateTimeField)
        {
            DateTime DateTimeField = new DateTime(1980, 1, 1);
            if (couponInfo.Rows[0][vDateTimeField].ToString() == "")
                DateTimeField = new DateTime(1980, 1, 1);
            else
                DateTimeField = (DateTime)couponInfo.Rows[0][vDateTimeField];
            return DateTimeField;

        }
        /// <summary>
        /// A NULL column gives 0. Any other value must be a boxed Int32, so a wider integer type
        /// fails the cast.
        /// </summary>
        private Int32 getIntValue(string vIntField)
        {
            Int32 IntField;
            if (couponInfo.Rows[0][vIntField].ToString() == "")
                IntField = 0;
            else
                IntField = (Int32)couponInfo.Rows[0][vIntField];
            return IntField;

        }


        /// <summary>
        /// Returns the matching coupon's custom2 as a double, for example "5.00" gives 5.0,
        /// converted under the current culture. When no active, unexpired coupon has the code it
        /// returns 0, so zero does not separate a missing coupon from a zero amount.
        /// </summary>
        private double getCouponAmount(string strCouponCode)
        {

            DataTable result = new DataTable();

            MyDBC DBC = new MyDBC();

            string sqlstr = "select custom2 as amount from coupon where active = 1 and expiredate>now() and coupon_code='" + EscapeSql(strCouponCode) + "'";
            double Amount;
            DataTable Mydatatable = new DataTable();
            DBC.TableFill(DBC.Mysqlconn, sqlstr, ref Mydatatable);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;
            if (Mydatatable.Rows.Count > 0)
            {
                Amount = Convert.ToDouble(Mydatatable.Rows[0]["amount"]);
            }
            else
            {
                Amount = 0;
            }
            return Amount;


        }

    }


}

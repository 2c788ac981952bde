/*
 * Loads one coupon row by its code from the coupon table, accepting only rows with active = 1 and
 * an expiry date later than now(). The constructor fills couponInfo with the query result and
 * copies its first row into typed properties through the getCustomValue and getIntValue helpers.
 * When no row matches, every property keeps its default value. The static checkCouponCode and
 * private getCouponAmount run the same filter on their own connection and return whether a coupon
 * exists, or its Custom2 value as an amount. Every code passes through sqlText before it is placed
 * into SQL.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
namespace NorraRo.Coupons
{
    public class dbCoupon
    {
        private string _Coupon_ID;
        public string Coupon_ID
        {
            get { return _Coupon_ID; }
            set { _Coupon_ID = value; }
        }
        private string _Coupon_Code;
        public string Coupon_Code
        {
            get { return _Coupon_Code; }
            set { _Coupon_Code = value; }
        }
        private string _Coupon_Name;
        public string Coupon_Name
        {
            get { return _Coupon_Name; }
            set { _Coupon_Name = value; }
        }
        private string _Coupon_Description;
        public string Coupon_Description
        {
            get { return _Coupon_Description; }
            set { _Coupon_Description = value; }
        }
        private int _Coupon_MaxUse;
        public int Coupon_MaxUse
        {
            get { return _Coupon_MaxUse; }
            set { _Coupon_MaxUse = value; }
        }
        private int _Coupon_TimesUsed;
        public int Coupon_TimesUsed
        {
            get { return _Coupon_TimesUsed; }
            set { _Coupon_TimesUsed = value; }
        }
        private string _Coupon_Custom1;
        public string Coupon_Custom1
        {
            get { return _Coupon_Custom1; }
            set { _Coupon_Custom1 = value; }
        }
        private string _Coupon_Custom2;
        public string Coupon_Custom2
        {
            get { return _Coupon_Custom2; }
            set { _Coupon_Custom2 = value; }
        }
        private string _Coupon_Custom3;
        public string Coupon_Custom3
        {
            get { return _Coupon_Custom3; }
            set { _Coupon_Custom3 = value; }
        }
        private string _Coupon_Custom4;
        public string Coupon_Custom4
        {
            get { return _Coupon_Custom4; }
            set { _Coupon_Custom4 = value; }
        }
        private string _Coupon_Custom5;
        public string Coupon_Custom5
        {
            get { return _Coupon_Custom5; }
            set { _Coupon_Custom5 = value; }
        }
        private DateTime _Coupon_DateAdded;
        public DateTime Coupon_DateAdded
        {
            get { return _Coupon_DateAdded; }
            set { _Coupon_DateAdded = value; }
        }
        private DateTime _Coupon_LastModified;
        public DateTime Coupon_LastModified
        {
            get { return _Coupon_LastModified; }
            set { _Coupon_LastModified = value; }
        }
        private DateTime _Coupon_ExpireDate;
        public DateTime Coupon_ExpireDate
        {
            get { return _Coupon_ExpireDate; }
            set { _Coupon_ExpireDate = value; }
        }
        private bool _Coupon_Active;
        public bool Coupon_Active
        {
            get { return _Coupon_Active; }
            set { _Coupon_Active = value; }
        }

        /// <summary>
        /// Raw query result; the value helpers read row 0, so they rely on the constructor having
        /// found a row.
        /// </summary>
        public DataTable couponInfo = new DataTable();

        /// <summary>
        /// Removes backslashes and doubles single quotes so the code stays inside the quoted SQL
        /// literal: a'b\c becomes a''bc. A null code is returned as null, which string
        /// concatenation turns into an empty code.
        /// </summary>
        private static string sqlText(string vValue)
        {
            if (vValue == null)
            {
                return null;
            }
            return vValue.Replace("\\", "").Replace("'", "''");
        }

        /// <summary>
        /// Opens and closes its own connection and returns true exactly when at least one active,
        /// unexpired row has this code.
        /// </summary>
        public static bool checkCouponCode(string strCouponCode)
        {
            bool retVal = false;
            IDbConnection cn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sql = "select custom2 as amount from coupon where active = 1 and expiredate>now() and coupon_code='" + sqlText(strCouponCode) + "'";
            DataTable couponTable = CommonBase.GlobalLib.TableFill(cn, sql, null);
            cn.Close();
            if (couponTable.Rows.Count  > 0)
            {
                retVal = true;
            }
            else
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// 从数码领取优惠卷信息
        /// </summary>
        /// <param name="strCouponCode"></param>
        public dbCoupon(string strCouponCode)
        {
            // Values are copied only when a row matched; otherwise strings stay null, counts 0,
            // dates DateTime.MinValue and Coupon_Active false.
            IDbConnection con = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string itemSql = "select * from coupon where active = 1 and expiredate>now() and coupon_code='" + sqlText(strCouponCode) + "'";
            CommonBase.GlobalLib.TableFill(con,itemSql, this.couponInfo, null);
            
            con.Close();
            if (couponInfo.Rows.Count > 0)
            {
                // The unboxing cast needs Active to arrive as an Int32; any other numeric type
                // throws InvalidCastException.
                if ((int)couponInfo.Rows[0]["Active"] == 0)
                {
                    Coupon_Active = false;
                }
                else
                {
                    Coupon_Active = true;
                }
                Coupon_Code = this.getCustomValue ("Coupon_Code");
                Coupon_Custom1 = this.getCustomValue("Custom1");
                Coupon_Custom2 = this.getCustomValue("Custom2");
                Coupon_Custom3 = this.getCustomValue("Custom3");
                Coupon_Custom4 = this.getCustomValue("Custom4");
                Coupon_Custom5 = this.getCustomValue("Custom5");
                // These three dates go through ToString and DateTime.Parse with the current
                // culture, so their columns must hold parseable values.
                Coupon_DateAdded = DateTime.Parse(couponInfo.Rows[0]["date_added"].ToString());
                Coupon_Description = this.getCustomValue("Description");
                Coupon_ExpireDate = DateTime.Parse(couponInfo.Rows[0]["ExpireDate"].ToString());
                Coupon_ID = this.getIntValue("Coupon_ID").ToString();
                Coupon_LastModified = DateTime.Parse(couponInfo.Rows[0]["Last_Modified"].ToString());
                Coupon_MaxUse = this.getIntValue("Max_Use");
                Coupon_Name = this.getCustomValue("Name");
                Coupon_TimesUsed = this.getIntValue("Times_Used");
            }
        }
        /// <summary>
        /// DBNull.ToString() gives an empty string, so a null column comes back as "" rather than
        /// null.
        /// </summary>
        private string getCustomValue(string vCustomField)
        {
            string retVal = "";
            if (couponInfo.Rows[0][vCustomField].ToString() =="")
            {
                retVal = "";
            }
            else
            {
                retVal = couponInfo.Rows[0][vCustomField].ToString();
            }
            return retVal;
        }
        /// <summary>
        /// An empty or DBNull column gives 1 January 1980; anything else goes through
        /// Convert.ToDateTime.
        /// </summary>
        private DateTime getDateTimeValue(string vDateTimeField)
        {
            DateTime retVal = new DateTime(1980, 1, 1);
            if (couponInfo.Rows[0][vDateTimeField].ToString() == "")
            {
                retVal = new DateTime(1980, 1, 1);
            }
            else
            {
                retVal = Convert.ToDateTime(couponInfo.Rows[0][vDateTimeField]);
            }
            return retVal;
        }
        /// <summary>
        /// An empty or DBNull column reads as 0; other values go through Convert.ToInt32, which
        /// throws on non-numeric text.
        /// </summary>
        private int getIntValue(string vIntField)
        {
            int retVal = 0;
            if (couponInfo.Rows[0][vIntField].ToString() == "")
            {
                retVal = 0;
            }
            else
            {
                retVal = Convert.ToInt32(couponInfo.Rows[0][vIntField]);
            }
            return retVal;
        }

        /// <summary>
        /// Treats Custom2 as the coupon's amount: a matching row with Custom2 "5.5" yields 5.5, and
        /// no match yields 0.
        /// </summary>
        private double getCouponAmount(string strCouponCode)
        {
            IDbConnection cn =CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sql = "select custom2 as amount from coupon where active = 1 and expiredate>now() and coupon_code='" + sqlText(strCouponCode) + "'";
            DataTable couponTable = CommonBase.GlobalLib.TableFill(cn, sql, null);
            cn.Close();
            if (couponTable.Rows.Count  > 0)
            {
                return Convert.ToDouble(couponTable.Rows[0]["amount"]);
            }
            else
            {
                return 0;
            }   
          
        }
    }
}

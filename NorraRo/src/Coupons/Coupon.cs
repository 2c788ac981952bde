/*
 * Loads a coupon by code at construction and turns a cart total into a discount amount. getCoupon
 * checks the code through the static dbCoupon.checkCouponCode and reports a missing code with a
 * message box. The record itself comes from a dbCoupon built from the same code, whose fifteen
 * values fillCoupon copies into the properties. checkCouponCode absorbs lookup exceptions, showing
 * their text and returning false. getCouponFee picks a rule from Coupon_Custom1 and parses
 * Coupon_Custom2 as the amount or percentage, so it relies on those two values having been loaded.
 */
using System;
using MySql;
using MySql.Data.MySqlClient;

namespace NorraRo.Coupons
{
    public partial class Coupon
    {

        #region Private Memebers

        int f_message = 0;
        /// <summary>
        /// Keeps the dbCoupon built by the latest getCoupon call.
        /// </summary>
        dbCoupon f_coupon;
        int f_applieddiscount;
        int f_cartinfo;
        int Maxuse;
        int MinOrderAmount;
        #endregion

        #region Coupon Members

        string _Coupon_ID;
        string _Coupon_Code;
        string _Coupon_Name;
        string _Coupon_Description;
        int _Coupon_MaxUse;
        int _Coupon_TimesUsed;
        string _Coupon_Custom1;
        string _Coupon_Custom2;
        string _Coupon_Custom3;
        string _Coupon_Custom4;
        string _Coupon_Custom5;
        DateTime _Coupon_DateAdded;
        DateTime _Coupon_LastModified;
        DateTime _Coupon_ExpireDate;
        Boolean _Coupon_Active;

        #endregion

        #region Public Coupon Properties

        public string Coupon_ID
        {
            get { return _Coupon_ID; }
            set { _Coupon_ID = value; }
        }

        public string Coupon_Code
        {
            get { return _Coupon_Code; }
            set { _Coupon_Code = value; }
        }

        public string Coupon_Name
        {
            get { return _Coupon_Name; }
            set { _Coupon_Name = value; }
        }

        public string Coupon_Description
        {
            get { return _Coupon_Description; }
            set { _Coupon_Description = value; }
        }

        public int Coupon_MaxUse
        {
            get { return _Coupon_MaxUse; }
            set { _Coupon_MaxUse = value; }
        }

        public int Coupon_TimesUsed
        {
            get { return _Coupon_TimesUsed; }
            set { _Coupon_TimesUsed = value; }
        }

        public string Coupon_Custom1
        {
            get { return _Coupon_Custom1; }
            set { _Coupon_Custom1 = value; }
        }

        public string Coupon_Custom2
        {
            get { return _Coupon_Custom2; }
            set { _Coupon_Custom2 = value; }
        }

        public string Coupon_Custom3
        {
            get { return _Coupon_Custom3; }
            set { _Coupon_Custom3 = value; }
        }

        public string Coupon_Custom4
        {
            get { return _Coupon_Custom4; }
            set { _Coupon_Custom4 = value; }
        }

        public string Coupon_Custom5
        {
            get { return _Coupon_Custom5; }
            set { _Coupon_Custom5 = value; }
        }

        public DateTime Coupon_DateAdded
        {
            get { return _Coupon_DateAdded; }
            set { _Coupon_DateAdded = value; }
        }

        public DateTime Coupon_LastModified
        {
            get { return _Coupon_LastModified; }
            set { _Coupon_LastModified = value; }
        }

        public DateTime Coupon_ExpireDate
        {
            get { return _Coupon_ExpireDate; }
            set { _Coupon_ExpireDate = value; }
        }
        public Boolean Coupon_Active
        {
            get { return _Coupon_Active; }
            set { _Coupon_Active = value; }
        }

        #endregion
        #region Constructors


        /// <summary>
        /// Creating an instance queries the data layer and may open one or two message boxes before
        /// the constructor returns.
        /// </summary>
        public Coupon( string strCouponCode )
        {
            getCoupon(strCouponCode);
        }

        #endregion

        #region Public Methods

        public void getCoupon(string strCouponCode)
        {
            // On a failed lookup, checkCouponCode has already shown the exception text, so the
            // user sees that box first and then MESSAGE_NO_EXISTED.
            if (!checkCouponCode(strCouponCode))
            {
                message(MESSAGE_NO_EXISTED);
            }

            f_coupon = new dbCoupon(strCouponCode);
            fillCoupon(f_coupon);

        }

        /// <summary>
        /// Overwrites every property with the values of the dbCoupon passed in, including
        /// Coupon_Custom1 and Coupon_Custom2, which getCouponFee reads.
        /// </summary>
        private void fillCoupon(dbCoupon vDBCoupon)
        {
            this.Coupon_Active = vDBCoupon.Coupon_Active;
            this.Coupon_Code = vDBCoupon.Coupon_Code;
            this.Coupon_Custom1 = vDBCoupon.Coupon_Custom1;
            this.Coupon_Custom2 = vDBCoupon.Coupon_Custom2;
            this.Coupon_Custom3 = vDBCoupon.Coupon_Custom3;
            this.Coupon_Custom4 = vDBCoupon.Coupon_Custom4;
            this.Coupon_Custom5 = vDBCoupon.Coupon_Custom5;
            this.Coupon_DateAdded = vDBCoupon.Coupon_DateAdded;
            this.Coupon_Description = vDBCoupon.Coupon_Description;
            this.Coupon_ExpireDate = vDBCoupon.Coupon_ExpireDate;
            this.Coupon_ID = vDBCoupon.Coupon_ID;
            this.Coupon_LastModified = vDBCoupon.Coupon_LastModified;
            this.Coupon_MaxUse = vDBCoupon.Coupon_MaxUse;
            this.Coupon_Name = vDBCoupon.Coupon_Name;
            this.Coupon_TimesUsed = vDBCoupon.Coupon_TimesUsed;
        }


        public bool checkCouponCode(string strCouponCode)
        {
            Boolean checkFlag = false;
            try
            {
                // Only this lookup is guarded; exceptions from the dbCoupon constructor in
                // getCoupon propagate to the caller.
                checkFlag = dbCoupon.checkCouponCode(strCouponCode);
            }
            catch (Exception exc)
            {
                checkFlag = false;
                message(exc.Message.ToString());
            }
            return checkFlag;
        }

        #endregion
        #region fee

        public double getCouponFee(double countTotal)
        {

            double discount = 0.00;

            // Exact, case-sensitive string match; null or any other text reaches default and gives
            // a discount of 0.
            switch (Coupon_Custom1)
            {
                case "off coupon":
                    // double.Parse uses the current culture, so text such as "12,5" parses
                    // differently depending on locale. Null or non-numeric text throws out of
                    // getCouponFee uncaught.
                    double amount = double.Parse(Coupon_Custom2);

                    // The fee never exceeds the total. Amount 30 on total 25 gives 25, and amount
                    // 10 on total 25 gives 10.
                    if (amount < countTotal)
                    {
                        discount = amount;
                    }
                    else
                    {
                        discount = countTotal;
                    }
                    break;

                case "percent coupon":
                    // Total 40 with value 10 gives 40 * 10 / 100 = 4. This branch is not capped at
                    // countTotal, so a value above 100 gives more than the total.
                    discount = countTotal * double.Parse(Coupon_Custom2) / 100;
                    break;

                default:

                    discount = 0.00;
                    break;
            }

            return discount;
        }

        #endregion
        /// <summary>
        /// Field initializers run before the constructor body, so this text is already set when the
        /// constructor's getCoupon call may show it. Changing the public field only affects later
        /// getCoupon calls.
        /// </summary>
        public string MESSAGE_NO_EXISTED = "Coupon code is not existed.";
        // Shows the lookup error to the user.
        private void message(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg);
        }
    }
}

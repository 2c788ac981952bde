/*
 * Holds one coupon's fields, fills them from a dbCoupon record and computes a discount from them.
 * The constructor seeds Coupon_Custom2 with a caller-supplied amount. getCoupon first asks
 * dbCoupon.checkCouponCode whether the code exists, and only then builds a dbCoupon and copies its
 * values through fillCoupon. Lookup failures and exceptions are reported in message boxes rather
 * than returned. getCouponFee reads only Coupon_Custom1 and Coupon_Custom2, so its result depends
 * on whether a record has been loaded.
 */
using System;


using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace NorraRo
{
    public partial class ClCoupon
    {

        /// <summary>
        /// getCoupon shows this when the check returns false, which also happens after an exception
        /// whose own text checkCouponCode has already shown, so the user then sees two boxes.
        /// </summary>
        public string MESSAGE_NO_EXISTED = "Coupon code is not existed.";
        // Shows the lookup error to the user.
        private void message(string msg)
        {
            // MessageBox.Show is modal, so the calling method waits here until the user closes the
            // box.
            System.Windows.Forms.MessageBox.Show(msg);
        }
        /// <summary>
        /// Stays null until a getCoupon call succeeds; a later failed lookup leaves the previous
        /// record and all copied properties unchanged.
        /// </summary>
        dbCoupon f_coupon;
        string CouponAmount;

        /// <summary>
        /// CouponA becomes the amount that Coupon_Custom2 returns until getCoupon loads a record; it
        /// must parse as a number before getCouponFee is called with a known type.
        /// </summary>
        public ClCoupon(string CouponA)
        {
            this.CouponAmount = CouponA;
            this._Coupon_Custom2 = CouponA;
        }

        private string _Coupon_ID;
        public string Coupon_ID
        {
            get { return _Coupon_ID; }
            set { _Coupon_ID = value; }
        }

        private string _Coupon_Code;
        public string Coupon_Code
        {
            get { return "0000000000"; }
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

        /// <summary>
        /// Custom 2
        /// amount of coupon
        /// </summary>
        private string _Coupon_Custom2;
        public string Coupon_Custom2
        {
            // Starts as the constructor argument; fillCoupon replaces it with the loaded amount.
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

        private Boolean _Coupon_Active;
        public Boolean Coupon_Active
        {
            get { return _Coupon_Active; }
            set { _Coupon_Active = value; }
        }

        /// <summary>
        /// Returns nothing and never throws for a missing code, so callers can only tell success by
        /// inspecting the properties afterwards.
        /// </summary>
        public void getCoupon(string strCouponCode)
        {
            if (checkCouponCode(strCouponCode))
            {
                // The record is loaded only when the check above succeeds.
                f_coupon = new dbCoupon(strCouponCode);
                fillCoupon(f_coupon);
            }
            else
            {
                message(MESSAGE_NO_EXISTED);
            }
        }

        /// <summary>
        /// Copies every property, so Coupon_Custom2 loses the constructor amount and takes whatever
        /// the record holds, null included.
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

        /// <summary>
        /// Any exception from the static dbCoupon check is caught, shown, and reported as false, so
        /// callers cannot tell a failed query from a code that does not exist.
        /// </summary>
        public bool checkCouponCode(string strCouponCode)
        {
            Boolean b = false;
            try
            {
                b = dbCoupon.checkCouponCode(strCouponCode);
            }
            catch (Exception ex)
            {
                b = false;
                message(ex.Message);
            }

            return b;
        }

        /// <summary>
        /// Returns the discount for countTotal, chosen by Coupon_Custom1: "off coupon" is a fixed
        /// amount, "percent coupon" or "2" is a percentage.
        /// </summary>
        public double getCouponFee(double countTotal)
        {
            double couponFee = 0;
            double Couponamount;

            // The match is exact and case-sensitive; when no record has been loaded,
            // Coupon_Custom1 is still null, which matches no case and falls to default, giving 0.
            switch (Coupon_Custom1)
            {
                case "off coupon":
                    // Coupon_Custom2 returns the loaded record's amount, or the constructor amount
                    // if none was loaded; Double.Parse throws on null or non-numeric text.
                    Couponamount = System.Double.Parse(Coupon_Custom2);
                    // Caps the discount at the total: an amount of 15 on a total of 10 gives 10,
                    // while 5 gives 5; equal values take the else branch with the same result.
                    if (Couponamount < countTotal)
                    {
                        couponFee = Couponamount;
                    }
                    else
                    {
                        couponFee = countTotal;
                    }

                    break;
                case "percent coupon":
                case "2":
                    // Not capped at countTotal: a total of 80 with "25" gives 80 * 25 / 100 = 20,
                    // but "150" gives 120; Double.Parse uses the current culture, so the decimal
                    // separator in Coupon_Custom2 must match it.
                    couponFee = countTotal * System.Double.Parse(Coupon_Custom2) / 100;
                    break;
                default:
                    // Reached for any other Coupon_Custom1 text, including null, so unknown types
                    // yield no discount instead of an error.
                    couponFee = 0;
                    break;
            }

            return couponFee;
        }
    }
}

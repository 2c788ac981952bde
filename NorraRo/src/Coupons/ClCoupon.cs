/*
 * Loads a coupon record through dbCoupon and works out the discount it gives on an order total. A
 * caller either passes an amount to the constructor and sets Coupon_Custom1 itself, or calls
 * getCoupon. getCoupon checks that the code exists and then copies the record's fields onto the
 * matching properties, which replaces the constructor's amount. getCouponFee reads only
 * Coupon_Custom1, which picks the discount kind, and Coupon_Custom2, which holds the number.
 * Coupon_Custom1 stays null until something sets it, so the fee is 0 before then. Lookup failures
 * are shown in modal message boxes, not returned as exceptions.
 */
using System;

namespace NorraRo.Coupons
{
    public partial class ClCoupon
    {
        private int f_message, Maxuse,MinOrderAmount;
        private dbCoupon f_coupon;
        private int f_applieddiscount;
        private int f_cartinfo;
        private String CouponAmount;
        /// <summary>
        /// This is a public, non-const field, so a caller can replace the text that getCoupon shows
        /// for an unknown code.
        /// </summary>
        public String MESSAGE_NO_EXISTED = "Coupon code is not existed.";
        // Shows the lookup error to the user.
        private void message(string msg)
        {
            // MessageBox.Show blocks until the user dismisses it, so the calling lookup waits on
            // the user.
            System.Windows.Forms.MessageBox.Show(msg);
        }
        /// <summary>
        /// The given string is what Coupon_Custom2 returns until getCoupon loads a record, so it
        /// is the amount getCouponFee parses; it must be numeric text.
        /// </summary>
        public ClCoupon(String CouponA)
        {
            CouponAmount = CouponA;
            _Coupon_Custom2 = CouponA;
        }
        #region Properties
        private string _Coupon_ID;

         public string Coupon_ID
         {
            get { return _Coupon_ID; }
            set { _Coupon_ID = value; }
         }
        private string _Coupon_Code;

         public string Coupon_Code
         {
            get {
                return "0000000000";
            }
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
        #endregion Properties
        public void getCoupon(String strCouponCode)
        {
            // When the check fails, the properties and f_coupon keep their earlier values. If the
            // check itself threw, the user sees that exception's message first and then this one.
            if (!checkCouponCode(strCouponCode))//check existed coupon code
            {
                message(MESSAGE_NO_EXISTED);
                return;
            }

            // dbCoupon is only constructed after the existence check has passed.
            f_coupon = new dbCoupon(strCouponCode);//get coupon in database                
            fillCoupon(f_coupon);
        }
        private void fillCoupon(dbCoupon vDBCoupon)
        {
           
            Coupon_Active = vDBCoupon.Coupon_Active;
            Coupon_Code = vDBCoupon.Coupon_Code;
            Coupon_Custom1 = vDBCoupon.Coupon_Custom1;
            // This overwrites the amount given to the constructor with the record's own value.
            Coupon_Custom2 = vDBCoupon.Coupon_Custom2;
            Coupon_Custom3 = vDBCoupon.Coupon_Custom3;
            Coupon_Custom4 = vDBCoupon.Coupon_Custom4;
            Coupon_Custom5 = vDBCoupon.Coupon_Custom5;
            Coupon_DateAdded = vDBCoupon.Coupon_DateAdded;
            Coupon_Description = vDBCoupon.Coupon_Description;
            Coupon_ExpireDate = vDBCoupon.Coupon_ExpireDate;
            Coupon_ID = vDBCoupon.Coupon_ID;
            Coupon_LastModified = vDBCoupon.Coupon_LastModified;
            Coupon_MaxUse = vDBCoupon.Coupon_MaxUse;
            Coupon_Name = vDBCoupon.Coupon_Name;
            Coupon_TimesUsed = vDBCoupon.Coupon_TimesUsed;
        }
        public bool checkCouponCode(String strCouponCode)
        {
            bool isExisted = false;
            try
            {
                // Any exception from the lookup is caught here, shown to the user and treated as a
                // missing code, so callers only ever get true or false.
                isExisted = dbCoupon.checkCouponCode(strCouponCode);
            }
            catch (Exception ex)
            {
                isExisted = false;
                message(ex.Message);
            }

            return isExisted;
        }

        public double getCouponFee(double countTotal)
        {
            double couponFee = 0;

            // Switching on a null string falls through to default, so a coupon with no kind set
            // gives a fee of 0.
            switch (Coupon_Custom1)
            {
                case "off coupon":
                    // double.Parse uses the current culture and throws on null or non-numeric
                    // text. Only the two discount kinds reach a parse, so other kinds never throw
                    // here.
                    double couponAmount = double.Parse(Coupon_Custom2);
                    // A fixed amount is capped at the total. An amount of 15 on a total of 10
                    // gives 10, and 5 gives 5. Equal values take the else branch with the same
                    // result.
                    if (couponAmount < countTotal)
                    {
                        couponFee = couponAmount;
                    }
                    else
                    {
                        couponFee = countTotal;
                    }
                    break;
                case "percent coupon":
                // The text "percent coupon" and the code "2" share the percentage branch.
                case "2":
                    // Coupon_Custom2 is a percentage with no cap. A total of 80 with "25" gives 80
                    // * 25 / 100 = 20, and a value above 100 gives a fee larger than the total.
                    couponFee = countTotal * double.Parse(Coupon_Custom2) / 100;
                    break;

                default:
                    couponFee = 0;
                    break;
            }

            return couponFee;


        }
    }
}

/*
 * Loads one coupon by code into plain properties and works out a discount for a cart total from
 * two of its text fields. The constructor calls getCoupon. getCoupon asks the static
 * dbCoupon.checkCouponCode whether the code exists, records the answer in isExist, and only for a
 * found code builds a dbCoupon and copies its values through fillCoupon. Lookup exceptions become
 * a false result plus a message box. getCouponFee reads Coupon_Custom1 to pick a rule and
 * Coupon_Custom2 as the amount, so its result depends on what was loaded or set beforehand.
 */
using System;

namespace NorraRo
{
    public partial class Coupon
    {
        /// <summary>
        /// Holds the dbCoupon built by the latest successful getCoupon call and stays null while no
        /// code has been found.
        /// </summary>
        dbCoupon f_coupon;
        
        #region Field 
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
        public string MESSAGE_NO_EXISTED = "Coupon code is not existed.";
        // Shows the lookup error to the user.
        private void message(string msg)
        {
            System.Windows.Forms.MessageBox.Show(msg);
        }

        #endregion

        /// <summary>
        /// getCoupon rewrites this on every call. If a later call uses an unknown code, it turns
        /// false, but properties from an earlier successful load stay in place because fillCoupon
        /// is skipped.
        /// </summary>
        public bool isExist = false;

        /// <summary>
        /// Loads the coupon straight away. isExist tells whether the code was found; when it was
        /// not, the properties keep their defaults.
        /// </summary>
        public Coupon( string strCouponCode)
        {
            // getCoupon is public, so the same instance can be reloaded later with another code,
            // and isExist then describes only that latest call.
            getCoupon(  strCouponCode);
        }
        #region Public Properties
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

        public bool Coupon_Active
        {
            get { return _Coupon_Active; }
            set { _Coupon_Active = value; }
        }
        #endregion

        /// <summary>
        /// Get Coupon information.
        /// </summary>
        public void getCoupon(string strCouponCode)
        {
            //Try check database
            if ( checkCouponCode(strCouponCode)) {
                // checkCouponCode also returns false when the lookup throws, so isExist cannot
                // tell a missing code from a failed query.
                isExist = true;
            }else{
                isExist = false;
            }
            //Fill Public properties
            if( isExist)
            {
                // A second lookup after the existence check fills the properties.
                f_coupon = new dbCoupon(strCouponCode);
                // Overwrites all fifteen properties, including Coupon_Custom1 and Coupon_Custom2,
                // which getCouponFee depends on.
                fillCoupon( f_coupon);
            }


        }

        /// <summary>
        /// Copies each value through the public setters, which only store it, so the order of the
        /// assignments makes no difference.
        /// </summary>
        private void fillCoupon(dbCoupon vDBCoupon)
        {
            Coupon_Active = vDBCoupon.Coupon_Active;
            Coupon_Code = vDBCoupon.Coupon_Code;
            Coupon_Custom1 = vDBCoupon.Coupon_Custom1;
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

        /// <summary>
        /// A failed lookup counts as not found, and the error text is shown through message.
        /// </summary>
        public bool checkCouponCode(string strCouponCode)
        {
            bool retVal = false;
            try
            {
                // Only this call is inside the try. The dbCoupon constructor in getCoupon is not,
                // so its exceptions reach whoever called getCoupon or the constructor.
                retVal = dbCoupon.checkCouponCode(strCouponCode);
            }
            catch (Exception ex)
            {
                retVal = false;
                this.message(ex.Message);
            }

            return retVal;

        }

        /// <summary>
        /// Get fee of countTotal for coupon validation.
        /// </summary>
        /// <param name="countTotal"></param>
        /// <returns></returns>
        public double getCouponFee( double countTotal)
        {
            double retVal = 0;
            // A string switch compares exactly and case-sensitively. "Off Coupon", text with a
            // trailing space, or null all fall to default and give 0.
            switch (Coupon_Custom1)
            {
                case "off coupon":
                    // double.Parse throws when Coupon_Custom2 is not a number, or when it is null
                    // because the coupon was never loaded.
                    double offAmout = double.Parse( Coupon_Custom2);
                    // A fixed amount is capped at the total. Amount 20 on total 50 gives 20, and
                    // amount 60 on total 50 gives 50 from the else branch.
                    if ( offAmout < countTotal)
                    {
                        retVal = offAmout;
                    }else{
                        retVal = countTotal;
                    }
                    break;
                // Same rule as "off coupon".
                case "discount":
                    double discAmout = double.Parse(Coupon_Custom2);
                    if (discAmout < countTotal)
                    {
                        retVal = discAmout;
                    }else{
                        retVal = countTotal;
                    }
                    break;
                case "percent coupon":
                    // The percentage is applied to the total with no cap. Total 200 and value 25
                    // give 200 * 25 / 100 = 50, while a value of 150 would give 300, more than the
                    // total.
                    retVal = countTotal * double.Parse(Coupon_Custom2) / 100;
                    break;
                default:
                    retVal = 0;
                    break;
            }

            return retVal;
        }
    }

}

/*
 * Stores card-swipe data in the creditinfo table and links it to a customer, extracts gift card
 * numbers from raw swipe strings, and checks card numbers against encrypted number ranges kept in
 * buffetconfig. Each database method opens its own MyDBC, builds SQL by concatenation with text
 * values passed through EscapeSql, and closes the connection on its normal path. validateGiftCard
 * cleans its extracted text through GiftCardTrim. RangeGiftCard and RangeVIPCard share the same
 * decrypt, split and compare loop over their config rows.
 */
using System;
using System.Text.RegularExpressions;
using System.Data;
using System.Windows.Forms;
using Common;
using System.Runtime.InteropServices;

namespace NorraRo
{
    public sealed class CreditFunction : CommonBase.CreditFunction
    {
        //转义SQL字符串中的特殊字符
        private static string EscapeSql(string text)
        {
            // A null input yields an empty string, so a null field is written as an empty quoted
            // value instead of throwing.
            if (text == null) return string.Empty;
            // Backslashes are doubled first so the backslashes added in front of quotes are not
            // doubled again; e.g. O'Neil becomes O\'Neil and a\b becomes a\\b.
            return text.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        //更新刷卡的EXP信息
        public static void UpdateCreditInfo(creditNFC mycredit)
        {
            // Any failure, including a database error, is swallowed, so the caller gets no signal
            // whether the row changed.
            try
            {
                string strSql = String.Empty;
                string CCnumber = mycredit.BogusAccountNum;
                string ExpDate = mycredit.ExpDate;
                string CVVResult = string.Empty;
                string track2 = string.Empty;
                // An empty CvResponse leaves CVVResult empty, which still overwrites any stored
                // CVV value with an empty string; a null CvResponse is also written as empty by
                // EscapeSql.
                if (mycredit.CvResponse != string.Empty)
                {
                    CVVResult = mycredit.CvResponse;
                }
                MyDBC myConn = new MyDBC();
                // The row is found by the same account number that is written back, so cc_number
                // stays the same and only CC_Exp and CVVData are replaced; with no matching row
                // nothing changes.
                strSql = "update creditinfo set cc_number = '" + EscapeSql(CCnumber) + "',CC_Exp = '" + EscapeSql(ExpDate) + "',CVVData = '" + EscapeSql(CVVResult) + "' where cc_number = '" + EscapeSql(CCnumber) + "'";
                myConn.UpdateDB(myConn.Mysqlconn, strSql, null);
                myConn.Mysqlconn.Close();
                myConn.Mysqlconn.Dispose();
                myConn = null;
            }
            catch (Exception)
            {

            }
        }

        //保存刷卡的信息
        public static bool SaveCreditInfo(creditNFC mycredit)
        {
            char c = '"';
            // Any exception returns false, including a BogusAccountNum shorter than four
            // characters, which makes the last-four Substring throw on the insert path.
            try
            {  
                string strSql = String.Empty;
                string ccnumber = mycredit.BogusAccountNum;
                string cvv2Data = string.Empty;
                string track2 = String.Empty;
                if (mycredit.CvResponse != string.Empty)
                {
                    cvv2Data = mycredit.CvResponse;
                }

                MyDBC myConn = new MyDBC();

                // Looks up existing rows by account number to choose between insert and update.
                strSql = "select * from creditinfo where cc_number='" + EscapeSql(ccnumber) + "'";
                DataTable myData = new DataTable();
                myConn.TableFill(myConn.Mysqlconn, strSql, ref myData);

                // Truncation writes back into the caller's creditNFC object, so the caller sees
                // the shortened names afterwards; a null FirstName or LastName throws here and the
                // method returns false.
                if (mycredit.FirstName.Length > 15) mycredit.FirstName = mycredit.FirstName.Substring(0, 15);
                if (mycredit.LastName.Length > 20) mycredit.LastName = mycredit.LastName.Substring(0, 20);

                if (myData.Rows.Count == 0)
                {
                    // First and last names are wrapped in double quotes (c) while the other text
                    // values use single quotes; Zip receives AvsResponse, CCLastFor the last four
                    // characters of the account number, track2 is always empty, and CustomerID
                    // goes in unquoted as a number.
                    strSql = "insert into creditinfo(FirstName, LastName, Address, Zip,  CC_Number, CC_Exp, CustomerID, CCLastFor,track2,CVVData) values("
               + c + EscapeSql(mycredit.FirstName) + c + "," + c + EscapeSql(mycredit.LastName) + c + ",'" + EscapeSql(mycredit.Street) + "','"
               + EscapeSql(mycredit.AvsResponse) + "','" + EscapeSql(ccnumber) + "','" + EscapeSql(mycredit.ExpDate) + "'," + mycredit.CustomerID + ",'" + EscapeSql(mycredit.BogusAccountNum.Substring(mycredit.BogusAccountNum.Length - 4)) + "','" + EscapeSql(track2) + "','" + EscapeSql(cvv2Data) + "')";
                    myConn.UpdateDB(myConn.Mysqlconn, strSql, null);
                    CNN.SureCreditInfo(ccnumber, strSql);//if error then try again

                }
                else
                {
                    // An existing row is only rewritten when the swipe carries a customer id above
                    // zero; otherwise it stays as stored.
                    if (mycredit.CustomerID > 0)
                    {
                        strSql = "update creditinfo set customerid=" + mycredit.CustomerID + ", " + "FirstName = '" + EscapeSql(mycredit.FirstName) + "', LastName = '" + EscapeSql(mycredit.LastName) + "', address = '" + EscapeSql(mycredit.Street) + "',"
                    + " zip = '" + EscapeSql(mycredit.AvsResponse) + "', cvvdata = '" + EscapeSql(cvv2Data) + "', cc_exp = '" + EscapeSql(mycredit.ExpDate) + "' where cc_number='" + EscapeSql(ccnumber) + "'";
                        myConn.UpdateDB(myConn.Mysqlconn, strSql, null);
                    }
                }

                // Runs on both the insert and update paths, so the customer's current card number
                // is set even when an existing row was left untouched.
                strSql = "update customer  set currnumber='" + EscapeSql(ccnumber) + "' where customerid=" + mycredit.CustomerID;
                myConn.UpdateDB(myConn.Mysqlconn, strSql, null);

                myConn.Mysqlconn.Close();
                myConn.Mysqlconn.Dispose();
                myConn = null;

                // True only means no statement threw; it does not report how many rows changed.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //验证JalnotoGift
        public static string validateGiftCard(int vGiftCardVersion, string vEntryString, ref string warningText)
        {
            // The defaults match version 1; each version branch overwrites them, and they are used
            // only when warningText ends up empty.
            string startString = "%B", endString = "=?";
            int startPos = 0, endPos = 0;
            string validateResult = "";

            // Full-width question mark, semicolon and percent sign are mapped to their ASCII forms
            // so the marker checks below match them.
            vEntryString = vEntryString.Replace("？", "?").Replace("；", ";").Replace("％", "%");

            int pos = vEntryString.IndexOf("\r");
            int pos2 = vEntryString.IndexOf("\n");
            // Picks the earlier of the first CR and the first LF, so only the first line is kept;
            // e.g. "%B12=?\r\n;34?" is cut to "%B12=?".
            pos = (pos == -1 || (pos2 != -1 && pos2 < pos)) ? pos2 : pos;

            if (pos != -1)
            {
                vEntryString = vEntryString.Substring(0, pos);
            }

            // A string that does not end with '?', or has neither a ';' nor an '=' past the first
            // character, skips every branch, returns "" and leaves warningText as the caller
            // passed it.
            if (vEntryString.EndsWith("?") && (vEntryString.IndexOf(";") >= 0 || vEntryString.IndexOf("=") > 0))
            {
                if (vGiftCardVersion == 1)
                {
                    if (vEntryString.StartsWith("%B") && vEntryString.EndsWith("=?"))
                    {
                        startString = "%B";
                        endString = "=?";
                        warningText = "";
                    }
                    else
                    {
                        warningText = "Warning " + CNN.config("GiftCardVersion") + ": Wrong Gift Card Version!!";
                    }
                }
                else if (vGiftCardVersion == 2)
                {
                    // Both ';' and "^^" must appear after the first character; extraction then
                    // runs from after "%B" to the first "^^".
                    if (vEntryString.IndexOf(";") > 0 && vEntryString.IndexOf("^^") > 0)
                    {
                        startString = "%B";
                        endString = "^^";
                        warningText = "";
                    }
                    else
                    {
                        warningText = "Warning " + CNN.config("GiftCardVersion") + ": Wrong Gift Card Version!!";
                    }
                }
                else if (vGiftCardVersion == 3)
                {
                    if (vEntryString.IndexOf("=") > 0 && vEntryString.IndexOf("?;") > 0)
                    {
                        // Rebuilds the string as "%B", the four characters starting five positions
                        // before the first '^', the four characters before the last one, then "?";
                        // e.g. with '^' at index 10 it takes indices 5 to 8. A '^' before index 5,
                        // or none at all, makes Substring throw.
                        vEntryString = "%B" + vEntryString.Substring(vEntryString.IndexOf("^") - 5, 4) + vEntryString.Substring(vEntryString.Length - 5, 4) + "?";
                        startString = "%B";
                        endString = "?";
                        warningText = "";
                    }
                    else
                    {
                        warningText = "Warning " + CNN.config("GiftCardVersion") + ": Wrong Gift Card Version!!";
                    }
                }
                else if (vGiftCardVersion == 4)
                {
                    // Takes the text between the leading ';' and the first '?'.
                    if (vEntryString.StartsWith(";"))
                    {
                        startString = ";";
                        endString = "?";
                        warningText = "";
                    }
                    else
                    {
                        warningText = "Warning " + CNN.config("GiftCardVersion") + ": Wrong Gift Card Version!!";
                    }
                }
                else if (vGiftCardVersion == 5)
                {
                    if (vEntryString.StartsWith("%B") && vEntryString.EndsWith("=?"))
                    {
                        startString = "%B";
                        endString = "?";
                        warningText = "";
                    }
                    else
                    {
                        // Fallback for version 5: any '?' past the first character accepts the
                        // string, extracting from after the first '%' to the first '?'.
                        if (vEntryString.IndexOf("?") > 0)
                        {
                            startString = "%";
                            endString = "?";
                            warningText = "";
                        }
                        else
                        {
                            warningText = "Warning " + CNN.config("GiftCardVersion") + " or 5 : Wrong Gift Card Version!!";
                        }
                    }
                }
                else
                {
                    warningText = "Warning:" + CNN.config("GiftCardVersion") + "  Wrong Gift Card Version!!";
                }

                // Every branch above assigns warningText, so an empty value here means the chosen
                // version's format matched.
                if (warningText.Trim().Length == 0)
                {
                    // If startString is absent, IndexOf gives -1 and startPos becomes
                    // startString.Length - 1, e.g. 1 for "%B". Version 1 trace: "%B1234=?" gives
                    // startPos 2, endPos 6 and "1234". An endString found before startPos gives a
                    // negative length and Substring throws.
                    startPos = vEntryString.IndexOf(startString) + startString.Length;
                    endPos = vEntryString.IndexOf(endString);

                    validateResult = vEntryString.Substring(startPos, endPos - startPos);
                    // Trim strips these characters only from the ends; GiftCardTrim then removes
                    // them anywhere inside, so e.g. "12E4" becomes "124".
                    validateResult = validateResult.Trim(new Char[] { '%', '?', 'B', '=', ' ', ';', 'E' });
                    validateResult = GiftCardTrim(validateResult);
                }
                else
                {
                    validateResult = "";
                }
            }

            return validateResult;
        }

        public static string GiftCardTrim(string GiftCardno)
        {
            string trimStr = GiftCardno.Replace("%", "").Replace("?", "").Replace(";", "").Replace("B", "").Replace(" ", "").Replace("=", "").Replace("E", "");
            // The version is read from configuration, not from validateGiftCard's parameter; under
            // version 5 a result longer than 16 characters keeps only its first 16.
            if (CNN.intConfig("GiftCardVersion") == 5 && trimStr.Length > 16)
            {
                GiftCardno = trimStr.Substring(0, 16);
            }
            else
            {
                GiftCardno = trimStr;
            }
            return GiftCardno;
        }

        //验证是否是JalnotoGift的卡段
        public static bool RangeGiftCard(int GiftCardVersion, string GiftCardno)
        {
            // Non-numeric input returns false without touching the database.
            bool r = false;
            if (Common.Globals.IsNumeric(GiftCardno))
            {
                Double _start = 0;
                Double _end = 0;
                // The card number and the range bounds are all compared as doubles.
                Double gno = Double.Parse(GiftCardno);

                TripleDES d = new TripleDES();
                MyDBC myConn = new MyDBC();
                DataTable myData = new DataTable();
                string rStr = "";
                // configvalue is matched against the version number as text, and every matching
                // row is checked in turn.
                string strSql = "SELECT * FROM buffetconfig  where name = 'GIFTCARD_SET' and configvalue = '" + GiftCardVersion.ToString() + "'";
                myConn.TableFill(myConn.Mysqlconn, strSql, ref myData);
                //close connection
                myConn.Mysqlconn.Close();
                myConn.Mysqlconn.Dispose();
                myConn = null;
                // The rows are already in myData, so the loop runs with the connection closed.
                for (int i = 0; i < myData.Rows.Count; i++)
                {
                    // Each row's custom2 decrypts to a "start_end" pair; e.g. "1000_1999" accepts
                    // 1500, since both bounds are inclusive.
                    rStr = d.Decrypt(myData.Rows[i]["custom2"].ToString().Trim());
                    string[] sArray = Regex.Split(rStr, "_");
                    if (sArray.Length > 1)
                    {
                        // Rows with fewer than two parts, or with an empty or non-numeric bound,
                        // are skipped; parts after the second are ignored.
                        if (sArray[0] == "" || sArray[1] == "" || !Common.Globals.IsNumeric(sArray[0]) || !Common.Globals.IsNumeric(sArray[1]))
                        {
                            r = false;
                        }
                        else
                        {
                            _start = Double.Parse(sArray[0]);
                            _end = Double.Parse(sArray[1]);
                            r = _start <= gno && _end >= gno ? true : false;
                            // Returns on the first range containing the number; if none does, the
                            // method ends with false.
                            if (r) return r;
                        }
                    }
                    else
                    {
                        r = false;
                    }
                }
            }
            else
            {
                r = false;
            }
            return r;

        }

        //验证是否是JalnotoVIP的卡段
        public static bool RangeVIPCard(string VIPCardno)
        {
            bool r = false;
            if (Common.Globals.IsNumeric(VIPCardno))
            {
                Double _start = 0;
                Double _end = 0;
                Double gno = Double.Parse(VIPCardno);

                TripleDES d = new TripleDES();
                MyDBC myConn = new MyDBC();
                DataTable myData = new DataTable();
                string rStr = "";
                // Same check as RangeGiftCard, but the VIPCARD_SET rows are chosen by the
                // VIPPointSetting configuration value, which is escaped before use.
                string strSql = "SELECT * FROM buffetconfig  where name = 'VIPCARD_SET' and configvalue = '" + EscapeSql(CNN.config("VIPPointSetting")) + "'";
                myConn.TableFill(myConn.Mysqlconn, strSql, ref myData);
                //close connection
                myConn.Mysqlconn.Close();
                myConn.Mysqlconn.Dispose();
                myConn = null;
                for (int i = 0; i < myData.Rows.Count; i++)
                {
                    rStr = d.Decrypt(myData.Rows[i]["custom2"].ToString().Trim());
                    string[] sArray = Regex.Split(rStr, "_");
                    if (sArray.Length > 1)
                    {
                        if (sArray[0] == "" || sArray[1] == "" || !Common.Globals.IsNumeric(sArray[0]) || !Common.Globals.IsNumeric(sArray[1]))
                        {
                            r = false;
                        }
                        else
                        {
                            _start = Double.Parse(sArray[0]);
                            _end = Double.Parse(sArray[1]);
                            r = _start <= gno && _end >= gno ? true : false;
                            if (r) return r;
                        }
                    }
                    else
                    {
                        r = false;
                    }
                }
            }
            else
            {
                r = false;
            }
            return r;

        }
    }
}

using System;
using NorraRo;
namespace NorraRo
{
    /// <summary>
    /// Fields for a card request to the terminal. The amount and total strings are filled in by
    /// callers before the message is built.
    /// </summary>
    public class credit
    {
        public string STX, FS, SS, ETX, LRC, Terminal_ID, Version;
        public char Identifier = Convert.ToChar("C");
        /// <summary>
        /// Only Vcc is initialised here; Wcc stays '\0'.
        /// </summary>
        public char Wcc, Vcc = Convert.ToChar("!");
        public string Trans_code, ACcountNum = string.Empty,Sequence;
        public string Track2, Amount, Amount1, Amount2, TipAmount2, ZipCode, Address, ExpDate;
        public int OrderID = 0, OrderID2;
        public string FirstName = "", LastName = "";
        public byte ACK = 6;
        public int InvoiceID = 0, CustomerID, InvoiceID2;
        public string TotalAmount, OrgTip, BatchNumber;
        public char CaptureConChar = Convert.ToChar("!");
        public char CaptureType = Convert.ToChar("P");
        public char MoreDataChar = Convert.ToChar("!");
        public string MoreDataIndicator = "0";
        public char OverrideConChar = Convert.ToChar("!");
        public string OverrideFunIndicator = "N";
        public string AddlEntry = "";
        public char cvv2, RS;
        public string cvv2V;
        public string ShiftID = "", ClerkID = "", TabNumber = "";
        public string RefNum, OrgAmount;
        public CreditTransactionInfo creditTransactionInfo = new CreditTransactionInfo();
        public CreditTransactionResponse creditTransactionResponseInfo = new CreditTransactionResponse();
        public string preAuthPreAmount;
        public string preAuthOrgAmount;
        public string preAuthRefNum;
        public string preAuthTransCode;
        public double AmountPurchase;
        public double AmountAuthorize;
        public double AmountGratuity;
        public string TranCode;
        public string AuthCode;
        public string CardType;
        /// <summary>
        /// The placeholders are fixed width: seven '#' characters for amounts and "0000" for
        /// counts.
        /// </summary>
        public string TipAmount = "#######";
        public string TotalPurchaseNo = "0000";
        public string TotalPurchaseAmount = "#######";
        public string TotalReturnNo = "0000";
        public string TotalReturnAmount = "#######";
        public string TotalTranNo = "0000";
        public string TotalTranAmount = "#######";
        public bool IsCaptured = false;
        public bool IsKeyin = false;
        public credit()
        {
            // ASCII control characters frame the message: STX = 2, FS = 28, ETX = 3. LRC starts
            // out equal to ETX.
            STX = Convert.ToChar(2).ToString();
            FS = Convert.ToChar(28).ToString();
            SS = Convert.ToChar(35).ToString();
            ETX = Convert.ToChar(3).ToString();
            LRC = Convert.ToChar(3).ToString();
            this.RS = '\x1E';
            this.Terminal_ID = string.Empty;
            this.Track2 = string.Empty;
            this.ZipCode = string.Empty;
            this.Address = string.Empty;
            this.ACcountNum = string.Empty;
            creditTransactionInfo.ACcountNum = String.Empty;
        }
        /// <summary>
        /// Expects both tracks of a swipe. It splits on '%', '^', '?', ';' and '='. With fewer than
        /// 8 pieces it returns false and leaves the fields unchanged.
        /// </summary>
        public bool ParseInfo(string Cardinfo)
        {
            string trimchar = char.ConvertFromUtf32(37) + char.ConvertFromUtf32(94) + char.ConvertFromUtf32(63) + char.ConvertFromUtf32(59) + char.ConvertFromUtf32(61);


            string[] strField = Cardinfo.Split(trimchar.ToCharArray());

            if (strField.Length >= 8)
            {

                string trimchar2 = char.ConvertFromUtf32(59);

                // Track 2 is taken as the text after the first ';'.
                string[] strtrack = Cardinfo.Split(trimchar2.ToCharArray());

                // The trailing '?' end sentinel is trimmed. Anything from a remaining '?' onward
                // is then cut off.
                Track2 = strtrack[1].TrimEnd(char.ConvertFromUtf32(63).ToCharArray());


                if(!(Track2.IndexOf("?")==-1))
                {
                    Track2 = Track2.Substring(0, Track2.IndexOf("?"));
                }
                

                string spField = char.ConvertFromUtf32(61);
                // Track 2 has the form PAN=YYMM... For example, "4111111111111111=2512101" gives
                // the account number 4111111111111111 and ExpDate "1225" (MMYY).
                string[] strACcountNum = Track2.Split(spField.ToCharArray());

                ACcountNum = strACcountNum[0];
	            ExpDate = strACcountNum[1].Substring(2, 2) + strACcountNum[1].Substring(0, 2);
	


                spField = char.ConvertFromUtf32(47) + char.ConvertFromUtf32(32);
                // The name is piece 2 of the first split, the track 1 name field. For example,
                // "DOE/JOHN A" gives LastName DOE and FirstName JOHN, because spaces split too.
                string[] strNameFields = strField[2].Split(spField.ToCharArray());
                LastName = strNameFields[0];

                if (strNameFields.Length > 1)
                {
                    FirstName = strNameFields[1];
                }
                else
                {
                    FirstName = "";
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The card stays valid through the last day of its expiry month, by server time. For
        /// example, ExpDate "1225" checked in 2024 becomes year 2025, and the card is valid while
        /// the time is before 1 Jan 2026. The century is always taken from the current year.
        /// </summary>
        public bool isValidExpDate
        {
            get
            {
                DateTime current = MainLib.GetServerDateTime();
                int Year = (current.Year / 100) * 100 + int.Parse(ExpDate.Substring(2,2)); 
                
                DateTime expirydate = new DateTime(Year, int.Parse(ExpDate.Substring(0,2)), 1);
                expirydate = expirydate.AddMonths(1);

                return DateTime.Compare(current, expirydate) < 0;
            }
        }

        
    }

    /// <summary>
    /// Terminal totals request. It uses identifier 'I' where card requests use 'C', and Wcc is
    /// fixed to 'D'.
    /// </summary>
    public class CreditTotal
    {
        public string STX, FS, SS, ETX, LRC, Terminal_ID, Version;
        public char Identifier = Convert.ToChar("I");
        public char Wcc, Vcc = Convert.ToChar("!");
        public string Trans_code, Sequence;
        public byte ACK = 6;
        public CreditTotal()
        {
            STX = Convert.ToChar(2).ToString();
            FS = Convert.ToChar(28).ToString();
            SS = Convert.ToChar(35).ToString();
            ETX = Convert.ToChar(3).ToString();
            LRC = Convert.ToChar(3).ToString();
            this.Terminal_ID = string.Empty;
            this.Wcc = Convert.ToChar("D");
        }
    }

    /// <summary>
    /// Plain holder for merchant and terminal IDs and the primary and secondary URLs.
    /// </summary>
    public class IPNCreditSet
    {
        public string merchanetid;
        public string terminalid;
        public string Datawireid;
        public string PrimaryURL;
        public string SecondaryURL;
    }
}

/*
 * Builds framed request messages for credit transactions, batch settlement and totals, and writes
 * them to a serial port or a stream. A credit object is filled first. The card part comes from
 * ParseInfo on swiped text or from the keyed fields, and Amount, Terminal_ID, Version, Sequence
 * and InvoiceID are set as well. A write method then picks the entry character and code and hands
 * header and fields to the static send, which adds the separators, ETX and the check byte. Batch
 * uploads read the fields, and the Wcc and Trans_code, that earlier writes left on other credit
 * objects. CreditTotal reuses send for its totals request.
 */
using System;
using NorraRo;
namespace NorraRo
{
    public class credit
    {
        /// <summary>
        /// The constructor sets these framing strings. send appends its own FS and ETX, so these
        /// fields matter only inside the header and field strings built here.
        /// </summary>
        public string STX, FS, SS, ETX, LRC, Terminal_ID, Version;
        public char Identifier = Convert.ToChar("C");
        /// <summary>
        /// Wcc is '\0' until write sets it. Vcc defaults to '!' and sits between Terminal_ID and
        /// Version in every header.
        /// </summary>
        public char Wcc, Vcc = Convert.ToChar("!");
        public string Trans_code, ACcountNum = string.Empty,Sequence;
        /// <summary>
        /// Track2 holds the text ParseInfo takes after ';'. ExpDate is kept as MMYY, the order
        /// isValidExpDate reads.
        /// </summary>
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
        /// These defaults are sent as they are unless a caller replaces them: sales send TipAmount,
        /// and BatchHeaderRequest sends the Total fields.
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
            // Characters by ASCII code: 2 is STX, 28 is FS and 3 is ETX, while SS is '#'.
            STX = Convert.ToChar(2).ToString();
            FS = Convert.ToChar(28).ToString();
            SS = Convert.ToChar(35).ToString();
            ETX = Convert.ToChar(3).ToString();
            LRC = Convert.ToChar(3).ToString();
            // RS (code 30) separates the records in BatchUploadRequest.
            this.RS = '\x1E';
            this.Terminal_ID = string.Empty;
            this.Track2 = string.Empty;
            this.ZipCode = string.Empty;
            this.Address = string.Empty;
            this.ACcountNum = string.Empty;
            creditTransactionInfo.ACcountNum = String.Empty;
        }
        /// <summary>
        /// Returns false and changes nothing unless the input splits into at least 8 pieces on '%',
        /// '^', '?', ';' and '='. On success it sets Track2, ACcountNum, ExpDate, LastName and
        /// FirstName.
        /// </summary>
        public bool ParseInfo(string Cardinfo)
        {
            string trimchar = char.ConvertFromUtf32(37) + char.ConvertFromUtf32(94) + char.ConvertFromUtf32(63) + char.ConvertFromUtf32(59) + char.ConvertFromUtf32(61);


            // For example, "%B123^LAST/FIRST^2512?;123=2512?" splits into "", "B123",
            // "LAST/FIRST", "2512", "", "123", "2512" and "", which is exactly 8 pieces, so
            // strField[2] is the name piece.
            string[] strField = Cardinfo.Split(trimchar.ToCharArray());

            if (strField.Length >= 8)
            {

                string trimchar2 = char.ConvertFromUtf32(59);

                string[] strtrack = Cardinfo.Split(trimchar2.ToCharArray());

                // Track2 takes the piece after the first ';', with trailing '?' trimmed. A second
                // ';' would cut it short, and the input must contain ';' for index 1 to exist.
                Track2 = strtrack[1].TrimEnd(char.ConvertFromUtf32(63).ToCharArray());


                // This cuts at any '?' still inside, so only the text before the first '?'
                // remains.
                if(!(Track2.IndexOf("?")==-1))
                {
                    Track2 = Track2.Substring(0, Track2.IndexOf("?"));
                }
                

                string spField = char.ConvertFromUtf32(61);
                string[] strACcountNum = Track2.Split(spField.ToCharArray());

                ACcountNum = strACcountNum[0];
	            // The part after '=' starts with YYMM, and swapping the halves gives MMYY: "2512"
	            // becomes "1225". Track2 must contain '=' with at least four characters after it.
	            ExpDate = strACcountNum[1].Substring(2, 2) + strACcountNum[1].Substring(0, 2);
	


                spField = char.ConvertFromUtf32(47) + char.ConvertFromUtf32(32);
                // Splitting on '/' and space turns "LAST/FIRST" into LastName "LAST" and FirstName
                // "FIRST". A name with no separator leaves FirstName empty, and any third piece is
                // ignored.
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

        public bool isValidExpDate
        {
            get
            {
                DateTime current = MainLib.GetServerDateTime();
                // The card's YY is put in the current century, so ExpDate "1225" means month 12 of
                // year 25 of the server's current century.
                int Year = (current.Year / 100) * 100 + int.Parse(ExpDate.Substring(2,2)); 
                
                DateTime expirydate = new DateTime(Year, int.Parse(ExpDate.Substring(0,2)), 1);
                // Moving to the first of the following month keeps the card valid through the last
                // day of its expiry month. The strict comparison fails from the start of that
                // first day. ExpDate must be set and its month must be 1 to 12, or the DateTime
                // constructor throws.
                expirydate = expirydate.AddMonths(1);

                return DateTime.Compare(current, expirydate) < 0;
            }
        }

        /// <summary>
        /// Frames a request as the gift and debit requests are framed: STX, the header (identifier,
        /// terminal, version, then the transaction code), the FS-separated fields, ETX and a check
        /// byte that is the XOR of every byte after STX up to and including ETX. It goes out whole
        /// over the SslStream or the modem's SerialPort.
        /// </summary>
        internal static void send(object port, string header, string code, string fields)
        {
            // The trailing space reserves the last byte for the check byte. The header must begin
            // with STX, as every caller's does, because the XOR starts at index 1. ASCII encoding
            // turns any non-ASCII character into '?'.
            byte[] rd = System.Text.Encoding.ASCII.GetBytes(header + Convert.ToChar(28) + code + Convert.ToChar(28) + fields + Convert.ToChar(3) + " ");
            byte ch = rd[1];
            // The loop stops at Length-2, which is ETX, so the reserved byte is excluded from its
            // own check.
            for (int i = 2; i <= rd.Length - 2; i++) ch = (byte)(ch ^ rd[i]);
            rd[rd.Length - 1] = ch;
            // A SerialPort gets the bytes without a flush. Any other object is cast to Stream, so
            // an object of another type throws InvalidCastException.
            if (port is System.IO.Ports.SerialPort)
            {
                ((System.IO.Ports.SerialPort)port).Write(rd, 0, rd.Length);
                return;
            }
            ((System.IO.Stream)port).Write(rd, 0, rd.Length);
            ((System.IO.Stream)port).Flush();
        }

        /// <summary>
        /// Sets Wcc and Trans_code, which callers store as the transaction's TranCode ('A' for a
        /// swiped card, '@' for a keyed one; 51 auth only, 52 sale, 54 post of an auth, 30 return,
        /// 41 void), and sends the request.
        /// </summary>
        private void write(object port, char wcc, string code, string fields)
        {
            Wcc = wcc;
            Trans_code = code;
            // Every request ends with Sequence and InvoiceID. A null Sequence leaves an empty
            // field, and InvoiceID goes out as decimal digits, 0 by default.
            send(port, STX + Identifier + Terminal_ID + Vcc + Version, Wcc + Trans_code, fields + FS + Sequence + FS + InvoiceID);
        }

        /// <summary>
        /// swiped and keyed form the card part of each request: either the raw Track2 text or five
        /// FS-separated keyed values. A null keyed value leaves its field empty.
        /// </summary>
        private string swiped { get { return Track2; } }

        private string keyed { get { return ACcountNum + FS + ExpDate + FS + ZipCode + FS + Address + FS + cvv2V; } }

        public void writeCreditSaleW(object port)
        {
            // Sales also carry the tip and CaptureConChar plus CaptureType, which is "!P" unless
            // changed.
            write(port, 'A', "52", swiped + FS + Amount + FS + TipAmount + FS + CaptureConChar + CaptureType);
        }

        public void writeCreditSaleK(object port)
        {
            write(port, '@', "52", keyed + FS + Amount + FS + TipAmount + FS + CaptureConChar + CaptureType);
        }

        public void writeCreditAuthW(object port)
        {
            write(port, 'A', "51", swiped + FS + Amount);
        }

        public void writeCreditAuthK(object port)
        {
            write(port, '@', "51", keyed + FS + Amount);
        }

        /// <summary>
        /// Posts (captures) an earlier auth for Amount, which includes the tip, quoting the auth's
        /// code and reference.
        /// </summary>
        public void writeCreditAuthPostW(object port, CredAuthResp auth)
        {
            // Amount is sent whole, so the tip must already be added in. auth must be non-null.
            write(port, 'A', "54", swiped + FS + Amount + FS + auth.AuthCode + FS + auth.refNum);
        }

        public void writeCreditAuthPostK(object port, CredAuthResp auth)
        {
            write(port, '@', "54", keyed + FS + Amount + FS + auth.AuthCode + FS + auth.refNum);
        }

        public void writeCreditAuthPostkk1(object port, CredAuthResp auth)
        {
            // Sends the same message as writeCreditAuthPostK.
            writeCreditAuthPostK(port, auth);
        }

        public void writeCreditReturnS(object port)
        {
            write(port, 'A', "30", swiped + FS + Amount);
        }

        public void writeCreditReturnk(object port)
        {
            write(port, '@', "30", keyed + FS + Amount);
        }

        public void writeCreditReturnKK2(object port)
        {
            // Sends the same message as writeCreditReturnk.
            writeCreditReturnk(port);
        }

        /// <summary>
        /// Voids the transaction whose host reference is RefNum.
        /// </summary>
        public void writeCreditVoidK(object port)
        {
            // Sends the keyed card fields, which ParseInfo also fills for a swiped card.
            write(port, '@', "41", keyed + FS + Amount + FS + RefNum);
        }

        /// <summary>
        /// Batch messages carry their own code ('B' then 01 header, 02 upload, 03 close) and leave
        /// Wcc and Trans_code alone: on an upload they hold the first record's code.
        /// </summary>
        public void BatchHeaderRequest(object port, double purAmt, int purNo, string batch)
        {
            // The batch number leads, followed by the Total counts and amounts as they are set on
            // this object, then Sequence.
            send(port, STX + Identifier + Terminal_ID + Vcc + Version, "B01", batch + FS + TotalPurchaseNo + FS + TotalPurchaseAmount + FS + TotalReturnNo + FS + TotalReturnAmount + FS + TotalTranNo + FS + TotalTranAmount + FS + Sequence);
        }

        /// <summary>
        /// Uploads up to three records (a null slot is left out), separated by RS, with the
        /// more-data indicator telling the host whether another upload follows.
        /// </summary>
        public void BatchUploadRequest(object port, CredPostResp post, credit info1, CredAuthResp auth1, credit info2, CredAuthResp auth2, credit info3, CredAuthResp auth3)
        {
            // The envelope carries this object's Sequence, while each record carries its own
            // credit's Sequence, BatchNumber and InvoiceID.
            string records = MoreDataChar + MoreDataIndicator + FS + Sequence;
            credit[] infos = { info1, info2, info3 };
            CredAuthResp[] auths = { auth1, auth2, auth3 };
            for (int i = 0; i < 3; i++)
            {
                // A record is added only for a non-null info, and the auth at the same position
                // must then be non-null.
                if (infos[i] == null) continue;
                credit c = infos[i];
                // The empty string makes the expression string concatenation. RS + c.Wcc on its
                // own would add two chars as integers. Wcc plus Trans_code then gives a code such
                // as "A52".
                records += RS + "" + c.Wcc + c.Trans_code + FS + c.BatchNumber + FS + c.Sequence + FS + c.InvoiceID + FS + c.ACcountNum + FS + c.ExpDate + FS + c.Amount + FS + c.OrgAmount + FS + c.OrgTip + FS + c.TipAmount + FS + auths[i].AuthCode + FS + auths[i].refNum + FS + auths[i].AvsResltCode + FS + auths[i].CvvResltCode;
            }
            send(port, STX + Identifier + Terminal_ID + Vcc + Version, "B02", records);
        }

        public void BatchCloseRequest(object port)
        {
            send(port, STX + Identifier + Terminal_ID + Vcc + Version, "B03", Sequence);
        }
    }


    /// <summary>
    /// Sends a totals request with identifier 'I' and Wcc 'D'. The caller must set Trans_code, or
    /// nothing follows 'D' in the code field.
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

        public void TotalRequest(object port)
        {
            credit.send(port, STX + Identifier + Terminal_ID + Vcc + Version, Wcc + Trans_code, Sequence);
        }

    }

    public class IPNCreditSet
    {
        public string merchanetid;
        public string terminalid;
        public string Datawireid;
        public string PrimaryURL;
        public string SecondaryURL;
    }
}

using System;
using System.Net.Security;
using System.Text;

namespace NorraRo
{
    /// <summary>
    /// Debit card sale request to the card host; it uses the frame of the gift card requests (STX,
    /// header, FS-separated fields, ETX, check byte) with Wcc 'D'.
    /// </summary>
    public class Debit : Gift
    {
        /// <summary>
        /// Sends a sale (code 11): Track2, Amount and the account type (checking or savings).
        /// </summary>
        public void writeDebitSale(SslStream Mystream, string accountType)
        {
            Wcc = Convert.ToChar("D");
            Trans_code = "11";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + accountType + ETX + LRC;
            byte[] rd = Encoding.ASCII.GetBytes(SenString);
            // The check byte is the XOR of everything after STX up to and including ETX; it
            // replaces the LRC placeholder in the last slot.
            byte ch = rd[1];
            for (int i = 2; i <= rd.Length - 2; i++) ch = (byte)(ch ^ rd[i]);
            rd[rd.Length - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }
    }

    /// <summary>
    /// Reply to a debit sale: the first '>' field holds the 6-character auth code at offset 12, the
    /// second the amount after a 7-character label.
    /// </summary>
    public class DebitResp
    {
        public int errCode;
        public string errmsg;
        public string AuthCode = string.Empty;
        public string Amount = string.Empty;

        public void saveCredinfo(string infoStr)
        {
            string[] strArray = infoStr.Split(new char[] { Convert.ToChar(">") });
            AuthCode = strArray[0].Substring(12, 6);
            Amount = strArray[1].Substring(7);
        }
    }
}

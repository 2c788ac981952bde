/*
 * Turns a '>'-separated response string into public fields, taking a one-character indicator and a
 * six-character code from the first segment and the balance text from the second.
 */
namespace NorraRo
{
    using System;

    public class GiftActResp
    {
        public string AuthCode;
        public string CardBalance;
        private char DispWindInd = Convert.ToChar(">");
        public int errCode;
        public string errmsg;
        private byte FS = 0x1c;
        public char RespInd;
        private string VerbalResp1 = "BAL  $=";
        private string VerResp = "APPROVED ";

        public GiftActResp()
        {
            // These defaults show as '\0' and empty strings until saveCredinfo runs.
            this.RespInd = '\0';
            this.AuthCode = string.Empty;
            this.CardBalance = string.Empty;
        }

        public void saveCredinfo(string infoStr)
        {
            string[] strArray = infoStr.Split(new char[] { Convert.ToChar(">") });
            this.RespInd = Convert.ToChar(strArray[0].Substring(1, 1));
            // Reads indexes 12 through 17, so a first segment shorter than 18 characters throws
            // ArgumentOutOfRangeException.
            this.AuthCode = strArray[0].Substring(12, 6);
            // Skips seven characters, the length of VerbalResp1; a second segment "BAL  $=5.00"
            // gives "5.00".
            this.CardBalance = strArray[1].Substring(7);
        }
    }
}

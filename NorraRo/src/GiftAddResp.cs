/*
 * Splits a response on '>' and fills four public fields: an indicator and a six-character code
 * from the first segment, the balance from the second and the amount from the third.
 */
namespace NorraRo
{
    using System;

    public class GiftAddResp
    {
        public string Amount;
        public string AuthCode;
        public string CardBalance;
        private char DispWindInd = Convert.ToChar(">");
        public int errCode;
        public string errmsg;
        private byte FS = 0x1c;
        public char RespInd;
        private string verbalresp2 = "ADD   =";
        private string VerbalResp1 = "BAL  $=";
        private string VerResp = "APPROVED ";

        public GiftAddResp()
        {
            this.RespInd = '\0';
            this.AuthCode = string.Empty;
            this.CardBalance = string.Empty;
            this.Amount = string.Empty;
        }

        /// <summary>
        /// Fields are set in order, so if a later read throws, the earlier fields keep their new
        /// values.
        /// </summary>
        public void saveCredinfo(string infoStr)
        {
            string[] strArray = infoStr.Split(new char[] { Convert.ToChar(">") });
            this.RespInd = Convert.ToChar(strArray[0].Substring(1, 1));
            // The first segment must hold at least 18 characters.
            this.AuthCode = strArray[0].Substring(12, 6);
            this.CardBalance = strArray[1].Substring(7);
            // Needs a third segment, so at least two '>' separators; otherwise
            // IndexOutOfRangeException. The seven skipped characters match the length of
            // verbalresp2.
            this.Amount = strArray[2].Substring(7);
        }
    }
}

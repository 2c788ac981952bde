/*
 * Parses a '>'-separated sale response into an indicator, a six-character code, the card balance
 * and the sale amount, reading three segments by fixed offsets.
 */
namespace NorraRo
{
    using System;

    public class GiftSaleResp
    {
        public string Amount;
        public string AuthCode;
        public string CardBalance;
        private char DispWindInd = Convert.ToChar(">");
        public int errCode;
        public string errmsg;
        private byte FS = 0x1c;
        public char RespInd;
        private string VerbalRefResp = "REF NO";
        private string VerbalResp1 = "BAL  $=";
        private string VerbalResp2 = "SALE $=";
        private string VerResp = "APPROVED ";

        public GiftSaleResp()
        {
            this.RespInd = '\0';
            this.AuthCode = string.Empty;
            this.Amount = string.Empty;
            this.CardBalance = string.Empty;
        }

        public void saveCredinfo(string infoStr)
        {
            // Any further '>' beyond the third segment produces extra segments that are ignored.
            string[] strArray = infoStr.Split(new char[] { Convert.ToChar(">") });
            this.RespInd = Convert.ToChar(strArray[0].Substring(1, 1));
            this.AuthCode = strArray[0].Substring(12, 6);
            // For a second segment "BAL  $=12.50" the seven skipped characters leave CardBalance
            // "12.50".
            this.CardBalance = strArray[1].Substring(7);
            // Same seven-character skip on the third segment, the length of VerbalResp2; fewer
            // than three segments throws IndexOutOfRangeException.
            this.Amount = strArray[2].Substring(7);
        }
    }
}

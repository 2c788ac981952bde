using System;

namespace NorraRo
{
    /// <summary>
    /// Reply to a post-authorisation (capture). Fields stay null until saveCredinfo runs, so a null
    /// BatchNum means the host sent none.
    /// </summary>
    public class CredPostResp
    {
        private char DispWindInd = Convert.ToChar(">");
        public string PostAmount;
        public string RefNum;
        public string BatchNum;
        public int Errcode;

        /// <summary>
        /// Same '>' layout as the return reply: amount and reference number follow a 7-character
        /// label, the batch number is 4 characters at offset 16 of the fourth field.
        /// </summary>
        public void saveCredinfo(string infoStr)
        {
            GlobalFunctions.WriteDebugLog("CredPostResp->saveCredinfo: " + infoStr);
            string[] strtmp = infoStr.Split(DispWindInd);
            PostAmount = strtmp[1].Substring(7);
            RefNum = strtmp[2].Substring(7);
            BatchNum = strtmp[3].Substring(16, 4);
        }
    }
}

/*
 * Parses a '>'-separated return (credit) response into RespInd, CreditAmount, refNum and BatchNum,
 * and keeps the raw string for WriteRespAllInfo to log with a timestamp.
 */
using System;
using Common;
using System.IO;
namespace NorraRo
{
	/// <summary>
	/// Summary description for CredReturnResp.
	/// </summary>
	public class CredReturnResp
	{
		private char DispWindInd=Convert.ToChar(">");
		public char RespInd;
		public string CreditAmount;
		public string refNum;
		private string filler;
		public string BatchNum;

        public string ErrMsg;
        public int Errcode;
        private string respInfoStr;
		public CredReturnResp()
		{
			filler=string.Empty.PadLeft(16);
			RespInd=(char)0;
			CreditAmount=String.Empty;
			refNum=String.Empty;
			BatchNum=String.Empty;

		}
		/// <summary>
		/// Resets only the four parsed fields. The stored raw string is kept, so a later
		/// WriteRespAllInfo still writes the previous response.
		/// </summary>
		public void Clear()
		{
			RespInd=(char)0;
			CreditAmount=String.Empty;
			refNum=String.Empty;
			BatchNum=String.Empty;
		}
		public void saveCredinfo(string infoStr)
		{
			GlobalFunctions.WriteDebugLog("CredReturnResp->saveCredinfo: " + infoStr);
            respInfoStr = infoStr;
			string[] strtmp = infoStr.Split(DispWindInd);
			RespInd= Convert.ToChar(strtmp[0].Substring(1,1));
			CreditAmount=strtmp[1].Substring(7);
			refNum=strtmp[2].Substring(7);
			// The batch number is the four characters that follow the first 16 of segment 3, so
			// that segment needs at least 20 characters.
			BatchNum=strtmp[3].Substring(16,4);

        }
        public void WriteRespAllInfo(TextWriter w)
        {
            //Write Descript information into Logfile.

            w.Write(Globals.CRLF + respInfoStr);
            w.WriteLine("  {0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            w.WriteLine("-------------------------------");
            w.Flush();

        }
	}
}

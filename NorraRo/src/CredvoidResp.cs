/*
 * Parses a '>'-separated void response into RespInd, VoidAmount, refNum and BatchNum, and keeps
 * the raw string for WriteRespAllInfo to log with a timestamp.
 */
using System;
using Common;
using System.IO;


namespace NorraRo
{
	/// <summary>
	/// Summary description for CredvoidResp.
	/// </summary>
	public class CredvoidResp
	{
		private char DispWindInd=Convert.ToChar(">");
		public char RespInd;
		public string  VoidAmount;
		public string refNum;

        public string errMsg;
        public int errcode;
		public string BatchNum;
        public string RespInfostr;
		public CredvoidResp()
		{
			RespInd=(char)0;
			refNum=String.Empty;
			BatchNum=String.Empty;
			VoidAmount=String.Empty;
		}
		/// <summary>
		/// Resets the parsed fields but not RespInfostr.
		/// </summary>
		public void Clear()
		{
			RespInd=(char)0;
			refNum=string.Empty;
			BatchNum=String.Empty;
			VoidAmount=String.Empty;
		}

		public void saveCredinfo(string infoStr)
		{
			GlobalFunctions.WriteDebugLog("CredvoidResp->saveCredinfo: " + infoStr);
			RespInfostr=infoStr;
			string[] strtmp = infoStr.Split(DispWindInd);
			RespInd= Convert.ToChar(strtmp[0].Substring(1,1));
			// Substring(7) keeps everything after the first seven characters of segment 1.
			VoidAmount= strtmp[1].Substring(7);
			refNum=strtmp[2].Substring(7);
			// Unlike the return response, the batch number here is the first four characters of
			// segment 3.
			BatchNum=strtmp[3].Substring(0,4);

		
		}
        public void WriteRespAllInfo(TextWriter w)
        {
            //Write Descript information into Logfile.

            w.Write(Globals.CRLF + RespInfostr);
            w.WriteLine("  {0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            w.WriteLine("-------------------------------");
            w.Flush();
        }
	}
}

/*
 * Parses a '>'-separated authorization response by splitting it into segments and slicing each one
 * at fixed offsets into public fields. saveCredinfo fills every field for a normal reply, while
 * parseErr reads only the first segment and sets Errcode to -1. Both keep the raw input, which
 * WriteRespAllInfo later writes to a log writer followed by a timestamp. ParseAvs and ParseCvv
 * turn the one-character result codes into text.
 */
using System;
using Common;
using System.IO;

namespace NorraRo
{
	/// <summary>
	/// Summary description for CredAuthResp.
	/// </summary>
	public class CredAuthResp
	{
		private char filler=Convert.ToChar(" ");
		private char DispWindInd=Convert.ToChar(">");
		public char RespInd;
        public string AuthCode;
		public string SaleAmount;//cents
		public string  refNum;
		public char AvsResltCode;
		public string AvsRespSect1;
		public string AvsRespSect2;
		public string AvsRespSect3;
		public char CvvResltCode;
		public string BatchNum;

        public string ErrMsg;
        public int Errcode;

        string respInfoStr;
		public CredAuthResp()
		{
			RespInd=(char)0;
			AuthCode=String.Empty;
			SaleAmount= String.Empty;
			refNum=String.Empty;
			AvsResltCode=(char)0;
			AvsRespSect1=String.Empty;
			AvsRespSect2=String.Empty;
			AvsRespSect3=String.Empty;
			CvvResltCode=(char)0;
            BatchNum = String.Empty;
            ErrMsg = String.Empty;
            Errcode = 0;
		}
        /// <summary>
        /// Takes RespInd from the second character of the first segment and ErrMsg from index 2
        /// onward; input with no '&gt;' is treated as a single segment.
        /// </summary>
        public void parseErr(string infostr)
        {
            respInfoStr = infostr;

            string[] strtmp = infostr.Split(DispWindInd);
            RespInd = Convert.ToChar(strtmp[0].Substring(1, 1));
            ErrMsg = strtmp[0].Substring(2);
            Errcode = -1;
        }
		/// <summary>
		/// Only 'X' maps to a description; any other code, including the unset (char)0, returns
		/// "err".
		/// </summary>
		public string ParseAvs()
		{
			switch(AvsResltCode.ToString())
			{ 
				case "X":
                    return ("Exact, All digits match,nine-digit zip code");
			}
            return ("err");
		 }
		public string ParseCvv()
		{
			switch(CvvResltCode.ToString())
			{ 
				case "M":
                     return ("CVV2/CVC2 match");
			}

            return ("err");
		}
		public void saveCredinfo(string infoStr)
		{
			GlobalFunctions.WriteDebugLog("CredAuthResp->saveCredinfo: " + infoStr);
            respInfoStr = infoStr;

			// Fields are assigned in order, so a missing or too-short segment throws partway
			// through and leaves the earlier fields updated. Segment 4 needs at least 63
			// characters: the three 16-character AVS slices start at 0, 16 and 32, and the CVV
			// code is at index 62.
			string[] strtmp = infoStr.Split(DispWindInd);
			RespInd= Convert.ToChar(strtmp[0].Substring(1,1));
			AuthCode=strtmp[0].Substring(11,6);
			SaleAmount= strtmp[1].Substring(7);
			refNum=strtmp[2].Substring(7);
			AvsResltCode=Convert.ToChar(strtmp[3].Substring(14,1));
			AvsRespSect1=strtmp[4].Substring(0,16);
			AvsRespSect2=strtmp[4].Substring(16,16);
			AvsRespSect3=strtmp[4].Substring(32,16);
			CvvResltCode=Convert.ToChar(strtmp[4].Substring(62,1));
			BatchNum=strtmp[5].Substring(0,4);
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

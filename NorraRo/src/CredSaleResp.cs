/*
 * Holds a sale response parsed from a '>'-separated string, using the same segment layout and
 * offsets as the authorization response. saveCredinfo fills the fields and keeps the raw string,
 * while clone and Clear copy or reset the parsed fields. WriteRespInfo logs the parsed fields and
 * WriteRespAllInfo logs the raw string, each followed by a timestamp and a dashed separator.
 */
using System;
using Common;
using System.IO;

namespace NorraRo
{
	/// <summary>
	/// Summary description for CredSaleResp.
	/// </summary>
	public class CredSaleResp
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
        public string respInfoStr;
		public CredSaleResp()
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
			BatchNum=String.Empty;
		}
        /// <summary>
        /// Copies every parsed field but not respInfoStr. The copy's raw string is null, so its
        /// WriteRespAllInfo writes only the line break before the timestamp.
        /// </summary>
        public CredSaleResp clone()
        {
            CredSaleResp tmp = new CredSaleResp();
            tmp.RespInd = RespInd;
            tmp.AuthCode = AuthCode;
            tmp.SaleAmount = SaleAmount;
            tmp.refNum = refNum;
            tmp.AvsResltCode = AvsResltCode;
            tmp.AvsRespSect1 = AvsRespSect1;
            tmp.AvsRespSect2 = AvsRespSect2;
            tmp.AvsRespSect3 = AvsRespSect3;
            tmp.CvvResltCode = CvvResltCode;
            tmp.BatchNum = BatchNum;
            return tmp;
        }
		/// <summary>
		/// Leaves respInfoStr untouched, so the raw text of the last parsed response survives a
		/// reset.
		/// </summary>
		public void Clear()
		{
			RespInd=(char)0;
            AuthCode = String.Empty;
			SaleAmount= String.Empty;
			refNum=String.Empty;
			AvsResltCode=(char)0;
			AvsRespSect1=String.Empty;
			AvsRespSect2=String.Empty;
			AvsRespSect3=String.Empty;
			CvvResltCode=(char)0;
			BatchNum=String.Empty;
		}
		public void saveCredinfo(string infoStr)
		{
			GlobalFunctions.WriteDebugLog("CredSaleResp->saveCredinfo: " + infoStr);
			respInfoStr=infoStr;

            string[] strtmp = infoStr.Split(DispWindInd);
			RespInd= Convert.ToChar( strtmp[0].Substring(1,1));
			AuthCode= strtmp[0].Substring(11,6);
			// Substring(7) drops the first seven characters and keeps the rest, so a segment such
			// as "AMOUNT=1250" yields "1250". The amount stays a string.
			SaleAmount= strtmp[1].Substring(7);
			refNum=strtmp[2].Substring(7);
			AvsResltCode=Convert.ToChar(strtmp[3].Substring(14,1));
			AvsRespSect1=strtmp[4].Substring(0,16);
			AvsRespSect2=strtmp[4].Substring(16,16);
			AvsRespSect3=strtmp[4].Substring(32,16);
			CvvResltCode=Convert.ToChar(strtmp[4].Substring(62,1));
			BatchNum=strtmp[5].Substring(0,4);

		
		}

		public void WriteRespInfo(TextWriter w)
		{
			//Write Descript information into Logfile.

			w.Write(Globals.CRLF);
			// Before any parse the char fields hold (char)0, which is written out as a NUL
			// character rather than left out.
			w.WriteLine(" Credit Sale Information: Respind Is {0}; Authcode is {1}; SaleAmount is {2}; RefNum is {3}; AvsResltCode Is {4};  AvsRespSect1 is : {5};  AvsRespSect2 is : {6};  AvsRespSect3 is {7}; CvvResltCode is {8};BatchNum is {9}",RespInd,AuthCode,SaleAmount,refNum,AvsResltCode,AvsRespSect1,AvsRespSect2,AvsRespSect3,CvvResltCode,BatchNum);
			w.WriteLine("  {0} {1}", DateTime.Now.ToLongTimeString(),
				DateTime.Now.ToLongDateString());
			w.WriteLine("-------------------------------");
			w.Flush();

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

/*
 * Parses a '>'-separated totals response into a merchant ID and count/amount pairs for debit,
 * several card types and their returns. It then logs either the raw string or a labelled list of
 * the fields. Each field after the merchant ID is a whole segment taken as is, with no trimming or
 * number conversion. The class has no constructor, so every string field is null until
 * saveCredinfo runs.
 */
using System;
using Common;
using System.IO;

namespace NorraRo
{
	/// <summary>
	/// Summary description for CredTotalResp.
	/// </summary>
	public class CredTotalResp
	{
		private char DispWindInd=Convert.ToChar(">");
		public char RespInd;
		public string MerchantID;
		public string debitCount;
		public string DebitTotalAm;
		public string VisaCount;
		public string VisaTotalAm;
		public string DisCount;
		public string DisTotalAm;
		public string AmexCount;
		public string AmexTotalAm;
		public string OtherCount;
		public string OtherTotalAm;
		public string VisaReCount;
		public string VisaReTotalAm;
		public string DisReCount;
		public string DisReTotalAm;
		public string AmexReCount;
		public string AmexreTotalAm;
		public string OtherReCount;
		public string OtherReTotalAm;
		
        public int ErrCode;
        public string ErrMsg;

        public string respInfoStr;
		public void saveCredinfo(string infoStr)
		{
			
			GlobalFunctions.WriteDebugLog("CredTotalResp->saveCredinfo: " + infoStr);
            respInfoStr = infoStr;

			// Segments are read by fixed position from 0 to 18, so the reply needs at least 19
			// segments. With fewer, the code throws partway and leaves the earlier fields set.
			string[] strtmp = infoStr.Split(DispWindInd);
			// Drops the first three characters of segment 0; for example, "ABC123" gives "123".
			MerchantID=strtmp[0].Substring(3);
			debitCount=strtmp[1];
			DebitTotalAm=strtmp[2];
			VisaCount=strtmp[3];
			VisaTotalAm= strtmp[4];
			// Also echoes the visa total to the console, whatever log writer is used.
			Console.WriteLine("visa Amount{0}:",VisaTotalAm);
			DisCount=strtmp[5];
			DisTotalAm=strtmp[6];
			AmexCount=strtmp[7];
			AmexTotalAm=strtmp[8];
			OtherCount=strtmp[9];
			OtherTotalAm=strtmp[10];
			VisaReCount=strtmp[11];
			VisaReTotalAm=strtmp[12];
			DisReCount=strtmp[13];
			DisReTotalAm=strtmp[14];
			AmexReCount=strtmp[15];
			AmexreTotalAm=strtmp[16];
			OtherReCount=strtmp[17];
			OtherReTotalAm=strtmp[18];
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
		/// <summary>
		/// Writes nothing when the writer is null. Any exception while writing is caught and
		/// ignored, so output can stop partway with no error reported.
		/// </summary>
		public void WriteRespInfo(TextWriter w)
		{
			if(w != null)
			{	try
				{
					w.WriteLine(" Total infomation");
					w.WriteLine("merchanid: {0}",MerchantID);
					w.WriteLine("debit: {0}",debitCount );
					w.WriteLine("debitamount: {0}",DebitTotalAm);
					w.WriteLine("visa: {0}",this.VisaCount );
					w.WriteLine("visa Amount:{0}",VisaTotalAm);
					w.WriteLine("discoumt : {0}",DisCount );
					w.WriteLine("dis Amount: {0}",DisTotalAm);
					w.WriteLine("amex: {0}",AmexCount );
					w.WriteLine("amex A: {0}",AmexTotalAm);
					w.WriteLine("other: {0}",OtherCount );
					w.WriteLine("other A: {0}",OtherTotalAm);
					
					w.WriteLine("visare: {0}",VisaReCount );
					w.WriteLine("visare A: {0}",VisaReTotalAm);
					w.WriteLine("dis re : {0}",DisReCount );
					w.WriteLine("dis re A: {0}",DisReTotalAm);
					w.WriteLine("amex re: {0}",AmexReCount );
					w.WriteLine("amex re A: {0}",AmexreTotalAm);
					w.WriteLine("otherre: {0}",OtherReCount );
					w.WriteLine("other re A: {0}",OtherReTotalAm);
					w.Flush();
				}
				catch(Exception)
				{

				}
			}
		}
	}
}

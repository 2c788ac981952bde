using System;
using System.Text;
using VXNCOMLib;

namespace WelroRel
{
    /// <summary>
    /// Sends one message built by ElectronicDataCapture through the VXN adaptor. responsemess is the hex text of
    /// the answer (ResponseMess parses it), StatusCode the adaptor's status (0 = sent and answered).
    /// </summary>
    public class IPNClass
    {
        public string MID;
        public string TID;
        public string DID;
        public string SERVICE_ID;
        public string APPLICATION_ID;
        public string PrimarySDCURL;
        public string SecondarySDCURL;
        public VxnAdaptor comVxnAdaptor;
        public object SessionContext;
        public bool SessionStatus;
        public int StatusCode;
        public string responsemess = string.Empty;
        public string outmessage = string.Empty;

        public void InitVXN()
        {
            if (comVxnAdaptor == null)
            {
                comVxnAdaptor = new VxnAdaptor();
            }
            StatusCode = comVxnAdaptor.Initialize(DID, MID, TID, SERVICE_ID, APPLICATION_ID, PrimarySDCURL, SecondarySDCURL);
        }

        public void CreditTransaction(string strMessage)
        {
            Send(null, strMessage);
        }

        public void StartTransaction(string strMessage)
        {
            SessionContext = comVxnAdaptor.BeginSession();
            Send(SessionContext, strMessage);
            SessionStatus = StatusCode == VxnAdaptor.VXN_OK && SessionContext != null;
        }

        public void ContTransaction(string strMessage)
        {
            Send(SessionContext, strMessage);
        }

        public void EndTransaction(string strMessage)
        {
            Send(SessionContext, strMessage);
            comVxnAdaptor.EndSession(SessionContext);
            SessionStatus = false;
        }

        private void Send(object session, string strMessage)
        {
            string answer;
            outmessage = strMessage;
            StatusCode = comVxnAdaptor.Transact(session, strMessage, out answer);
            responsemess = IPNSetting.strHex(answer ?? "");
        }
    }

    /// <summary>
    /// The processor's ids for this application, and the hex conversions of its messages.
    /// </summary>
    public class IPNSetting
    {
        public static string SERVICE_ID = string.Empty;
        public static string APPLICATION_ID = string.Empty;

        /// <summary>
        /// "41503132" becomes "AP12": each pair of hex digits is one character.
        /// </summary>
        public static string toASC(string strHexText)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i + 1 < strHexText.Length; i += 2)
            {
                sb.Append((char)Convert.ToByte(strHexText.Substring(i, 2), 16));
            }
            return sb.ToString();
        }

        /// <summary>
        /// The reverse of toASC: "AP12" becomes "41503132".
        /// </summary>
        public static string strHex(string strText)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in strText)
            {
                sb.Append(((int)c).ToString("X2"));
            }
            return sb.ToString();
        }
    }
}

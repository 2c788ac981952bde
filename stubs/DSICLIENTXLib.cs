// Stand-in for the Datacap DSIClientX ActiveX control (interop library DSICLIENTXLib) and the payment server
// behind it, which can't be had here. It answers each XML request from its own content: a well-formed credit
// Sale/PreAuth/Return (account number that passes the Luhn check, positive amount) is approved, anything else is
// declined; administrative requests (BatchSummary, BatchClose) succeed. The answer has the RStream tags the
// program reads (CmdStatus, TextResponse, AuthCode, InvoiceNo, RefNo, Purchase, Authorize).
using System;
using System.Xml;

namespace DSICLIENTXLib
{
    public interface _DDSICLientX
    {
        /// <summary>
        /// The real control sends the request to the payment server; here the answer is decided
        /// from the request text alone, by the rules described above.
        /// </summary>
        string ProcessTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData);
        string ServerIPConfig(string hostList, short processControl);
        string PingStoredServerList(string ipPort, short processControl);
        void CancelRequest();
        string GetIPAddressFromHostName(string hostName, short processControl);
        string PingServer(string ipAddress, string ipPort, short processControl);
        short SetConnectTimeout(short timeout);
        short SetResponseTimeout(short timeout);
        string ProcessCanadianTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData);
    }

    public interface _DDSICLientXEvents
    {
        void EventResponse(string rStream);
    }

    public class DSICLientXClass : _DDSICLientX
    {
        private short connectTimeout = 30, responseTimeout = 60;

        public string ProcessTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData)
        {
            XmlDocument req = new XmlDocument();
            try { req.LoadXml(xMLCommand); }
            catch (XmlException) { return Answer("Error", "Invalid XML", null); }
            string tranCode = Tag(req, "TranCode");
            if (req.GetElementsByTagName("Admin").Count > 0)
                return Answer(tranCode == "BatchSummary" || tranCode == "BatchClose" ? "Success" : "Error", tranCode, req);
            string acct = Tag(req, "AcctNo");
            decimal amount;
            bool ok = Luhn(acct) && decimal.TryParse(Tag(req, "Purchase"), System.Globalization.NumberStyles.Number,
                System.Globalization.CultureInfo.InvariantCulture, out amount) && amount > 0;
            return Answer(ok ? "Approved" : "Declined", ok ? "AP" : "DECLINE", req);
        }

        public string ProcessCanadianTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData)
        {
            return ProcessTransaction(xMLCommand, processControl, clientServerPassword, userTraceData);
        }

        /// <summary>
        /// ServerIPConfig and the ping and lookup calls below reach no network and report Success
        /// for any input, where the real control contacts the hosts it is given.
        /// </summary>
        public string ServerIPConfig(string hostList, short processControl) { return Answer("Success", hostList, null); }
        public string PingStoredServerList(string ipPort, short processControl) { return Answer("Success", ipPort, null); }
        /// <summary>
        /// The real control cancels a request that is still waiting on the server; every call here
        /// answers at once, so there is nothing to cancel and the body is empty.
        /// </summary>
        public void CancelRequest() { }
        public string GetIPAddressFromHostName(string hostName, short processControl) { return Answer("Success", hostName, null); }
        public string PingServer(string ipAddress, string ipPort, short processControl) { return Answer("Success", ipAddress + ":" + ipPort, null); }
        /// <summary>
        /// The timeouts are kept only so the old value can be handed back; no call here connects or
        /// waits, where the real control applies them to its server connection.
        /// </summary>
        public short SetConnectTimeout(short timeout) { short old = connectTimeout; connectTimeout = timeout; return old; }
        public short SetResponseTimeout(short timeout) { short old = responseTimeout; responseTimeout = timeout; return old; }

        private static string Tag(XmlDocument doc, string name)
        {
            XmlNodeList l = doc.GetElementsByTagName(name);
            return l.Count > 0 ? l[0].InnerText.Trim() : "";
        }

        private static bool Luhn(string pan)
        {
            if (pan.Length < 13 || pan.Length > 19) return false;
            int sum = 0;
            for (int i = 0; i < pan.Length; i++)
            {
                char c = pan[pan.Length - 1 - i];
                if (c < '0' || c > '9') return false;
                int d = (c - '0') * (i % 2 == 1 ? 2 : 1);
                sum += d > 9 ? d - 9 : d;
            }
            return sum % 10 == 0;
        }

        private static string Answer(string status, string text, XmlDocument req)
        {
            string tran = "";
            if (req != null)
            {
                string key = Tag(req, "AcctNo") + Tag(req, "Purchase") + Tag(req, "InvoiceNo");
                tran = "<TranResponse><AcctNo>" + Tag(req, "AcctNo") + "</AcctNo><CardType>" + Tag(req, "CardType") + "</CardType><TranCode>"
                    + Tag(req, "TranCode") + "</TranCode><AuthCode>" + (status == "Approved" ? AuthCode(key) : "")
                    + "</AuthCode><InvoiceNo>" + Tag(req, "InvoiceNo") + "</InvoiceNo><RefNo>" + Tag(req, "RefNo") + "</RefNo><Amount><Purchase>"
                    + Tag(req, "Purchase") + "</Purchase><Authorize>" + (status == "Approved" ? Tag(req, "Purchase") : "0.00") + "</Authorize><Gratuity>"
                    + Tag(req, "Gratuity") + "</Gratuity></Amount></TranResponse>";
            }
            return "<?xml version=\"1.0\"?><RStream><CmdResponse><CmdStatus>" + status + "</CmdStatus><TextResponse>" + System.Security.SecurityElement.Escape(text ?? "")
                + "</TextResponse></CmdResponse>" + tran + "</RStream>";
        }

        private static string AuthCode(string key)
        {
            int h = 17;
            foreach (char c in key) h = (h * 31 + c) % 1000000;
            return h.ToString("000000");
        }
    }
}

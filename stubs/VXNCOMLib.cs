// Stand-in for the Datawire VXN COM adaptor (VXNCOMLib) and the card processor behind it, which can't be had here.
// It answers each request from its own content. A request is fields split by FS (28): "<class><MID><TID>", bitmap,
// transaction code, amount, then the track 2 data or the keyed PAN and expiry. An authorization ("E.") or refund
// or reversal ("R.") with merchant and terminal ids, a positive amount and a card number that passes the Luhn check
// is approved ("AP" + six-digit code); any other is declined ("DE"). Batch requests ("B.") are answered "OK".
// The answer is fields split by FS: a header, the status field, the date (MMDDYY).
using System;
using System.Text.RegularExpressions;

namespace VXNCOMLib
{
    public class VxnAdaptor
    {
        public const int VXN_OK = 0, VXN_NOT_INITIALIZED = 1, VXN_NO_SESSION = 2;
        private string did = "";
        private int nextSession;

        public int Initialize(string deviceId, string merchantId, string terminalId, string serviceId, string applicationId, string primaryUrl, string secondaryUrl)
        {
            did = deviceId ?? "";
            return VXN_OK;
        }

        public object BeginSession()
        {
            return ++nextSession;
        }

        public int EndSession(object session)
        {
            return session is int ? VXN_OK : VXN_NO_SESSION;
        }

        public int Transact(object session, string request, out string response)
        {
            string FS = Convert.ToChar(28).ToString();
            string[] f = (request ?? "").Split(Convert.ToChar(28));
            string date = DateTime.Now.ToString("MMddyy");
            if (f[0].StartsWith("B."))
            {
                response = "V" + did + FS + "OK BATCH " + f[0] + FS + date;
                return session == null ? VXN_NO_SESSION : VXN_OK;
            }
            bool ok = (f[0].StartsWith("E.") || f[0].StartsWith("R.")) && f[0].Length > 2 && f.Length > 4
                && Regex.IsMatch(f[3], "^[0-9]+$") && long.Parse(f[3]) > 0;
            string pan = "";
            if (ok)
            {
                Match m = Regex.Match(f[4], "[0-9]{13,19}");
                pan = m.Success ? m.Value : "";
                ok = Luhn(pan);
            }
            int h = 17;
            foreach (char c in pan + f[f.Length > 3 ? 3 : 0]) h = (h * 31 + c) % 1000000;
            response = "V" + did + FS + (ok ? "AP" + h.ToString("000000") + "APPROVED" : "DE000000DECLINED") + FS + date + FS + " ";
            return VXN_OK;
        }

        private static bool Luhn(string pan)
        {
            if (pan.Length < 13) return false;
            int sum = 0;
            for (int i = 0; i < pan.Length; i++)
            {
                int d = (pan[pan.Length - 1 - i] - '0') * (i % 2 == 1 ? 2 : 1);
                sum += d > 9 ? d - 9 : d;
            }
            return sum % 10 == 0;
        }
    }
}

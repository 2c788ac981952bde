// Stands in for PAX POSLink, the SDK that drives the NFC/EMV card terminal (creditNFC.cs). No
// terminal can be had here, so PosLink.ProcessTrans answers as the terminal does, from the
// request it gets: a well-formed sale (tender and transaction type set, an invoice number and an
// amount in whole cents above zero, or the reference of the sale it voids) is approved with a new
// reference and auth code; a malformed one is declined. INIT reports the terminal's serial, and a
// batch close reports and clears the approved sales since the last close.
using System;
using System.Globalization;

namespace POSLink
{
    public enum ProcessTransResultCode { OK, TimeOut, ERROR }

    public class ProcessTransResult
    {
        public ProcessTransResultCode Code = ProcessTransResultCode.ERROR;
        public string Msg = "";
    }

    public class CommSetting
    {
        public string CommType = "", DestIP = "", DestPort = "", SerialPort = "", TimeOut = "";
    }

    public class PaymentRequest
    {
        public int TenderType, TransType;
        public string Amount = "", TipAmt = "", TaxAmt = "", OrigRefNum = "", InvNum = "", ClerkID = "", ECRRefNum = "",
            PONum = "", Street = "", Zip = "", ExtData = "", AuthCode = "";
    }

    public class PaymentResponse
    {
        public string ResultCode = "", ResultTxt = "", RefNum = "", AvsResponse = "", CvResponse = "", Timestamp = "",
            HostCode = "", RequestedAmount = "", ApprovedAmount = "", RemainingBalance = "", ExtraBalance = "",
            HostResponse = "", BogusAccountNum = "", CardType = "", Message = "", ExtData = "", AuthCode = "";
    }

    public class ManageRequest
    {
        /// <summary>
        /// Only INIT and GETSIGNATURE are known here; any other name gives -1, while the POSLink
        /// SDK maps many more management commands.
        /// </summary>
        private static readonly string[] names = { "", "INIT", "GETSIGNATURE" };
        public int TransType, EDCType, Upload;
        public string SigSavePath = "";

        public int ParseTransType(string name)
        {
            return Array.IndexOf(names, name);
        }
    }

    public class ManageResponse
    {
        public string ResultCode = "", ResultTxt = "", SN = "", SigFileName = "";
    }

    public class BatchRequest
    {
        public int EDCType, TransType;
        public string Timestamp = "";
    }

    public class BatchResponse
    {
        public string ResultCode = "", ResultTxt = "", CreditCount = "", CreditAmount = "", DebitCount = "", DebitAmount = "",
            Timestamp = "", TID = "", MID = "", HostTraceNum = "", BatchNum = "", AuthCode = "", HostCode = "",
            HostResponse = "", Message = "", ExtData = "";
    }

    public class PosLink
    {
        // One terminal: its reference numbers and open batch outlive a PosLink object.
        private static int lastRef, batchNum, creditCount, debitCount;
        private static long creditCents, debitCents;
        private int status;

        public CommSetting CommSetting;
        public PaymentRequest PaymentRequest;
        public ManageRequest ManageRequest;
        public BatchRequest BatchRequest;
        public PaymentResponse PaymentResponse;
        public ManageResponse ManageResponse;
        public BatchResponse BatchResponse;

        /// <summary>0 ready, 5 last transaction approved, -1 declined or failed.</summary>
        public int GetReportedStatus()
        {
            return status;
        }

        /// <summary>
        /// TimeOut is never returned here, since no terminal is waited on; the SDK returns it when
        /// the terminal does not answer in time.
        /// </summary>
        public ProcessTransResult ProcessTrans()
        {
            ProcessTransResult result = new ProcessTransResult();
            status = -1;
            if (CommSetting == null || (CommSetting.DestIP.Length == 0 && CommSetting.SerialPort.Length == 0))
            {
                result.Msg = "No terminal address in CommSetting";
                return result;
            }
            if (PaymentRequest != null) { PaymentResponse = Pay(PaymentRequest); PaymentRequest = null; }
            else if (ManageRequest != null) { ManageResponse = Manage(ManageRequest); ManageRequest = null; }
            else if (BatchRequest != null) { BatchResponse = Batch(BatchRequest); BatchRequest = null; }
            else { result.Msg = "No request"; return result; }
            result.Code = ProcessTransResultCode.OK;
            result.Msg = "OK";
            return result;
        }

        private string Serial()
        {
            uint h = (uint)(CommSetting.DestIP + ":" + CommSetting.DestPort + CommSetting.SerialPort).GetHashCode();
            return (h % 100000000).ToString("D8");
        }

        private PaymentResponse Pay(PaymentRequest req)
        {
            PaymentResponse r = new PaymentResponse();
            long cents;
            bool amountOk = long.TryParse(req.Amount, NumberStyles.None, CultureInfo.InvariantCulture, out cents) && cents > 0;
            bool byRef = req.Amount.Length == 0 && req.OrigRefNum.Trim().Length > 0;
            r.RequestedAmount = req.Amount;
            r.Timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            r.ExtData = "<ECRRefNum>" + req.ECRRefNum + "</ECRRefNum>";
            if (req.TenderType <= 0 || req.TransType <= 0 || req.InvNum.Trim().Length == 0 || !(amountOk || byRef))
            {
                r.ResultCode = "000100";
                r.ResultTxt = "DECLINE";
                r.Message = "DECLINED: MALFORMED REQUEST";
                r.ApprovedAmount = "0";
                return r;
            }
            int refNum = ++lastRef;
            r.ResultCode = "000000";
            r.ResultTxt = "OK";
            r.Message = "APPROVED";
            r.RefNum = refNum.ToString();
            r.HostCode = Serial().Substring(0, 4) + refNum.ToString("D6");
            r.HostResponse = "00";
            r.ApprovedAmount = req.Amount;
            r.CardType = "OTHER";  // no card is read here, so its brand is not known
            r.AuthCode = ((uint)(req.InvNum + "|" + req.Amount + "|" + refNum).GetHashCode() % 900000 + 100000).ToString();
            if (amountOk && req.TenderType == 2) { debitCount++; debitCents += cents; }
            else if (amountOk) { creditCount++; creditCents += cents; }
            status = 5;
            return r;
        }

        private ManageResponse Manage(ManageRequest req)
        {
            ManageResponse r = new ManageResponse();
            r.ResultCode = "000000";
            r.ResultTxt = "OK";
            if (req.TransType == 1) r.SN = Serial();
            else if (req.TransType != 2) { r.ResultCode = "100010"; r.ResultTxt = "NOT SUPPORTED"; return r; }
            status = 0;  // GETSIGNATURE: this terminal takes no signatures, so SigFileName stays empty
            return r;
        }

        private BatchResponse Batch(BatchRequest req)
        {
            BatchResponse r = new BatchResponse();
            r.Timestamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            r.TID = Serial();
            r.MID = "M" + r.TID;
            if (req.TransType <= 0 || req.Timestamp.Trim().Length == 0) { r.ResultCode = "100001"; r.ResultTxt = "BAD REQUEST"; return r; }
            if (creditCount + debitCount == 0) { r.ResultCode = "100023"; r.ResultTxt = "NOT FOUND"; return r; }
            r.ResultCode = "000000";
            r.ResultTxt = "OK";
            r.Message = "BATCH CLOSED";
            r.CreditCount = creditCount.ToString();
            r.CreditAmount = creditCents.ToString();
            r.DebitCount = debitCount.ToString();
            r.DebitAmount = debitCents.ToString();
            r.BatchNum = (++batchNum).ToString();
            r.HostTraceNum = lastRef.ToString();
            r.HostResponse = "00";
            creditCount = debitCount = 0;
            creditCents = debitCents = 0;
            status = 5;
            return r;
        }
    }
}

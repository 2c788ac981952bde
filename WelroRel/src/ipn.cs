/*
 * Sends card authorizations, reversals, refunds and batch settlements through a VXN adaptor, and
 * turns each reply into plain status fields. A caller fills PaymentGateway's public fields and
 * calls one operation. That operation builds an ElectronicDataCapture request, sets its
 * OperateMode, reads the request text from EDCString and sends it through a new IPNClass set up
 * from the same connection fields. ResponseMess then splits the reply into fields, and the
 * operation copies what it finds into Result, StatusMessage, AuthCode, ApprovalCode and
 * ipnMessage. Batch work runs in order: BatchHeadSession opens a session and stores SessionStatus
 * and SessionContext, Settlement calls run inside it, and BatchCloseSession ends it.
 */
using System;
using VXNCOMLib;


namespace WelroRel
{
    #region class PaymentGateway
    /// <summary>
    /// Holds both the request inputs and the latest results as public fields, so one instance
    /// carries state from call to call. Each operation overwrites Result, StatusMessage, AuthCode,
    /// ApprovalCode and ipnMessage. The single-transaction operations also overwrite
    /// TransactionIDVCode and VarLenFIDValue, which Settlement, Reversals and Refunds send back in
    /// their own requests.
    /// </summary>
    public class PaymentGateway
    {

        public bool IsCaptured;
        /// <summary>
        /// Copied only into the Settlement request, as its isVoid flag.
        /// </summary>
        public bool IsVoid;
        public string Method;
        public string MethodAcc;
        public string BatchNumber;
        /// <summary>
        /// Sent as-is as the batch transaction count by BatchCloseSession. BatchAmount goes with
        /// it, formatted with two decimals.
        /// </summary>
        public string BatchCount;
        public double BatchAmount;
        /// <summary>
        /// Every operation sets this false before anything is sent, or on an early exit. If the
        /// send throws, it therefore stays false.
        /// </summary>
        public bool Result;
        /// <summary>
        /// InvoiceID becomes the ticket number for AuthOnly, PreAuth and Settlement. Reversals and
        /// Refunds use InvoiceID2 instead.
        /// </summary>
        public int InvoiceID;
        public int InvoiceID2;
        public string ACcountNum;
        public string ExpDate;
        public string CardType;
        public double AmountPurchase;
        public double AmountAuthorize;
        public double AmountGratuity;
        public double AmountPurchase2;
        public double AmountAuthorize2;
        public double AmountGratuity2;
        /// <summary>
        /// Rewritten in place to a 9-character value whenever AVS data is built, so the caller's
        /// original zip text is not kept.
        /// </summary>
        public string AvsZip;
        public string TranCode;
        public string AcqRefData;
        public string RecordNo;
        public string AvsResult;
        public string CVVResult;
        public string RefNo;
        public string RefNo2;
        public string Track2;
        public string LastName;
        public string FirstName;
        public bool IsIPC = true;
        public string BatchHeadRespMess = "";
        public string responseDetail = string.Empty;
        /// <summary>
        /// Padded in place with a leading space while it is shorter than four characters, so the
        /// stored value changes after a keyed call.
        /// </summary>
        public string CvvData="";
        public string AvsAddress="";
        public string AuthCode=string.Empty;
        /// <summary>
        /// Settlement and Reversals replace "" or "0" with "100" and cut longer values to three
        /// characters, storing the result back here.
        /// </summary>
        public string OperatorID = "001";
        /// <summary>
        /// Defaults to true, so a keyed call may also carry Track2. AuthOnly, PreAuth and Refunds
        /// copy the track data only when this is set, and the keyed card fields only when IsKeyin
        /// is set.
        /// </summary>
        public bool IsSwiped = true;
        /// <summary>
        /// A blank value, such as this one-space default, is sent as "1". Only "1" sends CvvData;
        /// any other value sends four spaces in its place.
        /// </summary>
        public string Cvv2Presence = " ";

        public int OrderID;
        public int paymentType;
        public double Amount;
        public bool IsKeyin;
        /// <summary>
        /// Sent with keyed authorizations and with reversals. An approval replaces it with the
        /// reply's six-character code, and a failure clears it.
        /// </summary>
        public string ApprovalCode = string.Empty;
        public string StatusCode = string.Empty;
        public string StatusMessage = string.Empty;
        /// <summary>
        /// Both values are read from each authorization-style reply. Settlement, Reversals and
        /// Refunds send them back, so they must still hold the earlier transaction's values when
        /// those calls are made.
        /// </summary>
        public string TransactionIDVCode = string.Empty;
        /// <summary>
        /// Cleared before each send, then rebuilt afterward as a multi-line diagnostic text with
        /// the sent message, the raw reply and the parsed parts.
        /// </summary>
        public string ipnMessage = string.Empty;
        public string MID = string.Empty;
        public string TerminalId = string.Empty;
        /// <summary>
        /// Raw reply text from the last call, as returned by Trans.responsemess.
        /// </summary>
        public string responsemess = string.Empty;
        public string TransClientRef = string.Empty;
        public string VarLenFIDValue = string.Empty;
        /// <summary>
        /// AuthOnly, PreAuth and Refunds pass this only on the keyed path, while Reversals always
        /// passes it.
        /// </summary>
        public bool isForce_Post;
        /// <summary>
        /// Both are replaced by new instances in every operation, so nothing from a previous call's
        /// request or connection object is reused.
        /// </summary>
        private ElectronicDataCapture TranMess;
        private IPNClass Trans;

        //Input section for Session
        public string DeviceId;
        public string PrimarySDCURL;
        public string SecondarySDCURL;
        public string SERVICE_ID;
        public string ClientRef;

        //Input section for VXN
        public VxnAdaptor comVxnAdaptor;
        public string APPLICATION_ID;

        //Session
        public object SessionContext;
        public bool SessionStatus;
        /// <summary>
        /// Reset to AmountAuthorize before each AuthOnly or PreAuth send. Only a partial approval
        /// with an amount in the reply replaces it.
        /// </summary>
        public double ApprovedAmount;

        /// <summary>
        /// Sets the card and AVS strings to empty so the Length checks in the operations work on a
        /// fresh instance. The service and application IDs come from IPNSetting.
        /// </summary>
        public PaymentGateway()
        {
            Track2 = string.Empty;
            AvsZip = string.Empty;
            AvsAddress = string.Empty;
            ACcountNum = string.Empty;
            ExpDate = string.Empty;
            Method = string.Empty;
            SERVICE_ID = IPNSetting.SERVICE_ID;
            APPLICATION_ID = IPNSetting.APPLICATION_ID;
        }        

        /// <summary>
        /// Runs a single authorization: it builds the request from the swipe and/or keyed fields,
        /// sends it with CreditTransaction and reads the reply with AuthResponse. Unlike PreAuth,
        /// it has no AVS requirement for keyed VISA cards.
        /// </summary>
        public void AuthOnly()
        {
            Result = false;
            TranMess = new ElectronicDataCapture();
            if (IsSwiped)            
            {
                TranMess.IsSwiped = IsSwiped;
                TranMess.Track2 = Track2;
            }
            if (IsKeyin)
            {    
                TranMess.IsKeyin = IsKeyin;
                TranMess.PAN = ACcountNum;
                TranMess.ExpDate = ExpDate;
                // Blank presence defaults to "1", which is the only value that sends the real CVV
                // digits below.
                TranMess.Cvv2Presence = Cvv2Presence.Trim().Length == 0 ? "1" : Cvv2Presence;
                // Pads short values with a single space, for example "123" becomes " 123". Values
                // of four or more characters are left as they are.
                if (CvvData.Length < 4)
                {
                    CvvData = " " + CvvData;
                }

                TranMess.CVVData = TranMess.Cvv2Presence == "1" ? CvvData : "    ";
                TranMess.isForce_Post = isForce_Post;
                TranMess.ApprovalCode = ApprovalCode;
                //AVS
                if (AvsZip.Length > 0)
                {
                    // The zip is padded with zeros and cut to nine characters, for example "12345"
                    // becomes "123450000". The address follows it, cut to at most 20 characters.
                    TranMess.AvsCkeck = true;
                    AvsZip = AvsZip + "000000000";
                    AvsZip = AvsZip.Substring(0, 9);
                    TranMess.AvsString = AvsZip + AvsAddress;
                    if (AvsAddress.Length > 20)
                    {
                        TranMess.AvsString = AvsZip + AvsAddress.Substring(0, 20);
                    }
                }
            }
            TranMess.MID = MID;
            TranMess.TID = TerminalId;
            TranMess.TicketNum = InvoiceID.ToString();
            TranMess.CardType = CardType;
            // Amounts are sent as invariant two-decimal text, for example 12.5 becomes "12.50".
            TranMess.AmountPurchase = this.StringFormat(AmountPurchase, "0.00");
            TranMess.AmountGratuity = this.StringFormat(AmountGratuity, "0.00"); ;
            TranMess.AmountAuthorize = this.StringFormat(AmountAuthorize, "0.00"); ;
            // Every field, including OperateMode, is set before setTransCode runs, and EDCString
            // is read only after that.
            TranMess.OperateMode = "AuthOnly";
            TranMess.setTransCode();
            string StrMessageObj = TranMess.EDCString;
            // Starts from the requested amount. The partial-approval branch below may lower it.
            ApprovedAmount = AmountAuthorize;
            //-----Call Trans----- 
            Trans = new IPNClass();
            Trans.MID = MID;
            Trans.TID = TerminalId;
            Trans.DID = DeviceId;
            Trans.SERVICE_ID = SERVICE_ID;
            Trans.APPLICATION_ID = APPLICATION_ID;
            Trans.PrimarySDCURL = PrimarySDCURL;
            Trans.SecondarySDCURL = SecondarySDCURL;
            Trans.comVxnAdaptor = comVxnAdaptor;
            Trans.InitVXN();
            ipnMessage = string.Empty;
            Trans.CreditTransaction(StrMessageObj);
            responsemess = Trans.responsemess;

            ResponseMess r = new ResponseMess();
            // AuthResponse sets ResponseStatus to "OK" for AP or AA replies, "AL" for partial
            // ones, and otherwise "Auth Fail" or, if the reply is too short, an empty value. Every
            // value except these two falls into the failure branch.
            r.AuthResponse(responsemess);
            StatusCode = Trans.StatusCode.ToString();
            TransactionIDVCode = r.TransactionIDVCode;
            VarLenFIDValue = r.VarLenFIDValue;
            if (r.ResponseStatus == "OK")
            {
                Result = true;
                StatusMessage = "Approved OK";
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else if (r.ResponseStatus == "AL")
            {
                Result = true;
                // The processor amount is in cents, so "1250" becomes 12.50. If the
                // partial-amount marker was absent, the requested amount is kept.
                ApprovedAmount = r.ApprovedAmount.Length > 0 ? Convert.ToDouble(r.ApprovedAmount) * 0.01 : ApprovedAmount;
                StatusMessage = "Approved OK - partial approval";
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else
            {
                Result = false;
                // The error text carries the transport status code, not the processor's reply
                // text, which goes only into ipnMessage.
                StatusMessage = "Error " + StatusCode;
                AuthCode = "";
                ApprovalCode = "";
            }

            ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + Trans.responsemess + ")\r\nResponse Date:" + r.ResponseDate 
                + "\r\nApproval Code:" + r.ResponseCode + "\r\nTransactionIDVCode:" + r.TransactionIDVCode + "\r\nVarLenFIDValue:" + r.VarLenFIDValue 
                + "\r\nResponseAvs:" + r.ResponseAvs + "\r\nOutmessage:" + r.outmessage;
        }
        /// <summary>
        /// Works the same way as AuthOnly, but first refuses keyed VISA cards that have no AVS zip,
        /// and adds the approved amount to the partial-approval message.
        /// </summary>
        public void PreAuth()
        {
            //AVS IS required for all keyed VISA
            if (IsKeyin && CardType == "VISA" && AvsZip.Length == 0)
            {
                // Nothing is sent on this path, so StatusCode, TransactionIDVCode and
                // VarLenFIDValue keep their values from the previous call.
                Result = false;
                StatusMessage = "Error ";
                AuthCode = "";
                ApprovalCode = "";
                ipnMessage = "VXN Trans: AVS is required for all keyed VISA transaction.";
                return;
            }


            Result = false;
            TranMess = new ElectronicDataCapture();
            if (IsSwiped)
            {
                TranMess.IsSwiped = IsSwiped;
                TranMess.Track2 = Track2;
            }
            if (IsKeyin)
            {
                TranMess.IsKeyin = IsKeyin;
                TranMess.PAN = ACcountNum;
                TranMess.ExpDate = ExpDate;
                TranMess.Cvv2Presence = Cvv2Presence.Trim().Length == 0 ? "1" : Cvv2Presence;
                if (CvvData.Length < 4)
                {
                    CvvData = " " + CvvData;
                }

                TranMess.CVVData = TranMess.Cvv2Presence == "1" ? CvvData : "    ";
                TranMess.isForce_Post = isForce_Post;
                TranMess.ApprovalCode = ApprovalCode;
                //AVS
                if (AvsZip.Length > 0)
                {
                    TranMess.AvsCkeck = true;
                    AvsZip = AvsZip + "000000000";
                    AvsZip = AvsZip.Substring(0, 9);
                    TranMess.AvsString = AvsZip + AvsAddress;
                    if (AvsAddress.Length > 20)
                    {
                        TranMess.AvsString = AvsZip + AvsAddress.Substring(0, 20);
                    }
                }
            }
            TranMess.MID = MID;
            TranMess.TID = TerminalId;
            TranMess.TicketNum = InvoiceID.ToString();
            TranMess.CardType = CardType;
            TranMess.AmountPurchase = this.StringFormat(AmountPurchase, "0.00");
            TranMess.AmountGratuity = this.StringFormat(AmountGratuity, "0.00"); ;
            TranMess.AmountAuthorize = this.StringFormat(AmountAuthorize, "0.00"); ;
            TranMess.OperateMode = "PreAuth";
            TranMess.setTransCode();
            string StrMessageObj = TranMess.EDCString;
            ApprovedAmount = AmountAuthorize; 
            //-----Call Trans----- 
            Trans = new IPNClass();
            Trans.MID = MID;
            Trans.TID = TerminalId;
            Trans.DID = DeviceId;
            Trans.SERVICE_ID = SERVICE_ID;
            Trans.APPLICATION_ID = APPLICATION_ID;
            Trans.PrimarySDCURL = PrimarySDCURL;
            Trans.SecondarySDCURL = SecondarySDCURL;
            Trans.comVxnAdaptor = comVxnAdaptor;
            Trans.InitVXN();

            ipnMessage = string.Empty;
            Trans.CreditTransaction(StrMessageObj);
            responsemess = Trans.responsemess;

            ResponseMess r = new ResponseMess();
            r.AuthResponse(responsemess);
            StatusCode = Trans.StatusCode.ToString();
            TransactionIDVCode = r.TransactionIDVCode;
            VarLenFIDValue = r.VarLenFIDValue;
            if (r.ResponseStatus == "OK")
            {
                Result = true;
                StatusMessage = "Approved OK";
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else if (r.ResponseStatus == "AL")
            {
                Result = true;
                ApprovedAmount = r.ApprovedAmount.Length > 0 ? Convert.ToDouble(r.ApprovedAmount) * 0.01 : ApprovedAmount;
                // For example, a reply amount of "1250" gives 12.5, and the message ends in
                // ":12.5".
                StatusMessage = "Approved OK - partial approval:" + ApprovedAmount.ToString();
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else
            {
                Result = false;
                StatusMessage = "Error " + StatusCode;
                AuthCode = "";
                ApprovalCode = "";
            }

            ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + Trans.responsemess + ")\r\nResponse Date:" + r.ResponseDate
                + "\r\nApproval Code:" + r.ResponseCode + "\r\nTransactionIDVCode:" + r.TransactionIDVCode + "\r\nVarLenFIDValue:" + r.VarLenFIDValue
                + "\r\nResponseAvs:" + r.ResponseAvs + "\r\nOutmessage:" + r.outmessage;

        }
        /// <summary>
        /// Settles one transaction inside the session opened by BatchHeadSession. It sends the
        /// earlier authorization's IDs, AuthCode and BatchNumber with ContTransaction, and reads
        /// the reply with BatchResp.
        /// </summary>
        public void Settlement()
        {
            // Without an open session, nothing is sent and the call fails with "Error Session".
            if (SessionStatus == true)
            {
                Result = false;
                //-----Call Trans----- 
                Trans = new IPNClass();
                Trans.MID = MID;
                Trans.TID = TerminalId;
                Trans.DID = DeviceId;
                Trans.SERVICE_ID = SERVICE_ID;
                Trans.APPLICATION_ID = APPLICATION_ID;
                Trans.PrimarySDCURL = PrimarySDCURL;
                Trans.SecondarySDCURL = SecondarySDCURL;
                Trans.comVxnAdaptor = comVxnAdaptor;
                Trans.InitVXN();

                ipnMessage = string.Empty;
                TranMess = new ElectronicDataCapture();
                TranMess.IsSwiped = IsSwiped;
                TranMess.Track2 = Track2;
                TranMess.IsKeyin = IsKeyin;
                TranMess.PAN = ACcountNum;
                TranMess.ExpDate = ExpDate;
                TranMess.MID = MID;
                TranMess.TID = TerminalId;
                TranMess.TicketNum = InvoiceID.ToString();
                TranMess.CardType = CardType;
                // For example, "" becomes "100", and "12345" becomes "123".
                OperatorID = OperatorID == "" || OperatorID == "0" ? "100" : OperatorID;
                OperatorID = OperatorID.Length > 3 ? OperatorID.Substring(0, 3) : OperatorID;
                TranMess.ServerID = OperatorID;
                TranMess.TransactionIDVCode = TransactionIDVCode;
                TranMess.VarLenFIDValue = VarLenFIDValue;
                TranMess.AmountPurchase = this.StringFormat(AmountPurchase, "0.00");
                TranMess.AmountAuthorize = this.StringFormat(AmountAuthorize, "0.00"); ;
                TranMess.AmountGratuity = this.StringFormat(AmountGratuity, "0.00"); ;
                // The approval code from the earlier authorization is taken from AuthCode, not
                // from ApprovalCode.
                TranMess.ApprovalCode = AuthCode;
                TranMess.isVoid = IsVoid;
                TranMess.OperateMode = "Settlement";
                TranMess.BatRecNum = BatchNumber;
                TranMess.setTransCode();
                string StrMessageObj = TranMess.EDCString;
                // The session context must be handed over before ContTransaction, or the request
                // is not tied to the open session.
                Trans.SessionContext = SessionContext;
                Trans.ContTransaction(StrMessageObj);
                responsemess = Trans.responsemess;

                ResponseMess r = new ResponseMess();
                r.BatchResp(responsemess);
                StatusCode = Trans.StatusCode.ToString();
                // BatchResp never fills these two fields or ResponseCode, so after a settlement
                // TransactionIDVCode, VarLenFIDValue and AuthCode are all empty.
                TransactionIDVCode = r.TransactionIDVCode;
                VarLenFIDValue = r.VarLenFIDValue;
                // Success means the decoded reply field contains "OK" anywhere in it.
                if (r.outmessage.IndexOf("OK") != -1)
                {
                    Result = true;
                    StatusMessage = "Settlement OK";
                    AuthCode = r.ResponseCode;
                    ApprovalCode = "";
                }
                else
                {
                    Result = false;
                    StatusMessage = "Error " + StatusCode;
                    AuthCode = "";
                    ApprovalCode = "";
                }

                ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + Trans.responsemess + ")\r\nResponse Date:" + r.ResponseDate
                    + "\r\nApproval Code:" + r.ResponseCode + "\r\nTransactionIDVCode:" + r.TransactionIDVCode + "\r\nVarLenFIDValue:" + r.VarLenFIDValue
                    + "\r\nResponseAvs:" + r.ResponseAvs + "\r\nOutmessage:" + r.outmessage;
            }
            else
            {
                Result = false;
                StatusMessage = "Error Session";
                AuthCode = "";
                ApprovalCode = "";
                ipnMessage = "VXN Trans:Error Session";
            }
        }
        /// <summary>
        /// Opens a batch session with StartTransaction. It sends only MID and TID, and stores the
        /// session flag and context that Settlement and BatchCloseSession need.
        /// </summary>
        public void BatchHeadSession()
        {
            Result = false;
            //-----Call Trans----- 
            Trans = new IPNClass();
            Trans.MID = MID;
            Trans.TID = TerminalId;
            Trans.DID = DeviceId;
            Trans.SERVICE_ID = SERVICE_ID;
            Trans.APPLICATION_ID = APPLICATION_ID;
            Trans.PrimarySDCURL = PrimarySDCURL;
            Trans.SecondarySDCURL = SecondarySDCURL;
            Trans.comVxnAdaptor = comVxnAdaptor;
            Trans.InitVXN();

            ipnMessage = string.Empty;
            TranMess = new ElectronicDataCapture();
            TranMess.MID = MID;
            TranMess.TID = TerminalId;            
            TranMess.OperateMode = "BatchHead";
            TranMess.setTransCode();
            string StrMessageObj = TranMess.EDCString;
            // Cleared before the call, so a start that throws cannot leave the flag from an
            // earlier session set.
            SessionStatus = false;
            Trans.StartTransaction(StrMessageObj);
            SessionStatus = Trans.SessionStatus;
            SessionContext = Trans.SessionContext;
            responsemess = Trans.responsemess;
            ResponseMess r = new ResponseMess();
            r.BatchResp(responsemess);
            // Both a reply containing "OK" and an open session are needed. An "OK" reply without a
            // session still fails.
            if (r.outmessage.IndexOf("OK") != -1 && SessionStatus == true)
            {
                Result = true;
                StatusMessage = "BatchHead OK";
                AuthCode = "";
                ApprovalCode = "";
            }
            else
            {
                Result = false;
                // Unlike the other operations, this error text uses the parsed status, such as
                // "Batch Fail", instead of StatusCode.
                StatusMessage = "Error " + r.ResponseStatus;
                AuthCode = "";
                ApprovalCode = "";
            }

            ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + responsemess + ")\r\n\r\nOutmessage:" + r.outmessage;
        }
        /// <summary>
        /// Closes the open session with EndTransaction, sending the batch count and total amount.
        /// The reply is read with BatchResp, and SessionStatus is left as it was.
        /// </summary>
        public void BatchCloseSession()
        {
            if (SessionStatus == true)
            {
                Result = false;
                //-----Call Trans----- 
                Trans = new IPNClass();
                Trans.MID = MID;
                Trans.TID = TerminalId;
                Trans.DID = DeviceId;
                Trans.SERVICE_ID = SERVICE_ID;
                Trans.APPLICATION_ID = APPLICATION_ID;
                Trans.PrimarySDCURL = PrimarySDCURL;
                Trans.SecondarySDCURL = SecondarySDCURL;
                Trans.comVxnAdaptor = comVxnAdaptor;
                Trans.InitVXN();

                ipnMessage = string.Empty;
                TranMess = new ElectronicDataCapture();
                TranMess.MID = MID;
                TranMess.TID = TerminalId;
                TranMess.BatTranCount = this.BatchCount;
                // The batch total is sent as invariant two-decimal text, for example 250 becomes
                // "250.00".
                TranMess.BatTranAmount = this.StringFormat(this.BatchAmount, "0.00"); ;
                TranMess.OperateMode = "BatchClose";
                TranMess.setTransCode();
                Trans.SessionContext = SessionContext;
                string StrMessageObj = TranMess.EDCString;
                Trans.EndTransaction(StrMessageObj);
                responsemess = Trans.responsemess;

                ResponseMess r = new ResponseMess();
                r.BatchResp(responsemess);
                StatusCode = Trans.StatusCode.ToString();
                // BatchResp leaves this field empty, so closing a batch clears TransactionIDVCode.
                TransactionIDVCode = r.TransactionIDVCode;
                if (r.outmessage.IndexOf("OK") != -1)
                {
                    Result = true;
                    StatusMessage = "BatchClose OK";
                    AuthCode = "";
                    ApprovalCode = "";
                }
                else
                {
                    Result = false;
                    StatusMessage = "Error " + StatusCode;
                    AuthCode = "";
                    ApprovalCode = "";
                }

                ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + responsemess + ")\r\n\r\nOutmessage:" + r.outmessage;
            }
            else
            {
                Result = false;
                StatusMessage = "Error Session";
                AuthCode = "";
                ApprovalCode = "";
                ipnMessage = "VXN Trans:Error Session";
            }
        }
        /// <summary>
        /// Reverses an earlier transaction with CreditTransaction. It always sets both the swiped
        /// and keyed fields, and adds AVS whenever a zip is present. It sends no gratuity and uses
        /// InvoiceID2 as the ticket.
        /// </summary>
        public void Reversals()
        {   
            Result = false;
            TranMess = new ElectronicDataCapture();
            TranMess.IsSwiped = IsSwiped;
            TranMess.Track2 = Track2;
            TranMess.IsKeyin = IsKeyin;
            TranMess.PAN = ACcountNum;
            TranMess.ExpDate = ExpDate;
            TranMess.Cvv2Presence = Cvv2Presence.Trim().Length == 0 ? "1" : Cvv2Presence;
            if (CvvData.Length < 4)
            {
                CvvData = " " + CvvData;
            }
            TranMess.CVVData = TranMess.Cvv2Presence == "1" ? CvvData : "    ";
            TranMess.isForce_Post = isForce_Post;
            //AVS
            if (AvsZip.Length > 0)
            {
                TranMess.AvsCkeck = true;
                AvsZip = AvsZip + "000000000";
                AvsZip = AvsZip.Substring(0, 9);
                TranMess.AvsString = AvsZip + AvsAddress;
                if (AvsAddress.Length > 20)
                {
                    TranMess.AvsString = AvsZip + AvsAddress.Substring(0, 20);
                }
            }
            TranMess.ApprovalCode = ApprovalCode;
            TranMess.MID = MID;
            TranMess.TID = TerminalId;
            // The ticket is taken from InvoiceID2, not from InvoiceID.
            TranMess.TicketNum = InvoiceID2.ToString();            
            TranMess.CardType = CardType;
            OperatorID = OperatorID == "" || OperatorID == "0" ? "100" : OperatorID;
            OperatorID = OperatorID.Length > 3 ? OperatorID.Substring(0, 3) : OperatorID;
            TranMess.ServerID = OperatorID;
            TranMess.TransactionIDVCode = TransactionIDVCode;
            TranMess.VarLenFIDValue = VarLenFIDValue;
            TranMess.AmountPurchase = this.StringFormat(AmountPurchase, "0.00");
            TranMess.AmountAuthorize = this.StringFormat(AmountAuthorize, "0.00"); ;
            TranMess.OperateMode = "Reversals";
            TranMess.setTransCode();
            string StrMessageObj = TranMess.EDCString;
            //-----Call Trans----- 
            Trans = new IPNClass();
            Trans.MID = MID;
            Trans.TID = TerminalId;
            Trans.DID = DeviceId;
            Trans.SERVICE_ID = SERVICE_ID;
            Trans.APPLICATION_ID = APPLICATION_ID;
            Trans.PrimarySDCURL = PrimarySDCURL;
            Trans.SecondarySDCURL = SecondarySDCURL;
            Trans.comVxnAdaptor = comVxnAdaptor;
            Trans.InitVXN();
            ipnMessage = string.Empty;
            Trans.CreditTransaction(StrMessageObj);
            responsemess = Trans.responsemess;

            ResponseMess r = new ResponseMess();
            r.AuthResponse(responsemess);

            StatusCode = Trans.StatusCode.ToString();
            TransactionIDVCode = r.TransactionIDVCode;
            VarLenFIDValue = r.VarLenFIDValue;
            // Only a full "OK" counts as success here. A partial "AL" reply falls into the failure
            // branch.
            if (r.ResponseStatus == "OK")
            {
                Result = true;
                StatusMessage = "Reversals OK";
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else
            {
                Result = false;
                StatusMessage = "Error " + StatusCode;
                AuthCode = "";
                ApprovalCode = "";
            }

            ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + Trans.responsemess + ")\r\nResponse Date:" + r.ResponseDate
                + "\r\nApproval Code:" + r.ResponseCode + "\r\nTransactionIDVCode:" + r.TransactionIDVCode + "\r\nVarLenFIDValue:" + r.VarLenFIDValue
                + "\r\nResponseAvs:" + r.ResponseAvs + "\r\nOutmessage:" + r.outmessage;
        }
        /// <summary>
        /// Sends a refund with CreditTransaction, under the same keyed VISA AVS rule as PreAuth. It
        /// turns AVS off for keyed cards, uses InvoiceID2 as the ticket, and sends the earlier
        /// transaction's IDs.
        /// </summary>
        public void Refunds()
        {
            //AVS IS required for all keyed VISA
            if (IsKeyin && CardType == "VISA" && AvsZip.Length == 0)
            {
                Result = false;
                StatusMessage = "Error ";
                AuthCode = "";
                ApprovalCode = "";
                ipnMessage = "VXN Trans: AVS is required for all keyed VISA transaction.";
                return;
            }


            Result = false;
            TranMess = new ElectronicDataCapture();
            if (IsSwiped)
            {
                TranMess.IsSwiped = IsSwiped;
                TranMess.Track2 = Track2;
            }
            if (IsKeyin)
            {
                TranMess.IsKeyin = IsKeyin;
                TranMess.PAN = ACcountNum;
                TranMess.ExpDate = ExpDate;
                TranMess.Cvv2Presence = Cvv2Presence.Trim().Length == 0 ? "1" : Cvv2Presence;
                if (CvvData.Length < 4)
                {
                    CvvData = " " + CvvData;
                }
                TranMess.CVVData = TranMess.Cvv2Presence == "1" ? CvvData : "    ";
                TranMess.isForce_Post = isForce_Post;
                TranMess.ApprovalCode = ApprovalCode;
                // Refunds never build an AVS string, even when AvsZip is set.
                TranMess.AvsCkeck = false;
            }
            TranMess.MID = MID;
            TranMess.TID = TerminalId;
            TranMess.TicketNum = InvoiceID2.ToString();
            TranMess.CardType = CardType;
            TranMess.TransactionIDVCode = TransactionIDVCode;
            TranMess.VarLenFIDValue = VarLenFIDValue;
            TranMess.AmountPurchase = this.StringFormat(AmountPurchase, "0.00");
            TranMess.AmountAuthorize = this.StringFormat(AmountAuthorize, "0.00"); 
            TranMess.OperateMode = "Refunds";
            TranMess.setTransCode();
            string StrMessageObj = TranMess.EDCString;
            //-----Call Trans----- 
            Trans = new IPNClass();
            Trans.MID = MID;
            Trans.TID = TerminalId;
            Trans.DID = DeviceId;
            Trans.SERVICE_ID = SERVICE_ID;
            Trans.APPLICATION_ID = APPLICATION_ID;
            Trans.PrimarySDCURL = PrimarySDCURL;
            Trans.SecondarySDCURL = SecondarySDCURL;
            Trans.comVxnAdaptor = comVxnAdaptor;
            Trans.InitVXN();
            ipnMessage = string.Empty;
            Trans.CreditTransaction(StrMessageObj);
            responsemess = Trans.responsemess;

            ResponseMess r = new ResponseMess();
            r.AuthResponse(responsemess);

            StatusCode = Trans.StatusCode.ToString();
            TransactionIDVCode = r.TransactionIDVCode;
            VarLenFIDValue = r.VarLenFIDValue;
            // As in Reversals, a partial "AL" reply counts as a failure here.
            if (r.ResponseStatus == "OK")
            {
                Result = true;
                StatusMessage = "Approved OK";
                AuthCode = r.ResponseCode;
                ApprovalCode = r.ResponseCode;
            }
            else
            {
                Result = false;
                StatusMessage = "Error " + StatusCode;
                AuthCode = "";
                ApprovalCode = "";
            }

            ipnMessage = "VXN Trans:" + Trans.outmessage + "\r\n(Trans Response:" + Trans.responsemess + ")\r\nResponse Date:" + r.ResponseDate
                + "\r\nApproval Code:" + r.ResponseCode + "\r\nTransactionIDVCode:" + r.TransactionIDVCode + "\r\nVarLenFIDValue:" + r.VarLenFIDValue
                + "\r\nResponseAvs:" + r.ResponseAvs + "\r\nOutmessage:" + r.outmessage;
        }


        /// <summary>
        /// Formats with the invariant culture, so "0.00" always uses a point as the decimal
        /// separator, whatever the locale.
        /// </summary>
        public string StringFormat(double dAmount, string strFormat)
        {
            // For example, StringFormat(3, "0.00") returns "3.00", and StringFormat(12.345,
            // "0.00") returns "12.35".
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:" + strFormat + "}", dAmount);
        }
        /// <summary>
        /// Repeats str num times by concatenation, for example ("-", 3) gives "---". A zero or
        /// negative num gives an empty string.
        /// </summary>
        public string douStr(string str, int num)
        {
            string returnStrTemp = "";
            for (int i = 0; i < num; i++)
            {
                returnStrTemp += str;
            }
            return returnStrTemp;
        }
    }
    #endregion

    /// <summary>
    /// Parses reply text from IPNClass into named fields. Every field starts as an empty string,
    /// and each parse method fills only the fields it finds, so a fresh instance is used per reply.
    /// </summary>
    public class ResponseMess
    {
        /// <summary>
        /// AuthResponse sets "OK", "AL" or "Auth Fail", and BatchResp sets "OK" or "Batch Fail". It
        /// stays empty when the reply has too few fields.
        /// </summary>
        public string ResponseStatus = "";
        public string ResponseCode = "";
        public string ResponseDate = "";
        public string outmessage = "";
        public string ResponseAvs = "";
        public string ResponseT14 = "";
        public string ResponseTA0DS = "";
        public string TransactionIDVCode = "";
        public string VarLenFIDValue = "";
        /// <summary>
        /// Raw decoded text of the partial amount. PaymentGateway reads it as cents and multiplies
        /// it by 0.01.
        /// </summary>
        public string ApprovedAmount = "";
        /// <summary>
        /// The reply is cut at the first "0B" and split on "1C". Field 1 gives the status and code,
        /// field 2 the date, field 3 AVS, and field 4 the transaction ID. Marker strings searched
        /// in the untouched copy give the partial amount and VarLenFIDValue.
        /// </summary>
        public void AuthResponse(string strTemp)
        {
            // Markers are searched in this uncut copy, so text after the "0B" cut still counts.
            string StrTempbak = strTemp;
            if (strTemp.IndexOf("0B") != -1)
            {
                strTemp = strTemp.Substring(0, strTemp.IndexOf("0B"));
            }
            // "1C" is turned into "_" so one Split separates the fields. An underscore already in
            // the text would also split there.
            strTemp = strTemp.Replace("1C", "_");
            string[] strArray = strTemp.Split('_');
            if (strArray.Length > 1)
            {
                this.outmessage = IPNSetting.toASC(strArray[1]);//Authorization Number
                // The decoded field needs at least eight characters. For example, "AP123456" gives
                // ResponseCode "123456" and status "OK".
                if (this.outmessage.Length > 7)
                {
                    this.ResponseCode = this.outmessage.Substring(2, 6);
                    if (this.outmessage.Substring(0, 2) == "AP"//Approval
                        || this.outmessage.Substring(0, 2) == "AA")
                    {
                        this.ResponseStatus = "OK";
                    }
                    else if (this.outmessage.Substring(0, 2) == "AL")//Approval Partially
                    {
                        this.ResponseStatus = "AL";
                        if (StrTempbak.IndexOf("41303533") != -1)
                        {
                            // Takes the 24 characters that follow the 8-character marker, and
                            // decodes them.
                            ApprovedAmount = IPNSetting.toASC(StrTempbak.Substring((StrTempbak.IndexOf("41303533") + 8), 24));
                        }
                    }
                    else
                    {
                        this.ResponseStatus = "Auth Fail";
                    }
                }
            }
            if (strArray.Length > 2)
            {
                this.ResponseDate = IPNSetting.toASC(strArray[2]);//MMDDYY
            }
            if (strArray.Length > 3)
            {
                this.ResponseAvs = IPNSetting.toASC(strArray[3]);//Response AVS
            }
            if (strArray.Length > 4)
            {
                this.ResponseT14 = IPNSetting.toASC(strArray[4]);
                // Needs at least 24 characters. The ID is the 20 characters from index 4, with
                // blanks trimmed.
                if (this.ResponseT14.Length > 23)
                {
                    this.TransactionIDVCode = this.ResponseT14.Substring(4, 20).Trim();
                }
            }
            // VarLenFIDValue comes from one of three places. First, 14 characters after this
            // marker; if that marker is absent, 12 characters from index 26 of field 4; and the
            // last marker, when present, overrides either result.
            if (StrTempbak.IndexOf("41305649") != -1)
            {
                // The length test is on the whole reply, not on the text after the marker.
                if (StrTempbak.Length > 29)
                {
                    VarLenFIDValue = IPNSetting.toASC(StrTempbak.Substring((StrTempbak.IndexOf("41305649") + 8), 14));
                }
            }
            else
            {
                if (strArray.Length > 4)
                {
                    this.ResponseT14 = IPNSetting.toASC(strArray[4]);
                    // Needs at least 38 characters, so the 12 characters from index 26 always fit.
                    if (this.ResponseT14.Length > 37)
                    {
                        VarLenFIDValue = this.ResponseT14.Substring(26, 12).Trim();
                    }
                }
            }
            //--IF found 0Ds,then VxlenData
            if (StrTempbak.IndexOf("41304453") != -1)
            {
                if (strTemp.IndexOf("0B") != -1)
                {
                    strTemp = StrTempbak.Substring(0, StrTempbak.IndexOf("0B"));
                }
                strTemp = strTemp.Substring(strTemp.IndexOf("41304453") + 8);

                // Every "1B" is removed from the text after the marker before decoding. This
                // replaces any value set above.
                VarLenFIDValue = IPNSetting.toASC(strTemp.Replace("1B", ""));
            }
            
        }
        /// <summary>
        /// Decodes field 1 and reports "OK" if that text contains "OK" anywhere. It fills only
        /// outmessage and ResponseStatus.
        /// </summary>
        public void BatchResp(string strTemp)
        {
            if (strTemp.IndexOf("0B") != -1)
            {
                strTemp = strTemp.Substring(0, strTemp.IndexOf("0B"));
            }
            strTemp = strTemp.Replace("1C", "_");
            string[] strArray = strTemp.Split('_');
            if (strArray.Length > 1)
            {
                outmessage = IPNSetting.toASC(strArray[1]);
                if (outmessage.IndexOf("OK") != -1)
                {
                    this.ResponseStatus = "OK";
                }
                else
                {
                    this.ResponseStatus = "Batch Fail";
                }
            }
            else
            {
                this.ResponseStatus = "Batch Fail";
                // With no separator at all, the whole reply is decoded and followed by the raw
                // text in parentheses, to help diagnosis.
                this.outmessage = IPNSetting.toASC(strTemp) + "(" + strTemp + ")" ;
            }
        }
        /// <summary>
        /// Parses replies like BatchResp, but with "EndTrans Fail" as the failure status. When
        /// there is no separator, it leaves ResponseStatus unchanged.
        /// </summary>
        public void EndTransResp(string strTemp)
        {
            if (strTemp.IndexOf("0B") != -1)
            {
                strTemp = strTemp.Substring(0, strTemp.IndexOf("0B"));
            }
            strTemp = strTemp.Replace("1C", "_");
            string[] strArray = strTemp.Split('_');
            if (strArray.Length > 1)
            {
                outmessage = IPNSetting.toASC(strArray[1]);
                if (outmessage.IndexOf("OK") != -1)
                {
                    this.ResponseStatus = "OK";
                }
                else
                {
                    this.ResponseStatus = "EndTrans Fail";
                }
            }
            else
            {
                this.outmessage = IPNSetting.toASC(strTemp) + "(" + strTemp + ")" ;
            }
        }
        public void MessageResp(string strTemp)
        {
            // Stores IPNSetting.strHex of the text in outmessage and sets no status.
            this.outmessage = IPNSetting.strHex(strTemp);
        }
    }
}

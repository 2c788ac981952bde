/*
 * Runs card payments (sale, pre-authorization, per-invoice settlement, return, full reversal,
 * refund, batch open and close) through a PaymentGateway object and records each step in the
 * credittransinfomps table. Callers fill the public fields. Every operation except ParseInfo and
 * its helpers calls InitData first, which copies those fields and the merchant settings onto the
 * gateway, so the gateway works from the caller's values. After the gateway call, the response
 * fields are copied back. Sale and pre-auth first write the row as DateReady with PreSaveDate and
 * then record the outcome with UpdateResponseDate. Capture and BatchEndSession need the
 * SessionStatus and SessionContext that BatchHeadSession stores, so BatchHeadSession has to run
 * first in each batch.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using CommonBase;
using WelroRel;

namespace NorraRo
{
    /// <summary>
    /// Holds the state of one card transaction in public fields; the same fields carry the caller's
    /// input into an operation and the gateway's response back out of it, so each method leaves its
    /// outcome in Result, StatusCode, StatusMessage and IpnMessage.
    /// </summary>
    public class creditIPN : credit
    {
        /// <summary>
        /// Snapshot of every credittransinfomps row. InitDataBase fills it on the thread the
        /// constructor starts, so it is null until that thread has run this query.
        /// </summary>
        public DataTable CreditTransInfoIPC;

        /// <summary>
        /// Snapshot of the rows whose TranCode is PreAuth, loaded by InitDataBase after the full
        /// table and null until then.
        /// </summary>
        public DataTable CreditTransInfoIPCPreAuth;

        /// <summary>
        /// Snapshot of the rows whose TranCode is Sale, filled by InitDataBase.
        /// </summary>
        public DataTable CreditTransInfoIPCSale;

        /// <summary>
        /// Snapshot of the rows whose TranCode is PreAuthCapture, the code that BatchEndSession and
        /// a successful fullRecersal give to settled rows.
        /// </summary>
        public DataTable CreditTransInfoIPCPreAuthCapture;

        /// <summary>
        /// Snapshot of the rows whose TranCode is Return, filled last by InitDataBase.
        /// </summary>
        public DataTable CreditTransInfoIPCReturn;

        /// <summary>
        /// Only InitData reads this, and it passes the value to the gateway; no method here sets
        /// it.
        /// </summary>
        public bool IsCaptured;

        /// <summary>
        /// Sent to the gateway's IsIPC property by InitData; it starts true and nothing in this
        /// class changes it.
        /// </summary>
        public bool IsIPN = true;

        public bool IsVoid;

        /// <summary>
        /// Set from the gateway by BatchHeadSession, Capture and BatchEndSession. Capture and
        /// BatchEndSession do nothing but report a session error while it is false.
        /// </summary>
        public bool SessionStatus;

        public double BatchAmount;

        /// <summary>
        /// Outcome of the last operation. Force posts and Refunds set it to true without calling
        /// the gateway; the other paths copy it from the gateway.
        /// </summary>
        public bool Result;

        /// <summary>
        /// The row of the original transaction. Sale, pre-auth and capture write under this
        /// invoice, and returns read the original from it.
        /// </summary>
        public int InvoiceID;

        /// <summary>
        /// The row that holds a return, reversal or refund. PreSaveDate("Return") and
        /// UpdateResponseDate for the Return, Return Failure and PreAuthInc models write here
        /// instead of InvoiceID.
        /// </summary>
        public int InvoiceID2;

        public string Method = "";

        public string MethodAcc = "";

        public string BatchNumber = "";

        public string BatchCount = "";

        /// <summary>
        /// Filled only by ErrorLog with the exception text.
        /// </summary>
        public string responseDetail = string.Empty;

        /// <summary>
        /// The card number in plain text. Every write to the table stores it encrypted with
        /// TripleDES, and the methods that read a stored row decrypt it back into this field.
        /// </summary>
        public string ACcountNum = "";

        /// <summary>
        /// Four characters, month then year (MMYY). ParseInfo builds it from the YYMM on the track;
        /// for example, track text 2512 gives 1225. isValidExpDate and the Track2 rebuilds read it
        /// in that order.
        /// </summary>
        public string ExpDate = "";

        public string CardType = "";

        /// <summary>
        /// PreSaveDate stores this and the two fields below. Capture reloads them from the stored
        /// row, and fullRecersal replaces this one with the original's authorized amount.
        /// </summary>
        public double AmountPurchase;

        public double AmountAuthorize;

        public double AmountGratuity;

        public double AmountPurchase2;

        public double AmountAuthorize2;

        public double AmountGratuity2;

        public string CVVData = "";

        public string AvsAddress = "";

        public string AvsZip = "";

        public string TranCode = "";

        public string AuthCode = "";

        public string AcqRefData = "";

        public string RecordNo = "";

        /// <summary>
        /// Goes into SQL without quotes, so it has to parse as a number. InitData and PreSaveDate
        /// replace a blank, non-numeric or below-1 value with 001.
        /// </summary>
        public string OperatorID = "001";

        public string AvsResult = "";

        public string CVVResult = "";

        public string RefNo = "";

        public string RefNo2 = "";

        /// <summary>
        /// Raw track 2 text (card number, '=', YYMM and more) when the card was swiped, and empty
        /// when keyed. The table gets only the marker "Swiped" or an empty string, never this text.
        /// </summary>
        public string Track2 = "";

        public PaymentGateway PosCredit;

        public int OrderID;

        public int paymentType;

        public double Amount;

        public string LastName = "";

        public string FirstName = "";

        /// <summary>
        /// InitData sets the gateway's IsSwiped to the opposite of this. Paths that reload a stored
        /// row set it again from whether the stored Track2 column is empty.
        /// </summary>
        public bool IsKeyin;

        /// <summary>
        /// PreSaveDate stores this in the AcqRefData column. The return paths set the gateway's
        /// copy to 2 when the stored CVV is empty.
        /// </summary>
        public string Cvv2Presence = " ";

        /// <summary>
        /// Callers must supply this for a keyed force post. Sale and pre-auth then use it as the
        /// AuthCode without contacting the gateway.
        /// </summary>
        public string ApprovalCode = string.Empty;

        public string StatusCode = "";

        public string StatusMessage = "";

        /// <summary>
        /// The gateway's response text. Each gateway operation logs it and shows it when
        /// CNN.ShowTransIPN is set.
        /// </summary>
        public string IpnMessage = string.Empty;

        public string TransactionIDVCode = string.Empty;

        public string VarLenFIDValue = string.Empty;

        /// <summary>
        /// Opaque object that BatchHeadSession takes from the gateway and that Capture and
        /// BatchEndSession hand back to the gateway, tying them to the same batch.
        /// </summary>
        public object SessionContext;

        /// <summary>
        /// Only takes effect together with IsKeyin. With both set, AuthorizeAndCapture and
        /// Authorize skip the gateway, and the response dialog is not shown.
        /// </summary>
        public bool isForce_Post;

        /// <summary>
        /// Amount parsed from a "partial approval:" status by UpdateResponseDate; otherwise that
        /// method resets it to 0.
        /// </summary>
        public double partialapproval;

        /// <summary>
        /// Sets the card fields to empty strings and creates the gateway. It then starts
        /// InitDataBase on a new thread without waiting, so the constructor returns before the five
        /// snapshot tables are loaded.
        /// </summary>
        public creditIPN()
        {
            Track2 = string.Empty;
            AvsZip = string.Empty;
            AvsAddress = string.Empty;
            ACcountNum = string.Empty;
            ExpDate = string.Empty;
            Method = string.Empty;
            PosCredit = new PaymentGateway();
            var thread = new System.Threading.Thread(InitDataBase);
            thread.Start();
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, and turns
        /// null into an empty string; for example ab'c becomes ab''c. Values that go into SQL
        /// without quotes, such as OperatorID and the amounts, don't pass through it.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Copies every transaction field onto the gateway, which reads only its own properties. It
        /// must run before each gateway call, and methods that reload a stored row set the gateway
        /// fields again after calling it, so the stored values win over the caller's.
        /// </summary>
        public void InitData()
        {
            PosCredit.IsCaptured = IsCaptured;
            PosCredit.IsIPC = IsIPN;
            PosCredit.IsVoid = IsVoid;
            PosCredit.Method = Method;
            PosCredit.MethodAcc = MethodAcc;
            PosCredit.BatchNumber = BatchNumber;
            PosCredit.BatchCount = BatchCount;
            PosCredit.BatchAmount = BatchAmount;
            PosCredit.responseDetail = responseDetail;
            PosCredit.Result = Result;
            PosCredit.SessionStatus = SessionStatus;
            PosCredit.InvoiceID = InvoiceID;
            PosCredit.InvoiceID2 = InvoiceID2;
            PosCredit.ACcountNum = ACcountNum;
            PosCredit.ExpDate = ExpDate;
            PosCredit.CardType = CardType;
            PosCredit.AmountPurchase = AmountPurchase;
            PosCredit.AmountAuthorize = AmountAuthorize;
            PosCredit.AmountGratuity = AmountGratuity;
            PosCredit.AmountPurchase2 = AmountPurchase2;
            PosCredit.AmountAuthorize2 = AmountAuthorize2;
            PosCredit.AmountGratuity2 = AmountGratuity2;
            PosCredit.CvvData = CVVData;
            // The AVS address and zip are trimmed only on the gateway's copy; the class fields
            // keep any surrounding spaces.
            PosCredit.AvsAddress = AvsAddress.Trim();
            PosCredit.AvsZip = AvsZip.Trim();
            PosCredit.TranCode = TranCode;
            PosCredit.AuthCode = AuthCode;
            PosCredit.AcqRefData = AcqRefData;
            PosCredit.RecordNo = RecordNo;
            // OperatorID becomes 001 in three cases: it is blank, it does not parse as an integer
            // (including overflow), or it is below 1. For example, "" and "abc" become 001 through
            // the first two checks and "-3" through the third, while "7" stays "7" without
            // padding.
            if (OperatorID.Trim().Length == 0)
            {
                OperatorID = "001";
            }
            try
            {
                Convert.ToInt32(OperatorID);
            }
            catch
            {
                OperatorID = "001";
            }
            if (Convert.ToInt32(OperatorID) < 1)
            {
                OperatorID = "001";
            }
            PosCredit.OperatorID = OperatorID;
            PosCredit.AvsResult = AvsResult;
            PosCredit.CVVResult = CVVResult;
            PosCredit.RefNo = RefNo;
            PosCredit.RefNo2 = RefNo2;
            PosCredit.Track2 = Track2;
            PosCredit.LastName = LastName;
            PosCredit.FirstName = FirstName;
            PosCredit.OrderID = OrderID;
            PosCredit.paymentType = paymentType;
            PosCredit.Amount = Amount;
            PosCredit.IsKeyin = IsKeyin;
            PosCredit.IsSwiped = !IsKeyin;
            PosCredit.Cvv2Presence = Cvv2Presence;
            PosCredit.ApprovalCode = ApprovalCode;
            PosCredit.StatusCode = StatusCode;
            PosCredit.StatusMessage = StatusMessage;
            PosCredit.isForce_Post = isForce_Post;
            // The merchant, terminal and device ids and the two server URLs come from the shared
            // CreditFunction.myIPNCreditSetting, so every instance uses the same merchant account.
            PosCredit.MID = CreditFunction.myIPNCreditSetting.merchanetid;
            PosCredit.TerminalId = CreditFunction.myIPNCreditSetting.terminalid;
            PosCredit.DeviceId = CreditFunction.myIPNCreditSetting.Datawireid;
            PosCredit.PrimarySDCURL = CreditFunction.myIPNCreditSetting.PrimaryURL;
            PosCredit.SecondarySDCURL = CreditFunction.myIPNCreditSetting.SecondaryURL;
            PosCredit.comVxnAdaptor = CNN.MyVXN;
        }

        /// <summary>
        /// Runs a sale. It writes the row first, gets an authorization from the gateway's AuthOnly
        /// (or accepts a force post), and then records Sale with the auth code, or SaleFail, on
        /// InvoiceID.
        /// </summary>
        public void AuthorizeAndCapture()
        {
            InitData();
            try
            {
                GlobalFunctions.WriteWarningLog("Begin Credit AuthorizeAndCapture:Amont:" + AmountAuthorize + "|Tips:" + AmountGratuity);
                // The row is written as DateReady before the gateway is contacted, so the table
                // holds the attempt even if the gateway call throws and the outcome is never
                // recorded.
                PreSaveDate("Sale");
                // Keyed force post: the caller's ApprovalCode stands in for the gateway's
                // response, and StatusCode "0" and Result true are set locally.
                if (IsKeyin && isForce_Post)
                {
                    // An empty approval code stops the sale after the DateReady row has already
                    // been written, and leaves Result as it was.
                    if (ApprovalCode.Length < 1)
                    {
                        MessageBox.Show("Approval Code Required for a Force Post Transaction");
                        return;
                    }
                    IpnMessage = "Force Post:Sale,ApprovalCode:" + ApprovalCode;
                    StatusCode = "0";
                    StatusMessage = "Force Post:Sale";
                    TransactionIDVCode = "Force";
                    VarLenFIDValue = "";
                    AuthCode = ApprovalCode;
                    Result = true;
                }
                else
                {
                    // The gateway's response fields are copied back one by one so that
                    // UpdateResponseDate, which reads TransactionIDVCode, VarLenFIDValue and
                    // StatusMessage from this object, stores the new values.
                    PosCredit.AuthOnly();
                    IpnMessage = PosCredit.ipnMessage;
                    ApprovalCode = PosCredit.ApprovalCode;
                    StatusCode = PosCredit.StatusCode;
                    StatusMessage = PosCredit.StatusMessage;
                    TransactionIDVCode = PosCredit.TransactionIDVCode;
                    VarLenFIDValue = PosCredit.VarLenFIDValue;
                    AuthCode = PosCredit.AuthCode;
                    Result = PosCredit.Result;
                }
                GlobalFunctions.WriteWarningLog(IpnMessage);
                // A successful sale stores its AuthCode. A failed one changes only TranCode to
                // SaleFail, because an empty auth code is left out of the update.
                if (Result)
                {
                    UpdateResponseDate("Sale", AuthCode, "");
                }
                else
                {
                    UpdateResponseDate("SaleFail", "", "");
                }
                // The response dialog is skipped for a force post, since no gateway response
                // exists.
                if (CNN.ShowTransIPN && !isForce_Post)
                {
                    MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                }
                GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                {
            "End Credit AuthorizeAndCapture:Result:",
            Result.ToString(),
            "|Status Code:",
            StatusCode,
            "|ApprovalCode:",
            ApprovalCode,
            "|Status Message:",
            StatusMessage,
            "|TransactionId:",
            AuthCode
                }));
            }
            catch (Exception)
            {
                // Any exception shows a generic failure message. Result keeps whatever value was
                // set before the exception.
                MessageBox.Show("Credit Sale:Failure.");
            }
        }

        /// <summary>
        /// Runs a pre-authorization through the gateway's PreAuth. It follows the same write-first,
        /// record-after pattern as the sale, with PreAuth and PreAuthFail as the recorded codes.
        /// </summary>
        public void Authorize()
        {
            InitData();
            // A keyed VISA without a zip code is refused before PreSaveDate runs, so no row is
            // written. The check reads the class fields, so CardType must already be set, for
            // example by getCardType.
            if (IsKeyin && CardType == "VISA" && AvsZip.Trim().Length == 0)
            {
                GlobalFunctions.WriteWarningLog("ZipCode is required for all keyed VISA transaction.");
                MessageBox.Show("ZipCode is required for all keyed VISA transaction.");
                Result = false;
                return;
            }
            try
            {
                GlobalFunctions.WriteWarningLog("Begin Credit Authorize:Amont:" + AmountAuthorize + "|Tips:" + AmountGratuity);
                PreSaveDate("PreAuth");
                // The force-post branch writes the same status text as the sale path. The row is
                // still recorded with the PreAuth code below.
                if (IsKeyin && isForce_Post)
                {
                    if (ApprovalCode.Length < 1)
                    {
                        MessageBox.Show("Approval Code Required for a Force Post Transaction");
                        return;
                    }
                    IpnMessage = "Force Post:Sale,ApprovalCode:" + ApprovalCode;
                    StatusCode = "0";
                    StatusMessage = "Force Post:Sale";
                    TransactionIDVCode = "Force";
                    VarLenFIDValue = "";
                    AuthCode = ApprovalCode;
                    Result = true;
                }
                else
                {
                    // The caller's amounts, already copied by InitData, are what the gateway
                    // authorizes.
                    PosCredit.PreAuth();
                    IpnMessage = PosCredit.ipnMessage;
                    ApprovalCode = PosCredit.ApprovalCode;
                    StatusCode = PosCredit.StatusCode;
                    StatusMessage = PosCredit.StatusMessage;
                    TransactionIDVCode = PosCredit.TransactionIDVCode;
                    VarLenFIDValue = PosCredit.VarLenFIDValue;
                    AuthCode = PosCredit.AuthCode;
                    Result = PosCredit.Result;
                }
                GlobalFunctions.WriteWarningLog(IpnMessage);
                // Success stores the auth code with TranCode PreAuth. Failure sets only
                // PreAuthFail, which excludes the row from Capture's query.
                if (Result)
                {
                    UpdateResponseDate("PreAuth", AuthCode, "");
                }
                else
                {
                    UpdateResponseDate("PreAuthFail", "", "");
                }
                if (CNN.ShowTransIPN && !isForce_Post)
                {
                    MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                }
                GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                {
             "End Credit PreAuthorize:Result:",
                        Result.ToString(),
                        "|Status Code:",
                        StatusCode,
                        "|ApprovalCode:",
                        ApprovalCode,
                        "|Status Message:",
                        StatusMessage,
                        "|TransactionId:",
                        AuthCode
                }));
            }
            catch (Exception ex)
            {
                // Unlike the sale path, the exception's own message is shown here.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Settles one invoice inside an open batch. It reloads the stored row for InvoiceID,
        /// restores its card data and amounts onto the gateway over what InitData copied, and calls
        /// Settlement with the batch's SessionContext.
        /// </summary>
        public void Capture()
        {
            if (SessionStatus)
            {
                InitData();
                IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
                // Only PreAuth, Sale and Return rows qualify. A row still marked DateReady, or one
                // marked as failed, gives zero rows and the "no record" message.
                string cmdText = "Select InvoiceID,Track2,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult,TransactionIDVCode,VarLenFIDValue from credittransinfomps where ( TranCode = 'PreAuth' or TranCode = 'Sale' or TranCode = 'Return' ) and    InvoiceID =" + InvoiceID;
                DataTable dataTable = new DataTable();
                dataTable = GlobalLib.TableFill(dbConnection, cmdText, null);
                // Only the first matching row is used.
                if (dataTable.Rows.Count > 0)
                {
                    // The stored Track2 column holds the marker "Swiped" or an empty string, so an
                    // empty value means the card was keyed.
                    IsKeyin = Convert.ToString(dataTable.Rows[0]["Track2"]) == "";
                    AuthCode = Convert.ToString(dataTable.Rows[0]["AuthCode"]);
                    TranCode = Convert.ToString(dataTable.Rows[0]["TranCode"]);
                    // A Return row may have no auth code (Refunds inserts one without it). Any
                    // other row without an auth code is refused as never authorized.
                    if (AuthCode.Length < 1 && TranCode != "Return")
                    {
                        GlobalFunctions.WriteWarningLog("Error Message: Please send an Pre-Authorize before sending the Settlement");
                        MessageBox.Show("Please send an Pre-Authorize before sending the Settlement");
                        return;
                    }
                    try
                    {
                        TripleDES tripleDES = new TripleDES();
                        ACcountNum = tripleDES.Decrypt(Convert.ToString(dataTable.Rows[0]["AcctNo"]));
                        ExpDate = Convert.ToString(dataTable.Rows[0]["ExpDate"]);
                        if (!IsKeyin)
                        {
                            // Rebuilds a track-style string from the stored MMYY expiry. For
                            // example, card number N with ExpDate 1225 gives N=2512. An ExpDate
                            // shorter than four characters throws here, and the catch below
                            // reports it.
                            Track2 = ACcountNum + "=" + ExpDate.Substring(2, 2) + ExpDate.Substring(0, 2);
                        }
                        GlobalFunctions.WriteWarningLog("Begin Credit Capture:AuthCode:" + AuthCode);
                        // These assignments go straight to the gateway because InitData already
                        // copied the caller's values, which the stored row must override.
                        PosCredit.AuthCode = AuthCode;
                        AmountAuthorize = Convert.ToDouble(dataTable.Rows[0]["AmountAuthorize"]);
                        AmountGratuity = Convert.ToDouble(dataTable.Rows[0]["AmountGratuity"]);
                        AmountPurchase = Convert.ToDouble(dataTable.Rows[0]["AmountPurchase"]);
                        PosCredit.AmountAuthorize = AmountAuthorize;
                        PosCredit.AmountGratuity = AmountGratuity;
                        PosCredit.AmountPurchase = AmountPurchase;
                        PosCredit.IsKeyin = IsKeyin;
                        PosCredit.IsSwiped = !IsKeyin;
                        PosCredit.Track2 = Track2;
                        PosCredit.ACcountNum = ACcountNum;
                        PosCredit.ExpDate = ExpDate;
                        // Only the trimmed text "1" counts as void; any other stored value sends
                        // IsVoid false.
                        string isVoidText = dataTable.Rows[0]["IsVoid"].ToString().Trim();
                        PosCredit.IsVoid = (isVoidText == "1");
                        PosCredit.CardType = Convert.ToString(dataTable.Rows[0]["CardType"]);
                        PosCredit.TransactionIDVCode = Convert.ToString(dataTable.Rows[0]["TransactionIDVCode"]);
                        PosCredit.VarLenFIDValue = Convert.ToString(dataTable.Rows[0]["VarLenFIDValue"]);
                        // The stored operator id replaces the one InitData normalized. An empty,
                        // non-numeric or below-1 value becomes 001, because Convert.ToInt32 throws
                        // on the first two and the check catches the third.
                        PosCredit.OperatorID = Convert.ToString(dataTable.Rows[0]["OperatorID"]);
                        try
                        {
                            if (Convert.ToInt32(dataTable.Rows[0]["OperatorID"]) < 1)
                            {
                                PosCredit.OperatorID = "001";
                            }
                        }
                        catch
                        {
                            PosCredit.OperatorID = "001";
                        }
                        PosCredit.SessionContext = SessionContext;
                        // Cleared before the call so that an exception from Settlement leaves the
                        // session marked closed. Otherwise it takes the gateway's status, which
                        // decides whether later captures and BatchEndSession may run.
                        SessionStatus = false;
                        PosCredit.Settlement();
                        SessionStatus = PosCredit.SessionStatus;
                        IpnMessage = PosCredit.ipnMessage;
                        ApprovalCode = PosCredit.ApprovalCode;
                        StatusCode = PosCredit.StatusCode;
                        StatusMessage = PosCredit.StatusMessage;
                        TransactionIDVCode = PosCredit.TransactionIDVCode;
                        VarLenFIDValue = PosCredit.VarLenFIDValue;
                        AuthCode = PosCredit.AuthCode;
                        Result = PosCredit.Result;
                        GlobalFunctions.WriteWarningLog(IpnMessage);
                        if (CNN.ShowTransIPN)
                        {
                            MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                        }
                        GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                        {
                "End Credit Capture:Result:",
                            Result.ToString(),
                            "|Status Code:",
                            StatusCode,
                            "|Status Message:",
                            StatusMessage,
                            "|TransactionId:",
                            AuthCode
                        }));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    MessageBox.Show("There is no record to be captured!!");
                }
                // The connection is closed after both the found and not-found paths. The early
                // return for a missing auth code leaves before this line.
                dbConnection.Close();
                return;
            }
            // Without an open session nothing is read or sent; only Result false, an optional
            // dialog and a log line come out.
            Result = false;
            if (CNN.ShowTransIPN)
            {
                MessageBox.Show("Response Message:\r\nCredit Capture:Fail.Session Error", "Status Message:Session Error");
            }
            GlobalFunctions.WriteWarningLog("End Credit Capture:Result:Fail.Session Error");
        }

        /// <summary>
        /// Reverses the transaction stored under InvoiceID. It copies that row's card data into a
        /// ReturnReady row under InvoiceID2, sends Reversals with the original auth code, and
        /// records Return or Return Failure on the InvoiceID2 row.
        /// </summary>
        public void ReturnById()
        {
            InitData();
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            string cmdText = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult,Track2,TransactionIDVCode,VarLenFIDValue from credittransinfomps where InvoiceID =" + InvoiceID;
            DataTable dataTable = new DataTable();
            dataTable = GlobalLib.TableFill(dbConnection, cmdText, null);
            if (dataTable.Rows.Count > 0)
            {
                CardType = Convert.ToString(dataTable.Rows[0]["CardType"]);
                // The AMEX refusal uses the stored card type, not the caller's, and leaves both
                // rows untouched.
                if (CardType == "AMEX")
                {
                    GlobalFunctions.WriteWarningLog("American Express NOT Support Reversal.");
                    MessageBox.Show("American Express NOT Support Reversal.");
                }
                else
                {
                    TripleDES tripleDES = new TripleDES();
                    try
                    {
                        AuthCode = Convert.ToString(dataTable.Rows[0]["AuthCode"]);
                        IsKeyin = (Convert.ToString(dataTable.Rows[0]["Track2"]).Trim() == "");
                        // This path rebuilds Track2 from the stored card data, because the stored
                        // column may hold only a marker, as PreSaveDate writes.
                        ACcountNum = tripleDES.Decrypt(Convert.ToString(dataTable.Rows[0]["AcctNo"]));
                        ExpDate = Convert.ToString(dataTable.Rows[0]["ExpDate"]);
                        // Keyed cards get an empty Track2. Swiped ones get card number '=' YYMM,
                        // rebuilt from the stored MMYY expiry as in Capture.
                        Track2 = (IsKeyin ? "" : ACcountNum + "=" + ExpDate.Substring(2, 2) + ExpDate.Substring(0, 2));
                        string operatorId = Convert.ToString(dataTable.Rows[0]["OperatorID"]);
                        // A stored operator id of "" or "0" becomes 001 here. A non-numeric or
                        // negative one is caught by the check below, so the unquoted value in the
                        // SQL is always numeric.
                        operatorId = ((operatorId == "" || operatorId == "0") ? "001" : operatorId);
                        try
                        {
                            if (Convert.ToInt32(operatorId) < 1)
                            {
                                operatorId = "001";
                            }
                        }
                        catch
                        {
                            operatorId = "001";
                        }
                        // The stored CVV column holds encrypted text, or an empty string when
                        // PreSaveDate ran without CNN.IPNSaveCvv. This trimmed value is copied to
                        // the new row and to the gateway as it is.
                        CVVData = Convert.ToString(dataTable.Rows[0]["CVVData"]).Trim();
                        string storedRecordNo = Convert.ToString(dataTable.Rows[0]["RecordNo"]);
                        string storedAvsAddress = Convert.ToString(dataTable.Rows[0]["AvsAddress"]);
                        string storedAvsZip = Convert.ToString(dataTable.Rows[0]["AvsZip"]);
                        TransactionIDVCode = Convert.ToString(dataTable.Rows[0]["TransactionIDVCode"]);
                        VarLenFIDValue = Convert.ToString(dataTable.Rows[0]["VarLenFIDValue"]);
                        double authorizedAmount = Convert.ToDouble(dataTable.Rows[0]["AmountAuthorize"]);
                        GlobalFunctions.WriteWarningLog("Begin Credit Return:AuthCode:" + AuthCode);
                        // Checks whether the return row already exists so the same InvoiceID2 is
                        // updated rather than inserted twice.
                        cmdText = "select InvoiceID from credittransinfomps where InvoiceID = " + InvoiceID2;
                        DataTable dataTable2 = GlobalLib.TableFill(dbConnection, cmdText, null);
                        if (dataTable2.Rows.Count > 0)
                        {
                            // The return row takes AmountPurchase from the caller's field for both
                            // amount columns, with gratuity 0. Zip and record number come from the
                            // original row, and AvsAddress from the caller's field.
                            cmdText = string.Concat(new object[]
                            {
                        "update  credittransinfomps  set AcctNo = '",
                        tripleDES.Encrypt(ACcountNum),
                        "', ExpDate = '",
                        SqlEscape(ExpDate),
                        "', CardType = '",
                        SqlEscape(CardType),
                        "', AmountAuthorize = '",
                        AmountPurchase,
                        "', AmountPurchase = '",
                        AmountPurchase,
                        "', AmountGratuity = '0',TimStamp = current_timestamp,AvsZip ='",
                        SqlEscape(storedAvsZip),
                        "'  ,TranCode = 'ReturnReady', RecordNo = '",
                        SqlEscape(storedRecordNo),
                        "', OperatorID = ",
                        operatorId,
                        ",Track2 = '",
                        (IsKeyin ? "" : tripleDES.Encrypt(Track2)),
                        "',CVVData = '",
                        SqlEscape(CVVData),
                        "',AvsAddress = '",
                        SqlEscape(AvsAddress),
                        "', TransactionIDVCode = '",
                        SqlEscape(TransactionIDVCode),
                        "',VarLenFIDValue = '",
                        SqlEscape(VarLenFIDValue),
                        "'  where InvoiceID = ",
                        InvoiceID2.ToString()
                            });
                            GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        }
                        else
                        {
                            // A new return row starts with isVoid 0 and TranCode ReturnReady.
                            // UpdateResponseDate later changes the TranCode to Return, which makes
                            // the row visible to Capture.
                            cmdText = string.Concat(new string[]
                            {
                   "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, RecordNo, OperatorID,Track2,cvvdata,AvsAddress,TransactionIDVCode,VarLenFIDValue,isVoid) values(",
                             InvoiceID2.ToString(),
                             ",'",
                            tripleDES.Encrypt(ACcountNum),
                            "','",
                             SqlEscape(ExpDate),
                            "','",
                             SqlEscape(CardType),
                            "','",
                            AmountPurchase.ToString(),
                            "','",
                            AmountPurchase.ToString(),
                            "',0 ,current_timestamp,'",
                             SqlEscape(storedAvsZip),
                            "','ReturnReady','",
                            SqlEscape(storedRecordNo),
                            "',",
                            operatorId,
                            ",'",
                            (IsKeyin ? "" : tripleDES.Encrypt(Track2)),
                            "','",
                            SqlEscape(CVVData),
                            "','",
                            SqlEscape(AvsAddress),
                            "','",
                             SqlEscape(TransactionIDVCode),
                            "','",
                             SqlEscape(VarLenFIDValue),
                            "',0)"
                            });
                            GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        }
                        // This CNN.SureCreditIPN call, given the invoice, the encrypted card
                        // number and the SQL just run, follows every card-row write in this class:
                        // PreSaveDate, Refunds, and both return paths.
                        CNN.SureCreditIPN(InvoiceID2, tripleDES.Encrypt(ACcountNum), cmdText);
                        // With no stored CVV, the gateway's Cvv2Presence is set to 2. Otherwise it
                        // keeps the caller's value that InitData copied.
                        if (CVVData == "")
                        {
                            PosCredit.Cvv2Presence = "2";
                        }
                        // The original transaction's auth code goes to the gateway as AuthCode.
                        // fullRecersal passes it as ApprovalCode instead.
                        PosCredit.AuthCode = AuthCode;
                        PosCredit.IsKeyin = IsKeyin;
                        PosCredit.IsSwiped = !IsKeyin;
                        PosCredit.Track2 = Track2;
                        PosCredit.ACcountNum = ACcountNum;
                        PosCredit.ExpDate = ExpDate;
                        PosCredit.CardType = CardType;
                        PosCredit.CvvData = CVVData;
                        PosCredit.TransactionIDVCode = TransactionIDVCode;
                        PosCredit.VarLenFIDValue = VarLenFIDValue;
                        PosCredit.OperatorID = operatorId;
                        PosCredit.Reversals();
                        IpnMessage = PosCredit.ipnMessage;
                        GlobalFunctions.WriteWarningLog(IpnMessage);
                        ApprovalCode = PosCredit.ApprovalCode;
                        StatusCode = PosCredit.StatusCode;
                        StatusMessage = PosCredit.StatusMessage;
                        AuthCode = PosCredit.AuthCode;
                        Result = PosCredit.Result;
                        // Both outcomes are written to InvoiceID2. Success also closes and
                        // captures the return row through the raw SET text, and the original row
                        // is left unchanged.
                        if (Result)
                        {
                            UpdateResponseDate("Return", AuthCode, " IsCloseBatch = true ,IsCaptured = true ");
                        }
                        else
                        {
                            UpdateResponseDate("Return Failure", "", "");
                        }
                        if (CNN.ShowTransIPN)
                        {
                            MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                        }
                        GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                        {
                     "End Credit Return:Result:",
                            Result.ToString(),
                            "|Status Code:",
                            StatusCode,
                            "|Status Message:",
                            StatusMessage,
                            "|TransactionId:",
                            AuthCode
                        }));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            else
            {
                MessageBox.Show("There is no record to be Return!!");
            }
            dbConnection.Close();
        }

        /// <summary>
        /// Full reversal of the InvoiceID transaction. Unlike ReturnById, it does not refuse AMEX
        /// and it refunds the original authorized amount. It stores the literal fullRecersal in the
        /// new row's Track2 column, and on success also marks the original row as settled.
        /// </summary>
        public void fullRecersal()
        {
            InitData();
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            string cmdText = "Select InvoiceID,AcctNo,ExpDate,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult,Track2,TransactionIDVCode,VarLenFIDValue from credittransinfomps where InvoiceID =" + InvoiceID;
            DataTable dataTable = new DataTable();
            dataTable = GlobalLib.TableFill(dbConnection, cmdText, null);
            if (dataTable.Rows.Count > 0)
            {
                CardType = Convert.ToString(dataTable.Rows[0]["CardType"]);
                TripleDES tripleDES = new TripleDES();
                try
                {
                    AuthCode = Convert.ToString(dataTable.Rows[0]["AuthCode"]);
                    IsKeyin = (Convert.ToString(dataTable.Rows[0]["Track2"]).Trim() == "");
                    ACcountNum = tripleDES.Decrypt(Convert.ToString(dataTable.Rows[0]["AcctNo"]));
                    ExpDate = Convert.ToString(dataTable.Rows[0]["ExpDate"]);
                    if (!IsKeyin)
                    {
                        // For a keyed card, Track2 is not cleared, so the gateway gets whatever
                        // Track2 held after InitData.
                        Track2 = ACcountNum + "=" + ExpDate.Substring(2, 2) + ExpDate.Substring(0, 2);
                    }
                    string operatorId = Convert.ToString(dataTable.Rows[0]["OperatorID"]);
                    operatorId = ((operatorId == "" || operatorId == "0") ? "001" : operatorId);
                    try
                    {
                        if (Convert.ToInt32(operatorId) < 1)
                        {
                            operatorId = "001";
                        }
                    }
                    catch
                    {
                        operatorId = "001";
                    }
                    CVVData = Convert.ToString(dataTable.Rows[0]["CVVData"]).Trim();
                    string storedRecordNo = Convert.ToString(dataTable.Rows[0]["RecordNo"]);
                    string storedAvsAddress = Convert.ToString(dataTable.Rows[0]["AvsAddress"]);
                    string storedAvsZip = Convert.ToString(dataTable.Rows[0]["AvsZip"]);
                    TransactionIDVCode = Convert.ToString(dataTable.Rows[0]["TransactionIDVCode"]);
                    VarLenFIDValue = Convert.ToString(dataTable.Rows[0]["VarLenFIDValue"]);
                    // AmountPurchase is replaced with the original row's authorized amount, so the
                    // return row and the gateway both use that amount. For example, an original
                    // authorized at 25 gives a return row of 25 and 25 with gratuity 0.
                    AmountPurchase = Convert.ToDouble(dataTable.Rows[0]["AmountAuthorize"]);
                    GlobalFunctions.WriteWarningLog("Begin Credit Return:AuthCode:" + AuthCode);
                    cmdText = "select InvoiceID from credittransinfomps where InvoiceID = " + InvoiceID2;
                    DataTable dataTable2 = GlobalLib.TableFill(dbConnection, cmdText, null);
                    if (dataTable2.Rows.Count > 0)
                    {
                        // The Track2 column gets the text fullRecersal instead of encrypted track
                        // data. Because that text is not empty, Capture later treats the row as
                        // swiped and rebuilds a track string from the stored card number and
                        // expiry.
                        cmdText = string.Concat(new object[]
                        {
                        "update  credittransinfomps  set AcctNo = '",
                        tripleDES.Encrypt(ACcountNum),
                        "', ExpDate = '",
                        SqlEscape(ExpDate),
                        "', CardType = '",
                        SqlEscape(CardType),
                        "', AmountAuthorize = '",
                        AmountPurchase,
                        "', AmountPurchase = '",
                        AmountPurchase,
                        "', AmountGratuity = '0',TimStamp = current_timestamp,AvsZip ='",
                        SqlEscape(storedAvsZip),
                        "'  ,TranCode = 'ReturnReady', RecordNo = '",
                        SqlEscape(storedRecordNo),
                        "', OperatorID = ",
                        operatorId,
                        ",Track2 = '",
                        "fullRecersal","',CVVData = '",
                        SqlEscape(CVVData),
                        "',AvsAddress = '",
                        SqlEscape(AvsAddress),
                        "', TransactionIDVCode = '",
                        SqlEscape(TransactionIDVCode),
                        "',VarLenFIDValue = '",
                        SqlEscape(VarLenFIDValue),
                        "'  where InvoiceID = ",
                        InvoiceID2.ToString()
                            });
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                    }
                    else
                    {
                        // Same insert as ReturnById except for the Track2 text. The amounts are
                        // the original's authorized amount loaded above.
                        cmdText = string.Concat(new string[]
                        {
                           "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, RecordNo, OperatorID,Track2,cvvdata,AvsAddress,TransactionIDVCode,VarLenFIDValue,isVoid) values(",
                             InvoiceID2.ToString(),
                             ",'",
                            tripleDES.Encrypt(ACcountNum),
                            "','",
                             SqlEscape(ExpDate),
                            "','",
                             SqlEscape(CardType),
                            "','",
                            AmountPurchase.ToString(),
                            "','",
                            AmountPurchase.ToString(),
                            "',0 ,current_timestamp,'",
                             SqlEscape(storedAvsZip),
                            "','ReturnReady','",

                            SqlEscape(storedRecordNo),
                            "',",
                            operatorId,
                            ",'",
                            "fullRecersal",
                            "','",
                            SqlEscape(CVVData),
                            "','",
                            SqlEscape(AvsAddress),
                            "','",
                             SqlEscape(TransactionIDVCode),
                            "','",
                             SqlEscape(VarLenFIDValue),
                            "',0)"
                        });
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                    }
                    CNN.SureCreditIPN(InvoiceID2, tripleDES.Encrypt(ACcountNum), cmdText);
                    if (CVVData == "")
                    {
                        PosCredit.Cvv2Presence = "2";
                    }
                    // The original auth code goes to the gateway's ApprovalCode. The gateway's
                    // AuthCode still holds the caller's value that InitData copied before AuthCode
                    // was reloaded.
                    PosCredit.ApprovalCode = AuthCode;
                    PosCredit.IsKeyin = IsKeyin;
                    PosCredit.IsSwiped = !IsKeyin;
                    PosCredit.Track2 = Track2;
                    PosCredit.ACcountNum = ACcountNum;
                    PosCredit.ExpDate = ExpDate;
                    PosCredit.CardType = CardType;
                    PosCredit.CvvData = CVVData;
                    PosCredit.TransactionIDVCode = TransactionIDVCode;
                    PosCredit.VarLenFIDValue = VarLenFIDValue;
                    PosCredit.OperatorID = operatorId;
                    PosCredit.Reversals();
                    IpnMessage = PosCredit.ipnMessage;
                    GlobalFunctions.WriteWarningLog(IpnMessage);
                    ApprovalCode = PosCredit.ApprovalCode;
                    StatusCode = PosCredit.StatusCode;
                    StatusMessage = PosCredit.StatusMessage;
                    AuthCode = PosCredit.AuthCode;
                    Result = PosCredit.Result;
                    // On success, the original row is closed, captured and renamed PreAuthCapture,
                    // which keeps it out of Capture's query. Only then is the return row under
                    // InvoiceID2 marked Return.
                    if (Result)
                    {
                        cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true,TranCode ='PreAuthCapture'  where InvoiceID = " + InvoiceID;
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        UpdateResponseDate("Return", AuthCode, " IsCloseBatch = true ,IsCaptured = true ");
                    }
                    else
                    {
                        UpdateResponseDate("Return Failure", "", "");
                    }
                    if (CNN.ShowTransIPN)
                    {
                        MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                    }
                    GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                    {
                     "End Credit Return:Result:",
                            Result.ToString(),
                            "|Status Code:",
                            StatusCode,
                            "|Status Message:",
                            StatusMessage,
                            "|TransactionId:",
                            AuthCode
                    }));
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                MessageBox.Show("There is no record to be Return!!");
            }
            dbConnection.Close();
        }

        /// <summary>
        /// Records a refund without contacting the gateway. It inserts a Return row under
        /// InvoiceID2 built from the caller's card fields and AmountPurchase, with fixed status
        /// text and Result true, unless the database call throws.
        /// </summary>
        public void Refunds()
        {
            InitData();
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            TripleDES tripleDES = new TripleDES();
            try
            {
                IpnMessage = "Refunds:";
                StatusCode = "0";
                StatusMessage = "Refunds.";
                TransactionIDVCode = "Refunds";
                VarLenFIDValue = "";
                Result = true;
                GlobalFunctions.WriteWarningLog("Begin Credit Refunds:");
                // The insert has no AuthCode, and Capture accepts that only because the row's
                // TranCode is Return. TransactionIDVCode is stored as the text Refunds, which was
                // set just above.
                string insertSql = string.Concat(new object[]
                {
            "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp,  TranCode, CVVData,TransactionIDVCode,VarLenFIDValue,isVoid ) values(",
                    InvoiceID2,
                    ",'",
                    tripleDES.Encrypt(ACcountNum),
                    "','",
                    SqlEscape(ExpDate),
                    "','",
                    SqlEscape(CardType),
                    "','",
                    AmountPurchase,
                    "','",
                    AmountPurchase,
                    "',0 ,current_timestamp,'Return','",
                    SqlEscape(CVVData),
                    "','",
                    SqlEscape(TransactionIDVCode),
                    "','",
                    SqlEscape(VarLenFIDValue),
                    "',0)"
                });
                GlobalLib.UpdateDB(dbConnection, insertSql, null);
                CNN.SureCreditIPN(InvoiceID2, tripleDES.Encrypt(ACcountNum), insertSql);
                GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                {
            "End Credit Refunds:Result:",
                    Result.ToString(),
                    "|Status Code:",
                    StatusCode,
                    "|Status Message:",
                    StatusMessage
                }));
            }
            catch (Exception ex)
            {
                // A database failure is the only way Refunds reports false.
                Result = false;
                MessageBox.Show(ex.Message);
            }
            dbConnection.Close();
        }

        public void JustReturn()
        {

        }

        /// <summary>
        /// Opens a batch session on the gateway and keeps the returned SessionContext and
        /// SessionStatus. Capture and BatchEndSession rely on both, so this must run before them in
        /// each batch.
        /// </summary>
        public void BatchHeadSession()
        {
            InitData();
            try
            {
                GlobalFunctions.WriteWarningLog("Begin Credit BatchHead .");
                // Cleared first so an exception from the gateway leaves no open session.
                SessionStatus = false;
                PosCredit.BatchHeadSession();
                SessionContext = PosCredit.SessionContext;
                IpnMessage = PosCredit.ipnMessage;
                SessionStatus = PosCredit.SessionStatus;
                StatusCode = PosCredit.StatusCode;
                StatusMessage = PosCredit.StatusMessage;
                Result = PosCredit.Result;
                GlobalFunctions.WriteWarningLog(IpnMessage);
                if (CNN.ShowTransIPN)
                {
                    MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                }
                GlobalFunctions.WriteWarningLog("End Credit BatchHead.");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes the batch session on the gateway. If the close succeeds, it updates the table so
        /// that every row is settled.
        /// </summary>
        public void BatchEndSession()
        {
            if (SessionStatus)
            {
                InitData();
                try
                {
                    GlobalFunctions.WriteWarningLog("Begin Credit BatchEnd .");
                    PosCredit.SessionContext = SessionContext;
                    // Cleared before the call, so after an exception the session counts as closed
                    // and another BatchEndSession or Capture will refuse to run.
                    SessionStatus = false;
                    PosCredit.BatchCloseSession();
                    SessionStatus = PosCredit.SessionStatus;
                    IpnMessage = PosCredit.ipnMessage;
                    StatusCode = PosCredit.StatusCode;
                    StatusMessage = PosCredit.StatusMessage;
                    Result = PosCredit.Result;
                    GlobalFunctions.WriteWarningLog(IpnMessage);
                    if (Result)
                    {
                        IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
                        // The void renames run first. Otherwise the update at the PreAuthCapture
                        // step would also turn voided Sale and PreAuth rows into PreAuthCapture.
                        // For example, an unclosed voided Sale becomes VoidSale, while an ordinary
                        // Sale becomes PreAuthCapture.
                        string cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true ,trancode =  'VoidSale'    where  isVoid = 1 and IsCloseBatch = 0 and trancode = 'Sale'";
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true ,trancode =  'VoidPreAuth'    where  isVoid = 1 and IsCloseBatch = 0 and trancode = 'PreAuth'";
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true ,trancode =  'VoidReturn'    where  isVoid = 1 and IsCloseBatch = 0 and trancode = 'Return'";
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        // Unlike the void updates, this one and the next apply to all matching
                        // rows, whatever their IsCloseBatch value.
                        cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true ,trancode = 'PreAuthCapture'  where  trancode = 'PreAuth'    or trancode = 'Sale' ";
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        cmdText = "update  credittransinfomps  set  IsCloseBatch = true ,IsCaptured = true   where  trancode = 'Return'  ";
                        GlobalLib.UpdateDB(dbConnection, cmdText, null);
                        dbConnection.Close();
                    }
                    // The dialog and closing log appear whether or not the close succeeded. Only
                    // the database updates depend on Result.
                    if (CNN.ShowTransIPN)
                    {
                        MessageBox.Show("Response Message:\r\n" + IpnMessage, "Status Message:" + StatusMessage + "   Status Code:" + StatusCode);
                    }
                    GlobalFunctions.WriteWarningLog("End Credit BatchEnd.");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                Result = false;
                if (CNN.ShowTransIPN)
                {
                    MessageBox.Show("Response Message:\r\nCredit BatchEnd:Fail.Session Error", "Status Message:Session Error");
                }
                GlobalFunctions.WriteWarningLog("End Credit BatchEnd.Session Error");
            }
        }

        /// <summary>
        /// Builds the error text into responseDetail, logs it, and shows it in a modal error box.
        /// </summary>
        public void ErrorLog(Exception ex)
        {
            responseDetail = "Error Processing Credit transaction:  " + ex.Message;
            GlobalFunctions.WriteWarningLog("Error Message:" + responseDetail);
            MessageBox.Show(responseDetail, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Writes or overwrites the row for this transaction with TranCode DateReady before the
        /// gateway is contacted. The row is keyed by InvoiceID2 when TransModel is Return and by
        /// InvoiceID otherwise.
        /// </summary>
        public void PreSaveDate(string TransModel)
        {
            TripleDES tripleDES = new TripleDES();
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            // Only a marker is stored in Track2: "Swiped" when track data is present, or an empty
            // string when keyed. The return paths therefore rebuild track text from the card
            // number and expiry.
            string track2Marker = (Track2 == "") ? "" : "Swiped";
            string encryptedCvv = "";
            // The CVV is stored only when CNN.IPNSaveCvv is set, and then encrypted. Otherwise an
            // empty string is written.
            if (CNN.IPNSaveCvv)
            {
                encryptedCvv = tripleDES.Encrypt(CVVData);
            }
            int invoice_id;
            if (TransModel == "Return")
            {
                invoice_id = InvoiceID2;
            }
            else
            {
                invoice_id = InvoiceID;
            }
            // Looking the row up first lets a retried attempt on the same invoice overwrite its
            // row instead of adding a second one.
            string cmdText = "select InvoiceID from credittransinfomps where InvoiceID = " + invoice_id;
            DataTable dataTable = GlobalLib.TableFill(dbConnection, cmdText, null);
            try
            {
                // OperatorID is concatenated into the SQL without quotes, so a non-numeric or
                // below-1 value is replaced with 001 to keep the statement valid.
                if (Convert.ToInt32(OperatorID) < 1)
                {
                    OperatorID = "001";
                }
            }
            catch
            {
                OperatorID = "001";
            }
            if (dataTable.Rows.Count > 0)
            {
                // Cvv2Presence is stored in the AcqRefData column. The gratuity is formatted with
                // the 0.00 pattern, while the other amounts use the plain ToString text.
                cmdText = string.Concat(new object[]
                {
            "update  credittransinfomps  set AcctNo = '",
                    tripleDES.Encrypt(ACcountNum),
                    "', ExpDate = '",
                    SqlEscape(ExpDate),
                    "', CardType = '",
                    SqlEscape(CardType),
                    "', AmountPurchase = '",
                    AmountPurchase.ToString(),
                    "', AmountAuthorize = '",
                    AmountAuthorize.ToString(),
                    "', AmountGratuity = '",
                    GlobalFunctions.StringFormat(AmountGratuity, "0.00"),
                    "',TimStamp = current_timestamp, AvsZip ='",
                    SqlEscape(AvsZip),
                    "', TranCode = 'DateReady', RecordNo = '",
                    SqlEscape(RecordNo),
                    "', OperatorID = ",
                    OperatorID,
                    ",Track2 = '",
                    track2Marker,
                    "',CVVData = '",
                    encryptedCvv,
                    "',AvsAddress = '",
                    SqlEscape(AvsAddress),
                    "',AcqRefData = '",
                    SqlEscape(Cvv2Presence),
                    "', TransactionIDVCode = '",
                    SqlEscape(TransactionIDVCode),
                    "',VarLenFIDValue = '",
                    SqlEscape(VarLenFIDValue),
                    "'  where InvoiceID = ",
                    invoice_id.ToString()
                });
                GlobalLib.UpdateDB(dbConnection, cmdText, null);
            }
            else
            {
                // The insert writes the gratuity as an unquoted number and starts the row with
                // isVoid 0.
                cmdText = string.Concat(new string[]
                {
                   "insert into credittransinfomps(InvoiceID, AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, RecordNo, OperatorID,Track2,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid) values(",
                    invoice_id.ToString(),
                    ",'",
                    tripleDES.Encrypt(ACcountNum),
                    "','",
                    SqlEscape(ExpDate),
                    "','",
                    SqlEscape(CardType),
                    "','",
                    AmountPurchase.ToString(),
                    "','",
                    AmountAuthorize.ToString(),
                    "',",
                    GlobalFunctions.StringFormat(AmountGratuity, "0.00"),
                    " ,current_timestamp,'",
                    SqlEscape(AvsZip),
                    "','DateReady','",
                    SqlEscape(RecordNo),
                    "',",
                    OperatorID,
                    ",'",
                    track2Marker,
                    "','",
                    encryptedCvv,
                    "','",
                    SqlEscape(AvsAddress),
                    "','",
                    SqlEscape(Cvv2Presence),
                    "','",
                    SqlEscape(TransactionIDVCode),
                    "','",
                    SqlEscape(VarLenFIDValue),
                    "',0)"
                });
                GlobalLib.UpdateDB(dbConnection, cmdText, null);
            }
            CNN.SureCreditIPN(invoice_id, tripleDES.Encrypt(ACcountNum), cmdText);
            dbConnection.Close();
        }

        /// <summary>
        /// Builds one UPDATE for the invoice chosen by TransModel. The SET list is, in order: the
        /// raw OtherSet text, then each non-empty value among the auth code, TransactionIDVCode,
        /// VarLenFIDValue and AcqRefData (each followed by a comma), then TranCode without a comma.
        /// For example, ("Sale", "A1", "") with only TransactionIDVCode "T" set gives: set AuthCode
        /// = 'A1', TransactionIDVCode = 'T', TranCode = 'Sale' where InvoiceID = InvoiceID.
        /// </summary>
        public void UpdateResponseDate(string TransModel, string strAuthCode, string OtherSet)
        {
            // The TranCode field takes the model name before the database write, even for the Fail
            // and Return Failure models.
            TranCode = TransModel;
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            string cmdText = "update credittransinfomps set ";
            if (OtherSet != "")
            {
                // OtherSet is inserted verbatim as SQL. The callers here pass " IsCloseBatch =
                // true ,IsCaptured = true " or an empty string.
                cmdText = cmdText + OtherSet + "  , ";
            }
            if (strAuthCode != "")
            {
                cmdText = cmdText + " AuthCode = '" + SqlEscape(strAuthCode) + "',";
            }
            if (TransactionIDVCode != "")
            {
                cmdText = cmdText + " TransactionIDVCode = '" + SqlEscape(TransactionIDVCode) + "',";
            }
            if (VarLenFIDValue != "")
            {
                cmdText = cmdText + " VarLenFIDValue = '" + SqlEscape(VarLenFIDValue) + "',";
            }
            if (AcqRefData != "")
            {
                cmdText = cmdText + " AcqRefData = '" + SqlEscape(AcqRefData) + "',";
            }
            if (TransModel != "")
            {
                // PreAuthInc is stored as PreAuth, but the choice below still targets InvoiceID2.
                if (TransModel == "PreAuthInc")
                {
                    cmdText += " TranCode = 'PreAuth' ";
                }
                else
                {
                    cmdText = cmdText + " TranCode = '" + SqlEscape(TransModel) + "' ";
                }
            }
            if (StatusMessage.IndexOf("partial approval:") != -1)
            {
                string partialAmountText = StatusMessage.Substring(StatusMessage.IndexOf("partial approval:") + 17);
                partialapproval = Convert.ToDouble(partialAmountText);
                cmdText = cmdText + ", AmountAuthorize = " + partialapproval.ToString(CultureInfo.InvariantCulture) + " ";
                cmdText = cmdText + ", AmountPurchase = " + partialapproval.ToString(CultureInfo.InvariantCulture) + " ";
            }
            else
            {
                partialapproval = 0.0;
            }
            cmdText += "   where InvoiceID = ";
            // Return, Return Failure, PreAuthInc and PreAuthIncFail update InvoiceID2. Every other
            // model updates InvoiceID.
            if (TransModel == "Return" || TransModel == "Return Failure" || TransModel == "PreAuthInc" || TransModel == "PreAuthIncFail")
            {
                cmdText = string.Concat(new object[]
                {
                    cmdText,
                    InvoiceID2
                });
            }
            else
            {
                cmdText = string.Concat(new object[]
                {
                    cmdText,
                    InvoiceID
                });
            }
            GlobalLib.UpdateDB(dbConnection, cmdText, null);
            // Only a successful Sale or PreAuth with an auth code is checked further. If no row
            // exists for InvoiceID, the UPDATE above changed nothing, so a full row carrying the
            // auth code is inserted instead.
            if (strAuthCode != "" && (TransModel == "PreAuth" || TransModel == "Sale"))
            {
                CNN.SureAuthCode(InvoiceID, strAuthCode, cmdText);
                cmdText = "select InvoiceID from credittransinfomps where InvoiceID = " + InvoiceID;
                DataTable dataTable = GlobalLib.TableFill(dbConnection, cmdText, null);
                if (dataTable.Rows.Count == 0)
                {
                    TripleDES tripleDES = new TripleDES();
                    string track2Marker = (Track2 == "") ? "" : "Swiped";
                    string encryptedCvv = "";
                    if (CNN.IPNSaveCvv)
                    {
                        encryptedCvv = tripleDES.Encrypt(CVVData);
                    }
                    GlobalFunctions.WriteWarningLog(string.Concat(new string[]
                    {
                        "Update Fail:AuthCode=",
                        strAuthCode,
                        " TranCode=",
                        TransModel,
                        " InvoiceID=",
                        InvoiceID.ToString(),
                        "  Not Found."
                    }));
                    // The inserted row also keeps the card number's last four characters in
                    // CClastfor. A card number shorter than four characters makes Substring throw
                    // here.
                    cmdText = string.Concat(new string[]
                    {
                        "insert into credittransinfomps(InvoiceID, CClastfor,AcctNo, ExpDate, CardType, AmountPurchase, AmountAuthorize, AmountGratuity,TimStamp, AvsZip, TranCode, RecordNo, OperatorID,Track2,cvvdata,AvsAddress,AcqRefData,TransactionIDVCode,VarLenFIDValue,isVoid,FirstName,LastName,AuthCode) values(",
                        InvoiceID.ToString(),
                        ",'",
                        ACcountNum.Substring(ACcountNum.Length - 4),
                        "', '",
                        tripleDES.Encrypt(ACcountNum),
                        "','",
                        SqlEscape(ExpDate),
                        "','",
                        SqlEscape(CardType),
                        "','",
                        AmountPurchase.ToString(),
                        "','",
                        AmountAuthorize.ToString(),
                        "',",
                        GlobalFunctions.StringFormat(AmountGratuity, "0.00"),
                        " ,current_timestamp,'",
                        SqlEscape(AvsZip),
                        "','",
                        SqlEscape(TransModel),
                        "','",
                        SqlEscape(RecordNo),
                        "',",
                        OperatorID,
                        ",'",
                        track2Marker,
                        "','",
                        encryptedCvv,
                        "','",
                        SqlEscape(AvsAddress),
                        "','",
                        SqlEscape(Cvv2Presence),
                        "','",
                        SqlEscape(TransactionIDVCode),
                        "','",
                        SqlEscape(VarLenFIDValue),
                        "',0,'",
                        SqlEscape(FirstName),"','",
                        SqlEscape(LastName),
                        "','",
                        SqlEscape(strAuthCode),
                        "' )"
                    });
                    GlobalLib.UpdateDB(dbConnection, cmdText, null);
                    // The logged SQL has all single quotes removed. The second Replace finds none
                    // left.
                    GlobalFunctions.WriteWarningLog("Retry Update Respons Sql:" + cmdText.Replace("'", "").Replace("'", ""));
                    CNN.SureAuthCode(InvoiceID, strAuthCode, cmdText);
                }
            }
            dbConnection.Close();
        }

        /// <summary>
        /// Parses a full swipe. It returns false when splitting on any of % ^ ? ; = gives fewer
        /// than 8 pieces. Otherwise it fills Track2, ACcountNum, ExpDate, the names and the card
        /// type. For example, %B&lt;pan&gt;^LAST/FIRST^2512?;&lt;pan&gt;=2512? splits into 8
        /// pieces; the name piece is the third, and the track after ';' is &lt;pan&gt;=2512.
        /// </summary>
        public bool ParseInfo(string Cardinfo)
        {
            string delimiters = "%^?;=";
            string[] fields = Cardinfo.Split(delimiters.ToCharArray());
            if (fields.Length >= 8)
            {
                string separator = ";";
                string[] tracks = Cardinfo.Split(separator.ToCharArray());
                string[] parts = null;
                string[] panAndExpiry = null;
                // The track is the text after the first ';'. Input that passes the count check but
                // has no ';' throws IndexOutOfRangeException here.
                string track2Text = tracks[1];
                char[] trimChars = new char[] { '?' };
                // Trailing '?' characters are trimmed, and any '?' left inside the track cuts the
                // text at that point.
                Track2 = track2Text.TrimEnd(trimChars);
                if (Track2.IndexOf("?") != -1)
                {
                    separator = "?";
                    parts = Track2.Split(separator.ToCharArray());
                    Track2 = parts[0];
                }
                separator = "=";
                panAndExpiry = Track2.Split(separator.ToCharArray());
                ACcountNum = panAndExpiry[0];
                // The track's YYMM becomes MMYY. For example, 2512 gives ExpDate 1225. An expiry
                // piece shorter than four characters throws.
                ExpDate = panAndExpiry[1].Substring(2, 2) + panAndExpiry[1].Substring(0, 2);
                separator = "/ ";
                // The name piece is split on '/' or space. The first part becomes LastName and the
                // second, if any, FirstName. LAST/FIRST gives LastName LAST and FirstName FIRST.
                parts = fields[2].Split(separator.ToCharArray());
                LastName = parts[0];
                if (parts.Length > 1)
                {
                    FirstName = parts[1];
                }
                else
                {
                    FirstName = "";
                }
                getCardType(ACcountNum);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Picks CardType and paymentType from the card number's leading digits. It starts with
        /// AMEX and 3, then runs every check in order so the last match wins. A number starting
        /// with 4 gives VISA and 1, and 5 gives M/C and 2. Numbers shorter than four characters or
        /// with non-digit prefixes throw, because every check parses its prefix.
        /// </summary>
        public void getCardType(string strPAN)
        {
            CardType = "AMEX";
            paymentType = 3;
            if (Convert.ToInt16(strPAN.Substring(0, 1)) == 4)
            {
                CardType = "VISA";
                paymentType = 1;
            }
            if (Convert.ToInt16(strPAN.Substring(0, 1)) == 5)
            {
                CardType = "M/C";
                paymentType = 2;
            }
            // A two-digit prefix of 34 or 37 gives AMEX. Since AMEX is also the starting value,
            // any number that matches no check, for example one starting with 9, also ends as AMEX
            // with paymentType 3.
            if (Convert.ToInt16(strPAN.Substring(0, 2)) == 34 | Convert.ToInt16(strPAN.Substring(0, 2)) == 37)
            {
                CardType = "AMEX";
                paymentType = 3;
            }
            // The two-digit prefixes 30, 36, 38 and 39 give DISC and 4.
            if (Convert.ToInt16(strPAN.Substring(0, 2)) == 30 | Convert.ToInt16(strPAN.Substring(0, 2)) == 36 | Convert.ToInt16(strPAN.Substring(0, 2)) == 38 | Convert.ToInt16(strPAN.Substring(0, 2)) == 39)
            {
                CardType = "DISC";
                paymentType = 4;
            }
            // Four-digit prefixes from 3528 through 3589 give DISC. For example, 3530 lands here
            // after failing every earlier check.
            if (Convert.ToInt16(strPAN.Substring(0, 4)) >= 3528 && Convert.ToInt16(strPAN.Substring(0, 4)) <= 3589)
            {
                CardType = "DISC";
                paymentType = 4;
            }
            // The prefix 6011, or the three-digit prefixes 622, 628 and 726, give DISC.
            if (Convert.ToInt16(strPAN.Substring(0, 4)) == 6011 | Convert.ToInt16(strPAN.Substring(0, 3)) == 622 | Convert.ToInt16(strPAN.Substring(0, 3)) == 628 | Convert.ToInt16(strPAN.Substring(0, 3)) == 726)
            {
                CardType = "DISC";
                paymentType = 4;
            }
            // The three-digit prefix 625 is the only value strictly between 624 and 626.
            if (Convert.ToInt16(strPAN.Substring(0, 3)) > 624 & Convert.ToInt16(strPAN.Substring(0, 3)) < 626)
            {
                CardType = "DISC";
                paymentType = 4;
            }
            // The three-digit prefixes 645 through 658 give DISC.
            if (Convert.ToInt16(strPAN.Substring(0, 3)) > 644 & Convert.ToInt16(strPAN.Substring(0, 3)) < 659)
            {
                CardType = "DISC";
                paymentType = 4;
            }
        }

        /// <summary>
        /// Takes track 2 text alone: card number, '=' and YYMM. Unlike ParseInfo, it stores the
        /// whole input as Track2 without trimming it and sets neither the names nor the card type.
        /// Input of 8 or more characters without '=' throws when the expiry is read.
        /// </summary>
        public bool ParseInfoTrack2(string Cardinfo)
        {
            if (Cardinfo.Length >= 8)
            {
                Track2 = Cardinfo;
                string separator = "=";
                string[] panAndExpiry = Track2.Split(separator.ToCharArray());
                ACcountNum = panAndExpiry[0];
                ExpDate = panAndExpiry[1].Substring(2, 2) + panAndExpiry[1].Substring(0, 2);
                return true;
            }
            return false;
        }

        /// <summary>
        /// True until the month after the expiry month begins. The year is the current century plus
        /// the two YY digits. For example, ExpDate 1225 gives the 1st of month 12 of century+25,
        /// moved on to the 1st of month 1 of the next year, so the card counts as valid until then.
        /// A short or non-numeric ExpDate throws.
        /// </summary>
        public bool isValidExpDate
        {
            get
            {
                int year = 100 * (DateTime.Now.Year / 100) + int.Parse(ExpDate.Substring(2, 2));
                DateTime value = new DateTime(year, int.Parse(ExpDate.Substring(0, 2)), 1);
                value = value.AddMonths(1);
                return DateTime.Compare(DateTime.Now, value) < 0;
            }
        }

        /// <summary>
        /// Loads the five snapshot tables from one connection, in order: all rows, then PreAuth,
        /// Sale, PreAuthCapture and Return rows. It runs on the thread the constructor starts, so
        /// these fields fill in while the caller's operations are already running.
        /// </summary>
        public void InitDataBase()
        {
            IDbConnection dbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            string cmdText = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps";
            CreditTransInfoIPC = GlobalLib.TableFill(dbConnection, cmdText, null);
            cmdText = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'PreAuth'";
            CreditTransInfoIPCPreAuth = GlobalLib.TableFill(dbConnection, cmdText, null);
            cmdText = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'Sale'";
            CreditTransInfoIPCSale = GlobalLib.TableFill(dbConnection, cmdText, null);
            cmdText = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'PreAuthCapture'";
            CreditTransInfoIPCPreAuthCapture = GlobalLib.TableFill(dbConnection, cmdText, null);
            cmdText = "Select InvoiceID,AcctNo,ExpDate,Track2,CardType,AmountPurchase,AmountAuthorize,AmountGratuity,AmountTax,CVVData,AvsAddress,AvsZip,TranCode,AuthCode,AcqRefData,RecordNo,OperatorID,IsCaptured,IsVoid,AvsResult,RefNo,CVVResult from credittransinfomps where TranCode = 'Return'";
            CreditTransInfoIPCReturn = GlobalLib.TableFill(dbConnection, cmdText, null);
            dbConnection.Close();
        }
    }
}

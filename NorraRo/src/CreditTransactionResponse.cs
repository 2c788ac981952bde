/*
 * Carries the values of one credit transaction result as public fields; Gratuity and Tax start as
 * "0.00" and BatchNo as empty, while every other field keeps its type default until set.
 */
namespace NorraRo
{
    public class CreditTransactionResponse
    {
        public int InvoiceID;
        public string AcctNo;
        public string ExpDate;
        public string AvsZip;
        public string CardType;
        public string AmountPurchase;
        public string AmountAuthorize;
        public string TranCode;
        public string AuthCode;
        public string AcqRefData;
        public string RecordNo;
        public string AvsResult;
        public string CVVResult;
        public string RefNo;
        public string OperatorID;
        public int BatchItemCount;
        public double NetBatchTotal;
        public string Gratuity = "0.00";
        public string Tax = "0.00";
        public string BatchNo = "";
    }
}

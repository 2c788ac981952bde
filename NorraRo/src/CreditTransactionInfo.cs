/*
 * Groups one card transaction into a single object with only public fields and no logic, so any
 * caller reads and writes them directly. The fields hold the request inputs (card number, expiry,
 * CVV, AVS address and zip, customer and name), the values filled in afterwards (authorization,
 * amounts, references, AVS and CVV results), and the batch-close counts and totals. Strings
 * without an initializer start as null, and the counters and IDs start at zero.
 */
using System;

namespace NorraRo
{
    public class CreditTransactionInfo
    {
        public String AvsAddress = string.Empty;
        public String AvsZip = string.Empty;

        /// <summary>
        /// Starts as "Credit" unless a caller assigns another type.
        /// </summary>
        public string TranType = "Credit";
        public String ACcountNum = string.Empty;
        /// <summary>
        /// (char)0 is the null character, so cvv2 holds no digit until it is assigned; cvv2V is a
        /// separate string field.
        /// </summary>
        public Char cvv2 = (char)0;
        public String cvv2V;
        public String ExpDate;
        public int CustomerID = 0;
        public String FirstName;
        public String LastName;
        public String Address = string.Empty;
        public String ZipCode = string.Empty;
        public String Track2 = string.Empty;

        //returned value
        public String CVVData;
        public String CVVResult;
        public String AcqRefData;
        public double AmountAuthorize;
        public double AmountAuthorize2;
        public double AmountGratuity;
        public double AmountGratuity2;
        public double AmountPurchase;
        public double AmountPurchase2;
        public String AuthCode;
        public String AvsResult;
        public String CardType;
        public String RefNo;
        public String RefNo2;
        public String RecordNo;
        public String OperatorID;
        public int InvoiceID = 0;
        public int InvoiceID2 = 0;
        public String BatchNo = "";
        /// <summary>
        /// Starts as "Override" rather than empty.
        /// </summary>
        public String Duplicate = "Override";

        //returned result for batchclose
        public int BatchItemCount = 0;
        public double NetBatchTotal = 0;
        public int CreditPurchaseCount = 0;
        public double CreditPurchaseAmount = 0;
        public int CreditReturnCount = 0;
        public double CreditReturnAmount = 0;
        public int DebitPurchaseCount = 0;
        public double DebitPurchaseAmount = 0;
        public int DebitReturnCount = 0;
        public double DebitReturnAmount = 0;

    }
}

namespace CommonBase
{
    public partial class CNN
    {
        /// <summary>
        /// What a background check-and-retry thread (SureInvoice, SureCreditInfo, ...) needs: the
        /// statement to re-run and the keys of the row it must find.
        /// </summary>
        public struct SureData
        {
            public string sql;
            public int InvoiceID;
            public int OrderID;
            public string SubOrderID;
            public string CardNum;
            public string AuthCode;
        }
    }
}

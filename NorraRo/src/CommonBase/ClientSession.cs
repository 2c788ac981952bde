/*
 * Holds the state of one client session in a single mutable object: the current ticket, order,
 * table and waiter, a credit transaction type, the restaurant name with its address and contact
 * lines, and login, operator and print settings. Callers read and write the public fields and the
 * pass-through properties directly, with no validation. getCurrentLogicTime builds a day stamp
 * from the local clock.
 */
using System;

namespace CommonBase
{
    public sealed class ClientSession
    {
        public int TICKETID;
        public int ORDERID = -1;
        public string TABLEID = "";
        public string WAITERID = "";
        public int iCreditTransType = 1;
        public string restaurantName = "";
        public string restaurantAddrLine1 = "";
        public string restaurantAddrLine2 = "";
        public string restaurantAddrLine3 = "";
        public string restaurantAddrLine4 = "";
        public string restaurantContact1 = "";
        public string restaurantContact2 = "";
        public string restaurantContact3 = "";
        public string restaurantContact4 = "";

        private string loginId = "";
        private string operatorUserName = "";
        private int printingCopy = -1;
        private string printStartTime = "";
        private string printEndTime = "";

        public ClientSession()
        {
        }

        public string LoginId
        {
            get { return loginId; }
            set { loginId = value; }
        }

        public string OperatorUserName
        {
            get { return operatorUserName; }
            set { operatorUserName = value; }
        }

        public int PrintingCopy
        {
            get { return printingCopy; }
            set { printingCopy = value; }
        }

        public string PrintStartTime
        {
            get { return printStartTime; }
            set { printStartTime = value; }
        }

        public string PrintEndTime
        {
            get { return printEndTime; }
            set { printEndTime = value; }
        }

        /// <summary>
        /// Formats DateTime.Now in local time as eight digits (year, then month, then day), so the
        /// value changes at local midnight and sorts in date order when compared as a string.
        /// </summary>
        public string getCurrentLogicTime()
        {
            return string.Format("{0:yyyyMMdd}", DateTime.Now);
        }
    }
}

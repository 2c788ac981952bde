/*
 * Holds one client session's working state: the current order, table, waiter and ticket numbers,
 * the credit transaction mode, eight restaurant header text lines, the logged-in user and print
 * settings. Every member is a plain field or a pass-through property with no validation, so each
 * read returns exactly what was last stored. The only logic is getCurrentLogicTime, which formats
 * today's local date.
 */
using System;

namespace NorraRo
{
    public sealed class ClientSession
    {
        /// <summary>
        /// Defaults to -1 while TICKETID defaults to 0, so code testing for an unset value must use
        /// the matching default for each field.
        /// </summary>
        public int ORDERID=-1;//保存在客户的order号码
        public string TABLEID="";//保存在客户的tableid号码
        public string WAITERID = "";//保存在客户的waiterid号码        
        public int TICKETID=0;//邮购的ticketid号码        
        public int iCreditTransType = 1;// 1 for normal credit card trans; 0 for void credit card trans        
        // 餐厅信息
        public string restaurantName =  "";
        /// <summary>
        /// These eight lines start empty, and nothing in this class fills, checks or joins them.
        /// </summary>
        public string restaurantAddrLine1 = "";
        public string restaurantAddrLine2 = "";
        public string restaurantAddrLine3 = "";
        public string restaurantAddrLine4 = "";
        public string restaurantContact1 = "";
        public string restaurantContact2 = "";
        public string restaurantContact3 = "";        
        public string restaurantContact4 = "";

        

        //存储登陆用户
        private string loginId = "";
        /// <summary>
        /// The setter stores any value as given, including null, with no trimming.
        /// </summary>
        public string LoginId
        {
            get
            {
                return loginId;
            }
            set
            {
                {
                    loginId = value;
                }
            }
        }
        //存储登陆用户
        private string operatorUserName = "";
        /// <summary>
        /// Kept apart from LoginId; setting one never changes the other.
        /// </summary>
        public string OperatorUserName
        {
            get
            {
                return operatorUserName;
            }
            set
            {
                {
                    operatorUserName = value;
                }
            }
        }
        //存储Printer打印参数
        private int printingCopy = -1;
        /// <summary>
        /// Both times are kept as strings with no parsing or format check, so their format is
        /// whatever the caller stores.
        /// </summary>
        private string printStartTime = "";
        private string printEndTime = "";
        /// <summary>
        /// The backing field starts at -1, so a read before any assignment yields -1 rather than a
        /// copy count.
        /// </summary>
        public int PrintingCopy
        {
            get
            {
                return printingCopy;
            }
            set
            {
                {
                    printingCopy = value;
                }
            }
        }

        public string PrintStartTime
        {
            get
            {
                return printStartTime;
            }
            set
            {
                {
                    printStartTime = value;
                }
            }
        }

        public string PrintEndTime
        {
            get
            {
                return printEndTime;
            }
            set
            {
                {
                    printEndTime = value;
                }
            }
        }

        //存储系统时间
        public string getCurrentLogicTime()
        {
            // Uses the local clock rather than UTC, so the result changes at local midnight.
            DateTime dtNow = DateTime.Now;
            // The result is eight digits: year, then zero-padded month and day, with no separators
            // or time part, so these strings sort in date order.
            return String.Format("{0:yyyyMMdd}", dtNow);
        }

        
    }
}

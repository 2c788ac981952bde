using System.Data;
using System.Runtime.InteropServices;

namespace NorraRo
{
    /// <summary>
    /// What the pole display shows: the item line (type and price), the total, and on the payment
    /// screens the amount given and whether change is due ("Change").
    /// </summary>
    public struct DisplayData
    {
        public string type;
        public double price;
        public string total;
        public string inputAmount;
        public string changeTag;
    }

    /// <summary>
    /// A text for one port, handed to the thread that writes it.
    /// </summary>
    public struct putData
    {
        public string port;
        public string data;
    }

    /// <summary>
    /// What a print thread of the order and payment screens needs: the order lines (or the rows of
    /// the orders paid together), the invoice and card holder for the receipt, and what to print.
    /// </summary>
    public struct PrintData
    {
        public bool IsOrderPaid;
        public DataTable printDataTable;
        public DataRow[] printDataRows;
        public int InvoiceID;
        public string CreditHolder;
        public bool isPrintAll;
    }

    /// <summary>
    /// Spooler reply of AddJob (level 1): the spool file to write and the job to schedule.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct ADDJOB_INFO_1
    {
        public string lpPath;
        public int JobID;
    }

    /// <summary>
    /// NetBIOS control block of Win32API.Netbios; nothing calls it.
    /// </summary>
    public struct NCB
    {
    }
}

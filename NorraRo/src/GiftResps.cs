/*
 * Parses host reply strings for gift-card requests into public fields, with one class per reply
 * kind. Each saveCredinfo splits the reply on '>' and reads fixed positions: the response
 * indicator at index 1 and a six-character auth code at index 12 of the first segment, then
 * amounts, balances and footer lines from later segments. Money values skip the first seven
 * characters of their segment, the length of labels such as "BAL  $=" held in the classes. No
 * length or count checks are made, so a reply shorter than the expected layout throws.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Reads a two-segment reply: the indicator and auth code from the first segment, the balance
    /// from the second.
    /// </summary>
    public class GiftReIssueResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string CardBalance;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private string VerbalResp2 = "CARD REISSUED";
        private char DispWindInd = Convert.ToChar(">");

        public GiftReIssueResp()
        {
            VerbalResp1 = "BAL  $=";

            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
        }
        /// <summary>
        /// Example: "0Y0000000000ABC123&gt;BAL  $=25.00" splits into "0Y0000000000ABC123" and "BAL
        /// $=25.00", which gives RespInd 'Y', AuthCode "ABC123" and CardBalance "25.00".
        /// </summary>
        public void saveCredinfo(string infoStr)
        {

            string AA = infoStr;
            string[] BB;
            // Split keeps empty segments, so adjacent '>' characters still count as separate
            // positions and later indices do not shift.
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            // Needs a first segment of at least 18 characters; a shorter one throws
            // ArgumentOutOfRangeException after RespInd is already set.
            AuthCode = BB[0].Substring(12, 6);
            // Substring(7) keeps everything after the seven-character label, including any
            // trailing spaces. A segment shorter than seven characters throws.
            CardBalance = BB[1].Substring(7);

        }

    }
    /// <summary>
    /// Needs at least three segments: the balance comes from the second and the voided amount from
    /// the third.
    /// </summary>
    public class GiftVoidResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string CardBalance;
        /// <summary>
        /// The constructor does not set this field, so it stays null until saveCredinfo assigns it.
        /// </summary>
        public string Amount;
        private string VerbalResp2;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");

        public GiftVoidResp()
        {
            VerbalResp1 = "BAL  $=";
            VerbalResp2 = "VOID $=";
            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
        }
        /// <summary>
        /// Example: a reply ending "&gt;BAL  $=10.00&gt;VOID $=5.00" gives CardBalance "10.00" and
        /// Amount "5.00".
        /// </summary>
        public void saveCredinfo(string infoStr)
        {
            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            AuthCode = BB[0].Substring(12, 6);
            // Balance comes before amount here, the reverse of GiftSaleKResp and GiftAddKResp.
            CardBalance = BB[1].Substring(7);
            Amount = BB[2].Substring(7);
        }
    }
    /// <summary>
    /// Expects at least seven segments; segment 3 is not read, and segments 4 to 6 are copied whole
    /// as footer lines.
    /// </summary>
    public class GiftSaleKResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string Amount;
        public string CardBalance;
        public string FooterVer1;
        public string FooterVer2;
        public string Footerver3;
        private string VerbalResp2;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");
        public string errmsg;
        public int errCode;

        public GiftSaleKResp()
        {
            VerbalResp1 = "SALE $=";
            VerbalResp2 = "BAL  $=";

            RespInd = char.MinValue;
            AuthCode = string.Empty;
            Amount = string.Empty;
            FooterVer1 = string.Empty;
            FooterVer2 = string.Empty;
            Footerver3 = string.Empty;
            CardBalance = string.Empty;
        }
        /// <summary>
        /// With fewer than seven segments, the footer reads throw IndexOutOfRangeException after
        /// the earlier fields are assigned, which leaves the object partly filled.
        /// </summary>
        public void saveCredinfo(string infoStr)
        {

            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            AuthCode = BB[0].Substring(12, 6);
            // In this layout the amount comes before the balance.
            Amount = BB[1].Substring(7);
            CardBalance = BB[2].Substring(7);
            // Footer segments are stored as they arrive, without trimming or label stripping.
            FooterVer1 = BB[4];
            FooterVer2 = BB[5];
            Footerver3 = BB[6];

        }

    }

    /// <summary>
    /// Same positions as the sale reply, except segment 1 is not read; the balance still comes from
    /// segment 2.
    /// </summary>
    public class GiftActKResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string CardBalance;
        private string VerbalResp2;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");
        public string FooterVer1;
        public string FooterVer2;
        public string Footerver3;
        public string errmsg;
        public int errCode;

        public GiftActKResp()
        {
            VerbalResp1 = "CARD ACTIVATED  ";
            VerbalResp2 = "BAL  $=";
            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
            FooterVer1 = string.Empty;
            FooterVer2 = string.Empty;
            Footerver3 = string.Empty;
        }
        public void saveCredinfo(string infoStr)
        {
            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            AuthCode = BB[0].Substring(12, 6);
            CardBalance = BB[2].Substring(7);
            FooterVer1 = BB[4];
            FooterVer2 = BB[5];
            Footerver3 = BB[6];
        }
    }
    /// <summary>
    /// Reads the same positions as GiftSaleKResp: amount at segment 1, balance at 2, footers at 4
    /// to 6.
    /// </summary>
    public class GiftAddKResp
    {
        public char RespInd;
        public string AuthCode;
        public string Amount;
        private string VerbalResp1;
        public string CardBalance;
        private string VerbalResp2;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");
        public string FooterVer1;
        public string FooterVer2;
        public string Footerver3;

        public GiftAddKResp()
        {
            VerbalResp1 = "ADD   =";
            VerbalResp2 = "BAL  $=";
            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
            Amount = string.Empty;
            FooterVer1 = string.Empty;
            FooterVer2 = string.Empty;
            Footerver3 = string.Empty;
        }
        public void saveCredinfo(string infoStr)
        {
            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            AuthCode = BB[0].Substring(12, 6);
            Amount = BB[1].Substring(7);
            CardBalance = BB[2].Substring(7);
            FooterVer1 = BB[4];
            FooterVer2 = BB[5];
            Footerver3 = BB[6];
        }
    }
    /// <summary>
    /// Reads auth code, balance at segment 2 and footers at 4 to 6, as GiftActKResp does.
    /// </summary>
    public class GiftBalanceKResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string CardBalance;
        private string VerbalResp2;
        public string FooterVer1;
        public string FooterVer2;
        public string Footerver3;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");

        public GiftBalanceKResp()
        {
            VerbalResp1 = "CARD";
            // PadRight(12) turns the label into "CARD" followed by eight spaces, 12 characters in
            // all.
            VerbalResp1 = VerbalResp1.PadRight(12);
            VerbalResp2 = "BAL  $=";
            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
            FooterVer1 = string.Empty;
            FooterVer2 = string.Empty;
            Footerver3 = string.Empty;
        }

        public void saveCredinfo(string infoStr)
        {
            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = Convert.ToChar(BB[0].Substring(1, 1));
            AuthCode = BB[0].Substring(12, 6);
            CardBalance = BB[2].Substring(7);
            FooterVer1 = BB[4];
            FooterVer2 = BB[5];
            Footerver3 = BB[6];
        }
    }
    /// <summary>
    /// Reads the same positions as GiftActKResp and GiftBalanceKResp, so at least seven segments
    /// are needed.
    /// </summary>
    public class GiftDeActKResp
    {
        public char RespInd;
        public string AuthCode;
        private string VerbalResp1;
        public string CardBalance;
        private string VerbalResp2;
        public string FooterVer1;
        public string FooterVer2;
        public string Footerver3;
        private byte FS = 0x1c;
        private string VerResp = "APPROVED ";
        private char DispWindInd = Convert.ToChar(">");

        public GiftDeActKResp()
        {
            VerbalResp1 = "CARD DEACTIVATED";
            VerbalResp2 = "BAL  $=";
            RespInd = char.MinValue;
            AuthCode = string.Empty;
            CardBalance = string.Empty;
            FooterVer1 = string.Empty;
            FooterVer2 = string.Empty;
            Footerver3 = string.Empty;

        }
        public void saveCredinfo(string infoStr)
        {
            string AA = infoStr;
            string[] BB;
            char[] Delimiter = { Convert.ToChar(DispWindInd) };
            BB = AA.Split(Delimiter);
            RespInd = (Convert.ToChar(BB[0].Substring(1, 1)));
            AuthCode = BB[0].Substring(12, 6);
            CardBalance = BB[2].Substring(7);
            FooterVer1 = BB[4];
            FooterVer2 = BB[5];
            Footerver3 = BB[6];
        }

    }
}

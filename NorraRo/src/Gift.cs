/*
 * Builds fixed-layout gift-card request frames and sends them to a host over an SslStream or a
 * SerialPort, and pulls the track-2 field out of a swiped card string. Each write method sets Wcc,
 * Trans_code and sometimes OneKeycode on the instance. It then joins the shared framing fields
 * with caller-set data such as Terminal_ID, Track2 and Amount, and replaces the final byte with an
 * XOR check byte before writing. Callers fill Terminal_ID and Track2 (Track2 through ParseInfo or
 * directly) before calling a write method. The SslStream overloads write bytes and flush, while
 * the SerialPort overloads write a string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Text;

namespace NorraRo
{
    /// <summary>
    /// Every write method reads the public fields at call time, so any change made between calls
    /// shows up in the next frame, and the type fields keep the values of the last frame sent.
    /// </summary>
    public class Gift
    {
        public string STX;
        public string FS;
        public string SS;
        public string ETX;
        /// <summary>
        /// Occupies the last position of the frame. Every write method overwrites that position
        /// with the computed check byte, so this initial value never goes out as the last byte.
        /// </summary>
        public string LRC;
        public string Terminal_ID;
        public string Version;
        /// <summary>
        /// Set to 'G' by every write method just before the frame is built; it sits right after the
        /// first FS, ahead of Trans_code.
        /// </summary>
        public char Wcc;
        /// <summary>
        /// Two-digit code chosen by each write method (11 through 18, or 24 for the one-key
        /// methods) and placed directly after Wcc.
        /// </summary>
        public string Trans_code;
        public string Sequence;
        /// <summary>
        /// Filled by ParseInfo from a swiped string or assigned by the caller, and sent unchanged
        /// between two FS separators.
        /// </summary>
        public string Track2;
        /// <summary>
        /// Sent verbatim as text; this class applies no formatting or validation, so the caller
        /// supplies the final string.
        /// </summary>
        public string Amount;
        /// <summary>
        /// Read only by writeGiftvoid, where it takes the slot before ETX that Constant holds in
        /// the other non-one-key frames.
        /// </summary>
        public string ApprovalNum;

        public int OrderID;
        public int CustomerID;
        public int InvoiceID;
        /// <summary>
        /// Fixed byte right after STX in every frame; it is also the byte that seeds the XOR check
        /// value (rd[1]).
        /// </summary>
        public char Identifier = Convert.ToChar("C");
        public char Vcc = Convert.ToChar("!");
        public string TotalAmount;
        /// <summary>
        /// Last field before ETX in the non-one-key requests, except the void request.
        /// </summary>
        public string Constant = "1";
        /// <summary>
        /// Read only by writeGiftReIssueW, where it replaces Track2; the caller supplies its whole
        /// content.
        /// </summary>
        public string OldAndNewNum = string.Empty;
        /// <summary>
        /// Sub-code for transaction 24. Each one-key method sets it to a value from 1 to 6 and
        /// sends it in the slot where Constant goes in the other frames.
        /// </summary>
        public string OneKeycode = "1";
        public byte ACK = 0x06;

        /// <summary>
        /// Sets the control characters: STX 0x02, FS 0x1C and ETX 0x03. Version is read once here
        /// from CommonBase.CNN, so a later change to that value does not reach an instance that
        /// already exists.
        /// </summary>
        public Gift()
        {
            STX = "\x02";
            Version = CommonBase.CNN.VCVvalue;
            FS = Convert.ToChar(28).ToString();
            SS = "#";
            ETX = Convert.ToChar(3).ToString();
            LRC = Convert.ToChar(3).ToString();
            Terminal_ID = String.Empty;
            Track2 = String.Empty;
            Amount = String.Empty;
            ApprovalNum = String.Empty;
        }

        /// <summary>
        /// Frame layout: STX, Identifier, Terminal_ID, Vcc, Version, FS, Wcc with Trans_code, FS,
        /// Track2, FS, Amount, FS, Constant, ETX, check byte. The other write methods differ only
        /// in Trans_code, OneKeycode and which fields fill the three slots after the second FS. All
        /// of them compute the check byte the same way.
        /// </summary>
        public void writeGiftSaleW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "11";//Sale
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            // Logs only the message type ('G' plus the code), not the card data.
            Console.WriteLine("Terminal Request:" + Wcc + Trans_code);

            // ASCII encoding yields one byte per character, so ln is also the byte count and ln -
            // 1 indexes the final check byte.
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            // The XOR starts at index 1, which excludes STX. The loop then folds in every byte
            // through ETX at ln - 2 and skips the last byte. Example: for a frame STX 'A' ETX x,
            // ch = 0x41 ^ 0x03 = 0x42, so x becomes 'B'.
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            // Must happen before the write; otherwise the frame goes out with the initial LRC
            // value in its last position.
            rd[ln - 1] = ch;
            // Flush pushes the frame out at once so the host can answer without waiting on stream
            // buffering.
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Builds the same Trans_code 11 frame as writeGiftSaleW, but sends it through a
        /// SerialPort.
        /// </summary>
        public void writeCreditSaleW(System.IO.Ports.SerialPort Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "11";//Sale
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            // Patches the string instead of the byte array: the last character is dropped and the
            // check byte is appended as a char. SerialPort.Write then encodes the string using the
            // port's Encoding.
            SenString = SenString.Substring(0, SenString.Length - 1) + ((char)ch).ToString();
            Mystream.Write(SenString);
        }

        /// <summary>
        /// Activation request, code 12, with Amount in the third slot.
        /// </summary>
        public void writeGiftActW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "12";//Activate
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// SerialPort form of the activation request; it builds the same frame as the SslStream
        /// overload.
        /// </summary>
        public void writeGiftActW(System.IO.Ports.SerialPort Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "12";//Activate
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            SenString = SenString.Substring(0, SenString.Length - 1) + ((char)ch).ToString();
            Mystream.Write(SenString);
        }

        /// <summary>
        /// Add-balance request, code 13; apart from the code, the layout matches the sale frame.
        /// </summary>
        public void writeGiftAddW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "13";//Add Balance
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// SerialPort form of the add-balance request.
        /// </summary>
        public void writeGiftAddW(System.IO.Ports.SerialPort Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "13";//Add Balance
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            SenString = SenString.Substring(0, SenString.Length - 1) + ((char)ch).ToString();
            Mystream.Write(SenString);
        }

        /// <summary>
        /// Balance inquiry, code 14. Amount is left out, so two FS follow Track2 back to back and
        /// the amount slot is empty.
        /// </summary>
        public void writeGiftBInqW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "14";//Balance Inquiry
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// SerialPort form of the inquiry, with the same empty amount slot.
        /// </summary>
        public void writeGiftBInqW(System.IO.Ports.SerialPort Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "14";//Balance Inquiry
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            SenString = SenString.Substring(0, SenString.Length - 1) + ((char)ch).ToString();
            Mystream.Write(SenString);
        }

        /// <summary>
        /// Code 17 request; like the inquiry, it leaves the amount slot empty and ends with
        /// Constant.
        /// </summary>
        public void writeGiftDeActRefundW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "17";//DeActivate with refund
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Code 15 request, built with the same layout as the code 17 frame.
        /// </summary>
        public void writeGiftDeActNoRefundW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "15";//DeActivate with no refund
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Reissue, code 16. OldAndNewNum takes the Track2 slot, and the amount slot is empty.
        /// </summary>
        public void writeGiftReIssueW(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "16";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + OldAndNewNum + FS + FS + Constant + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Void, code 18. It sends Track2 and Amount, and ApprovalNum replaces Constant before ETX.
        /// </summary>
        public void writeGiftvoid(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "18";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + ApprovalNum + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Builds exactly the same frame as the SslStream overload of writeGiftSaleOneKey.
        /// </summary>
        public void writeGiftSaleOneKey1(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            // OneKeycode is reassigned on each call, so a value left by an earlier one-key method
            // does not leak into this frame.
            OneKeycode = "1";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// SerialPort form of the one-key request with OneKeycode 1.
        /// </summary>
        public void writeGiftSaleOneKey(System.IO.Ports.SerialPort Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "1";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            SenString = SenString.Substring(0, SenString.Length - 1) + ((char)ch).ToString();
            Mystream.Write(SenString);
        }

        /// <summary>
        /// All one-key requests use Trans_code 24 and carry the operation in OneKeycode, sent in
        /// the last slot before ETX.
        /// </summary>
        public void writeGiftSaleOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "1";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// OneKeycode 3, with Amount included.
        /// </summary>
        public void writeGiftActOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "3";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// OneKeycode 2, with Amount included.
        /// </summary>
        public void writeGiftAddOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "2";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// OneKeycode 4, with the amount slot left empty as in the code 14 inquiry.
        /// </summary>
        public void writeGiftInqOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "4";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// OneKeycode 5, with the amount slot left empty.
        /// </summary>
        public void writeGiftDeActRefundOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "5";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// OneKeycode 6, with Amount included.
        /// </summary>
        public void writeGiftDeActNoRefundOneKey(System.Net.Security.SslStream Mystream)
        {
            Wcc = Convert.ToChar("G");
            Trans_code = "24";
            OneKeycode = "6";
            string SenString = STX + Identifier + Terminal_ID + Vcc + Version + FS + Wcc + Trans_code + FS + Track2 + FS + Amount + FS + OneKeycode + ETX + LRC;
            int ln = SenString.Length;
            byte[] rd = new byte[ln + 1];
            rd = System.Text.Encoding.ASCII.GetBytes(SenString);
            byte ch = rd[1];

            for (int ij = 2; ij <= ln - 2; ij++)
            {
                ch = (byte)(ch ^ rd[ij]);
            }
            rd[ln - 1] = ch;
            Mystream.Write(rd);
            Mystream.Flush();
        }

        /// <summary>
        /// Splits the swiped string on any of % ^ ? ; = and takes the sixth piece as Track2. Empty
        /// pieces are kept, so positions depend only on delimiter order: "%A^B^C?;D=E?" splits into
        /// "", "A", "B", "C", "", "D", "E", "", which gives Track2 "D". With fewer than six pieces
        /// it returns false and Track2 keeps its previous value; a null argument throws.
        /// </summary>
        public bool ParseInfo(string Cardinfo)
        {
            string DelimStr = "%^?;=";
            char[] Delimiter = DelimStr.ToCharArray();
            string[] split = Cardinfo.Split(Delimiter);
            if (split.Length >= 6)
            {
                Track2 = split[5];
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}

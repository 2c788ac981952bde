using System;
using System.Collections;
using System.Net.Security;
using System.Security.Authentication;
using System.Text;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.IO.Ports;
using log4net;
using log4net.Config;

using System.Data;

namespace CommonBase
{
    /// <summary>
    /// All members are static, so every caller shares the settings objects, the flags and, through
    /// GlobalConstants.ContinusReadFromSerial, one serial-read state.
    /// </summary>
    public class CreditFunction
    {
        /// <summary>
        /// Settings object read by the void retry path: CreditConnectValue picks LAN or modem,
        /// Server and Server2 give the two hosts, and Terminal_ID is copied into each void request.
        /// </summary>
        public static NorraRo.CreditSetC myCreditSetting = new NorraRo.CreditSetC();
        public static NorraRo.IPCCreditSet myIPCCreditSetting = new NorraRo.IPCCreditSet();
        public static NorraRo.NetepayCreditSet myNetepayCreditSetting= new NorraRo.NetepayCreditSet();
        public static NorraRo.IPNCreditSet myIPNCreditSetting = new NorraRo.IPNCreditSet();

        public static bool CreditMethodISPrevAuth = false;
        public static bool CreditMethodISSale = false;
        private static Hashtable certificateErrors = new Hashtable();

        /// <summary>
        /// Modem line settings (port name, speed, parity, data and stop bits) plus PhoneNum and
        /// PhoneNum2, which runVoidModemClient uses to open the port and VoidThisTransaction uses
        /// to choose the number to dial.
        /// </summary>
        public static NorraRo.SerialSetting MyModemSerialSetting = new NorraRo.SerialSetting();

        /// <summary>
        /// Runs a sale over TLS in the W request format. The entry result must be 1, which is the
        /// code ReadMessage(SslStream) returns when the host's first byte is 5; any other value
        /// sets Errcode -3 and returns -1. The reply reader's 2 (approved) maps to 1. Decline (-2),
        /// check-byte mismatch (-1), EOT (3) and end of stream (-3) all fall out of the switch to
        /// -1, and mycredresp is left as the reader left it.
        /// </summary>
        public static int salerequestw(int result, SslStream sslstream, ref  NorraRo.CredAuthResp mycredresp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->salerequestw :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                // With CNN.FakeCreditCardAuth set, nothing is written or read and the exchange is
                // treated as approved, so mycredresp keeps whatever fields it already had.
                if (!CNN.FakeCreditCardAuth)
                {
                    // The order on the wire is: request, ACK, read the framed reply into
                    // mycredresp, then ACK that reply. Flush after each ACK pushes the single byte
                    // out before the blocking read.
                    mycredsalerequest.writeCreditSaleW(sslstream);
                    sslstream.WriteByte(mycredsalerequest.ACK);
                    sslstream.Flush();
                    result = CreditFunction.ReadMessage(sslstream, mycredresp);
                    sslstream.WriteByte(mycredsalerequest.ACK);
                    sslstream.Flush();
                }
                else
                {
                    result = 2;
                }
                switch (result)
                {
                    case 2:
                        // In live mode one more ACK is sent after an approval, before success is
                        // reported.
                        if (!CNN.FakeCreditCardAuth)
                        {
                            sslstream.WriteByte(mycredsalerequest.ACK);
                            sslstream.Flush();
                        }
                        else
                        {
                            result = 2;
                        }
                        
                        if (result != 2)
                        {
                            MessageBox.Show("There are errors when Ack. ");
                        }
                        return 1;
                }
            }
            else
            {
                mycredresp.Errcode = -3;
                mycredresp.ErrMsg = "Other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a sale over TLS in the K request format. It uses the same ACK-read-ACK sequence as
        /// salerequestw but has no fake path, so the stream is always used when result is 1.
        /// Returns 1 only when the reply reader returns 2, and -1 otherwise; Errcode -3 is set only
        /// for a bad entry result.
        /// </summary>
        public static int saleRequestK(int result, SslStream sslstream, ref  NorraRo.CredAuthResp mycredresp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->saleRequestK :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                mycredsalerequest.writeCreditSaleK(sslstream);
                sslstream.WriteByte(mycredsalerequest.ACK);
                sslstream.Flush(); 
                result = CreditFunction.ReadMessage(sslstream, mycredresp);
                // The reply is ACKed whatever its code, before the switch looks at it.
                sslstream.WriteByte(mycredsalerequest.ACK);
                sslstream.Flush();
                switch (result)
                {
                    case 2:
                        return 1;
                }
            }
            else
            {
                mycredresp.Errcode = -3;
                mycredresp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a return over TLS with writeCreditReturnk. Unlike the sale paths, no ACK comes
        /// before the read. The ACK is sent only after an approved reply, then
        /// ReadMessage(SslStream) waits for the closing byte. A bad entry result sets Errcode -3 on
        /// myResp and returns -1.
        /// </summary>
        public static int Returnrequest(int result, SslStream sslstream, ref NorraRo.CredReturnResp myResp, NorraRo.credit mycredsalerequest, string mytranCode)
        {

            if (result == 1)
            {
                mycredsalerequest.writeCreditReturnk(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(mycredsalerequest.ACK);
                        sslstream.Flush();
                        // Waits for the closing byte; the code lands in result, but the method
                        // returns 1 regardless.
                        result = CreditFunction.ReadMessage(sslstream); 
                        return 1;
                }
            }
            else
            {
                myResp.Errcode = -3;
                myResp.ErrMsg = "Other errors";
                return -1;

            }
            return -1;
        }

        /// <summary>
        /// Same flow as Returnrequest, but the request is written with writeCreditReturnS: no ACK
        /// before the read, an ACK and closing-byte wait after an approval, then 1.
        /// </summary>
        public static int Returnrequests(int result, SslStream sslstream, ref NorraRo.CredReturnResp myResp, NorraRo.credit mycredsalerequest, string mytranCode)
        {

            if (result == 1)
            {
                mycredsalerequest.writeCreditReturnS(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(mycredsalerequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessage(sslstream);
                        return 1;
                }
            }
            else
            {
                myResp.Errcode = -3;
                myResp.ErrMsg = "Other errors";
                return -1;

            }
            return -1;
        }

        /// <summary>
        /// Runs a void over TLS with writeCreditVoidK. The reply fills myResp; an approval is
        /// ACKed, the closing byte is awaited and 1 is returned, and any other reply code gives -1.
        /// runVoidClient reads errcode and errMsg from the same object afterwards, so the -3 set
        /// for a bad entry result is what its failure message shows.
        /// </summary>
        public static int voidrequest(int result, SslStream sslstream, NorraRo.CredvoidResp myResp, NorraRo.credit mycredsalerequest, string mytrancode)
        {
            if (result == 1)
            {
                    mycredsalerequest.writeCreditVoidK(sslstream);
                    result = CreditFunction.ReadMessage(sslstream, myResp);
                    switch (result)
                    {
                        case 2:
                            sslstream.WriteByte(mycredsalerequest.ACK);
                            sslstream.Flush();
                            result = CreditFunction.ReadMessage(sslstream);
                            return 1;
                    }
            }
            else
            {
                myResp.errcode = -3;
                myResp.errMsg = "Other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Writes a void and, when the reply is approved, prints its response indicator, amount,
        /// reference and batch to the console. Every path, including a bad entry result, ends by
        /// printing the last result code. Nothing is ACKed and nothing is returned.
        /// </summary>
        public static void voidrequestk(int result, SslStream sslstream, NorraRo.CredvoidResp myCredVoidResp, NorraRo.credit mycredsalerequest)
        {
            if (result == 1)
            {
                mycredsalerequest.writeCreditVoidK(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myCredVoidResp);
                if (result == 2)
                {
                    Console.WriteLine("resp:{0}", myCredVoidResp.RespInd);
                    Console.WriteLine("saleamount:{0}", myCredVoidResp.VoidAmount);
                    Console.WriteLine("refnum:{0}", myCredVoidResp.refNum);
                    Console.WriteLine("batchNum:{0}", myCredVoidResp.BatchNum);
                }

            }
            Console.WriteLine("Server says: {0}", result);
        }

        /// <summary>
        /// Runs an authorization over TLS in W format, with the same ACK-read-ACK sequence and fake
        /// path as salerequestw. On approval, live mode also checks the authorization code and
        /// waits for the host's closing byte before returning 1.
        /// </summary>
        public static int AuthRequestw(int result, SslStream sslstream, ref NorraRo.CredAuthResp mycredAuthResp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->AuthRequestw :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                if (!CNN.FakeCreditCardAuth)
                {
                    mycredsalerequest.writeCreditAuthW(sslstream);
                    sslstream.WriteByte(mycredsalerequest.ACK);
                    sslstream.Flush();
                    result = CreditFunction.ReadMessage(sslstream, mycredAuthResp);
                    sslstream.WriteByte(mycredsalerequest.ACK);
                    sslstream.Flush();
                }
                else
                {
                    result = 2;
                }
                switch (result)
                {
                    case 2:
                        if (!CNN.FakeCreditCardAuth)
                        {
                            // An approval whose trimmed AuthCode has fewer than 6 characters is
                            // reported as a failure: Errcode -3, return -1 and no further ACK. For
                            // example, "12345 " trims to 5 characters and fails, while "A1B2C3"
                            // passes.
                            if (mycredAuthResp.AuthCode.Trim().Length < 6)
                            {
                                mycredAuthResp.Errcode = -3;
                                mycredAuthResp.ErrMsg = "Valid AuthCode";
                                return -1;

                            }
                            // ReadMessage(SslStream) returns 2 when the next read starts with
                            // GlobalConstants.EOT, which is the value the check below expects;
                            // that closing byte is then ACKed as well.
                            result = CreditFunction.ReadMessage(sslstream);
                            sslstream.WriteByte(mycredsalerequest.ACK);
                            sslstream.Flush();
                        }
                        else
                        {
                            result = 2;
                        }
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                mycredAuthResp.Errcode = -3;
                mycredAuthResp.ErrMsg = "Other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs an authorization over TLS in K format: ACK, read, ACK, then the same six-character
        /// AuthCode rule as AuthRequestw. There is no closing-byte wait and no fake path; returns 1
        /// only for an approved reply with a long enough code.
        /// </summary>
        public static int AuthRequestk(int result, SslStream sslstream, ref NorraRo.CredAuthResp mycredAuthResp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->AuthRequestk :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                mycredsalerequest.writeCreditAuthK(sslstream);
                sslstream.WriteByte(mycredsalerequest.ACK);
                sslstream.Flush();
                result = CreditFunction.ReadMessage(sslstream, mycredAuthResp);
                sslstream.WriteByte(mycredsalerequest.ACK);
                sslstream.Flush();
                switch (result)
                {
                    case 2:
                        if (mycredAuthResp.AuthCode.Trim().Length < 6)
                        {
                            mycredAuthResp.Errcode = -3;
                            mycredAuthResp.ErrMsg = "Valid AuthCode";
                            return -1;

                        }
                        return 1;
                }
            }
            else
            {
                mycredAuthResp.Errcode = -3;
                mycredAuthResp.ErrMsg = "Other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Sends a totals request over TLS. The request object writes itself, the reply fills
        /// myTotalResp, and 1 is returned only when the reply is approved. No ACK is exchanged on
        /// this path.
        /// </summary>
        public static int TotalRequest(int result, SslStream sslstream, ref NorraRo.CredTotalResp myTotalResp, NorraRo.CreditTotal mycredit)
        {
            if (result == 1)
            {
                mycredit.TotalRequest(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myTotalResp);
                switch (result)
                {
                    case 2:
                        return 1;
                }
            }
            else
            {
                myTotalResp.ErrCode = -3;
                myTotalResp.ErrMsg = "Other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads framed replies into a totals response. Codes: 2 approved (status '1', fields saved
        /// and written out through WriteRespAllInfo), -2 declined ('0'), -3 for any other status or
        /// end of stream, -1 for a check-byte mismatch. Each Read is handled on its own, so a frame
        /// has to arrive whole in one Read of at most 2049 bytes. Reads of one byte, or reads not
        /// starting with GlobalConstants.STX, are skipped, and the loop keeps reading until Read
        /// returns 0.
        /// </summary>
        public static int ReadMessage(SslStream sslStream,NorraRo.CredTotalResp mycredsaleresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        // The check byte is the XOR of every byte from index 1 through bytes-2,
                        // compared with the last byte read. For a 5-byte read [STX, b1, b2, b3,
                        // c], the loop covers i = 2..3, so b1^b2^b3 must equal c.
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            // XOR of two bytes gives an int. Element 0 of GetBytes is its
                            // low-order byte on little-endian hosts, and that byte holds the whole
                            // value because both operands fit in a byte.
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        // The whole read is decoded, STX and check byte included, so saveCredinfo
                        // and the log receive the raw frame text.
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine(messageBuilder.ToString());
                        // The byte right after STX carries the status: '1' approved, '0' declined,
                        // anything else an error.
                        if (messageData[1] == '1')
                        {
                            mycredsaleresp.saveCredinfo(messageBuilder.ToString());
                            mycredsaleresp.WriteRespAllInfo(CNN.CreditLogFile);
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            GlobalFunctions.WriteLog("DecLined " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }
                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Reads a void reply with the same framing and codes as the totals reader, plus 3 when the
        /// first byte of the buffer is GlobalConstants.EOT. An approval is saved without
        /// WriteRespAllInfo, and a decline is not logged.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.CredvoidResp mycredvoidresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                Console.WriteLine("serverx:{0}", messageData[0]);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);

                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine(messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            mycredvoidresp.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }
                }
                // Runs on every pass that did not return, including one-byte reads, so a lone EOT
                // byte from the host returns 3 instead of waiting for more data.
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 3;
                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Reads a sale reply. Same as the void reader, except that an approval is also written out
        /// through WriteRespAllInfo and the reply is printed with a "Server Response" prefix.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.CredSaleResp mycredsaleresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                Console.WriteLine("serverx:{0}", messageData[0]);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);

                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            mycredsaleresp.saveCredinfo(messageBuilder.ToString());
                            mycredsaleresp.WriteRespAllInfo(CNN.CreditLogFile);
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            return -2;
                        }
                        else
                        { 
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }
                }
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 3;
                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Reads an authorization reply. Besides the common codes, it logs each read's first byte.
        /// On a decline ('0'), parseErr fills the error fields and the method returns -4 instead of
        /// -2 when ErrMsg contains "DUPE". An unknown status sets Errcode -3, and EOT as the first
        /// byte returns 3.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.CredAuthResp mycredAuthResp)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                GlobalFunctions.WriteLog("serverx:" + messageData[0], CNN.CreditLogFile);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                                                               0, bytes, chars, 0);
                        messageBuilder.Append(chars);

                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        GlobalFunctions.WriteDebugLog("Server Response: " + messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            mycredAuthResp.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            mycredAuthResp.parseErr(messageBuilder.ToString());
                            // IndexOf > 0 means "DUPE" must appear after index 0: an ErrMsg of "X
                            // DUPE" gives index 2 and returns -4, while one starting with "DUPE"
                            // gives 0 and falls through to -2.
                            if (mycredAuthResp.ErrMsg.IndexOf("DUPE") > 0)
                            {
                                return -4;
                            }
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog(messageBuilder.ToString(), CNN.CreditLogFile);
                            mycredAuthResp.Errcode = -3;
                            return -3;
                        }
                    }
                    
                }
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 3;
                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Only classifies the reply over TLS: 1 for any status other than '0', -2 for '0', and -1
        /// for a check-byte mismatch or end of stream. The frame is logged and printed but not
        /// saved anywhere.
        /// </summary>
        public static int ReadMessageClose(SslStream sslStream)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + messageBuilder.ToString());
                        if (messageData[1] == '0')
                        {
                            return -2;
                        }
                        else
                        {
                            return 1;
                        }
                    }
                }
            } while (bytes != 0);
            return -1;
        }

        // serial port access
        public static string ReadMessageClose(SerialPort serialport)
        {
            // Serial counterpart that returns text instead of a code. The text is the assembled
            // STX-to-check-char frame (returned even when CheckChechsum fails), a chunk that
            // starts with EOT, or, when a TimeoutException or the cleared flag ends the wait,
            // whatever the last poll read. The caller has to interpret the string itself.
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            // The flag must be true before the watchdog starts; ReadTimeOut loops only while it is
            // set and would otherwise exit at once.
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();

            string readBuffer = string.Empty;
            do
            {
                try
                {
                    readBuffer = serialport.ReadExisting();
                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        // Clearing the flag before reading the rest of the frame lets the watchdog
                        // leave its loop, so the Join calls below normally wait no longer than one
                        // of its one-second sleeps. If the watchdog's confirm dialog is open, Join
                        // waits until the dialog is closed.
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialport, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return readBuffer;
                        }

                        GlobalFunctions.WriteLog("Server:" + readBuffer, CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + readBuffer);
                        // All three status branches return the same frame; only the unknown-status
                        // branch writes it to the log a second time.
                        if (readBuffer.Substring(1, 1) == "1")
                        {
                            readThread.Join();
                            return readBuffer;
                        }
                        else if (readBuffer.Substring(1, 1) == "0")
                        {
                            readThread.Join();
                            return readBuffer;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            return readBuffer;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        // A chunk whose first character is EOT ends the wait, and that chunk is
                        // returned as it is.
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return readBuffer;
                    }
                }
                catch (TimeoutException)
                {
                    // A TimeoutException, such as the one ReadWholeTransFromSerialPort throws
                    // after 30 silent seconds, ends the wait. readBuffer still holds the chunk
                    // read before the throw.
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return readBuffer;
                }
            } while (GlobalConstants.ContinusReadFromSerial);

            // Reached only when another thread cleared the flag, so the watchdog is already
            // leaving its loop and Join returns after at most its current sleep.
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return readBuffer;
        }

        /// <summary>
        /// Reads a status reply over TLS and returns a string: the whole message text when it
        /// contains "AP" anywhere, otherwise "1" for status '1' and "-2" for any other status.
        /// Returns "-1" for a check-byte mismatch and an empty string at end of stream. The "AP"
        /// test runs first, so a frame containing "AP" comes back whole whatever its status byte.
        /// </summary>
        public static string ReadMessageS(SslStream sslStream)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return "-1";
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + messageBuilder.ToString());
                        if (messageBuilder.ToString().Contains("AP"))
                        {
                            return messageBuilder.ToString();
                        }
                        if (messageData[1] == '1')
                        {
                            return "1";
                        }
                        else
                        {
                            return "-2";
                        }
                    }
                }
            } while (bytes != 0);
            return string.Empty;
        }

        /// <summary>
        /// Returns the text of the first STX frame whose check byte matches, without looking at its
        /// status. Returns "-1" on a mismatch and an empty string if the stream ends first; the log
        /// line is tagged as an error check.
        /// </summary>
        public static string ReadMessageR(SslStream sslStream)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return "-1";
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server(checking error):" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + messageBuilder.ToString());
                        return messageBuilder.ToString();                        
                    }
                }
            } while (bytes != 0);
            return string.Empty;
        }

        // serial port access
        public static string ReadMessageS(SerialPort serialport)
        {
            // Same polling, watchdog and return rules as ReadMessageClose(SerialPort): it returns
            // the frame text, an EOT-led chunk, or the last poll's text when the wait ends early.
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();

            string readBuffer = string.Empty;
            do
            {
                try
                {
                    readBuffer = serialport.ReadExisting();
                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialport, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return readBuffer;
                        }

                        GlobalFunctions.WriteLog("Server:" + readBuffer, CNN.CreditLogFile);
                        Console.WriteLine("Server Response: " + readBuffer);
                        if (readBuffer.Substring(1, 1) == "1")
                        {
                            readThread.Join();
                            return readBuffer;
                        }
                        else if (readBuffer.Substring(1, 1) == "0")
                        {
                            readThread.Join();
                            return readBuffer;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            return readBuffer;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return readBuffer;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return readBuffer;
                }
            } while (GlobalConstants.ContinusReadFromSerial);

            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return readBuffer;
        }

        /// <summary>
        /// Waits for one control byte. Returns 1 when a read starts with byte value 5, 2 when it
        /// starts with GlobalConstants.EOT, and -1 once the stream ends. The request methods here
        /// take 1 as their go-ahead, and runVoidClient feeds this call's result straight into
        /// voidrequest. Every read is decoded and logged, whatever it holds.
        /// </summary>
        public static int ReadMessage(SslStream sslStream)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                // A fresh decoder and builder for each read keep each log line to the bytes of
                // that read.
                Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                Char[] chars = new Char[charCount];

                int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                    0, bytes, chars, 0);
                System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
                messageBuilder.Append(chars);
                GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                Console.WriteLine("serverx:{0}", messageData[0]);
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 2;
                }
                if (messageData[0] == 5)
                {
                    return 1;
                }
               
            } while (bytes != 0);
            return -1;
        }

        /// <summary>
        /// Discards reads until one begins with GlobalConstants.EOT, then returns 1; returns -1 if
        /// the stream closes first. Nothing is decoded or logged.
        /// </summary>
        public static int ReadMessageEnd(SslStream sslStream)
        {
            int bytes = -1;
            Byte[] messageData = new byte[2049];
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);

                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 1;
                }
             
            } while (bytes != 0);
            return -1;
        }

        /// <summary>
        /// Reads a return reply with the common framing and codes (2, -2, -3, -1), plus 3 for an
        /// EOT first byte. An approval fills the return response, and each read's first byte is
        /// printed to the console.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.CredReturnResp mycredsaleresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                Console.WriteLine("server:{0}", messageData[0]);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        if (messageData[1] == '1')
                        {
                            mycredsaleresp.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }
                }
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 3;
                }
            } while (bytes != 0);
            return -3;
        }


        /// <summary>
        /// Reads a post reply. Like the return reader, except that end of stream returns -1 instead
        /// of -3, and an unknown status also sets Errcode -3 on the response.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.CredPostResp mycredsaleresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                Console.WriteLine("serverx:{0}", messageData[0]);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        if (messageData[1] == '1')
                        {
                            mycredsaleresp.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog(messageBuilder.ToString(), CNN.CreditLogFile);
                            mycredsaleresp.Errcode = -3;
                            return -3;
                        }
                    }
                }
                if (messageData[0] == GlobalConstants.EOT)
                {
                    return 3;
                }
            } while (bytes != 0);

            return -1;
        }

        /// <summary>
        /// Updates the stored expiry of a card on file. The creditinfo row matching the encrypted
        /// account number gets CC_Exp from mycredit, and cc_number is written back with the same
        /// value it was matched on. Exceptions are caught and dropped, so the caller cannot tell
        /// whether a row changed.
        /// </summary>
        public static void UpdateCreditInfo(NorraRo.credit mycredit)
        {
            
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            try
            {
                // Rows are matched on encrypted text, so NorraRo.TripleDES must produce the same
                // output for the same card every time, or the where clause finds nothing.
                string _aNum = mydes.Encrypt(mycredit.ACcountNum);
                string _ExpDate = mycredit.ExpDate;
                string _track2 = string.Empty;
                if (mycredit.Track2 != string.Empty)
                {
                    _track2 = mydes.Encrypt(mycredit.Track2);
                }
                IDbConnection conn = null;
                conn = GlobalLib.InitDB(CNN.GetConnectionString());


                GlobalLib.UpdateDB(conn, "update creditinfo set cc_number = '" + _aNum + "',CC_Exp = '" + EscapeSql(_ExpDate) + "' where cc_number = '" + _aNum + "'");
                conn.Close();
            }
            catch (System.Exception myException)
            {
            }
           
        }

          /// <summary>
          /// creditMPS overload: the same single update keyed on the encrypted number, with
          /// exceptions likewise swallowed.
          /// </summary>
          public static void UpdateCreditInfo(NorraRo.creditMPS mycredit)
          {

              NorraRo.TripleDES mydes = new NorraRo.TripleDES();
              try
              {
                  string _aNum = mydes.Encrypt(mycredit.ACcountNum);
                  string _ExpDate = mycredit.ExpDate;
                  IDbConnection conn = null;
                  conn = GlobalLib.InitDB(CNN.GetConnectionString());


                  GlobalLib.UpdateDB(conn, "update creditinfo set cc_number = '" + _aNum + "',CC_Exp = '" + EscapeSql(_ExpDate) + "' where cc_number = '" + _aNum + "'");
                  conn.Close();
              }
              catch (System.Exception myException)
              {
              }

          }

        /// <summary>
        /// Stores or refreshes a card on file by looking up a creditinfo row by encrypted number.
        /// If none is found, it inserts names, address, zip, number, expiry, customer, last four
        /// digits and track. Otherwise it updates customerid only when CustomerID &gt; 0, and
        /// track2 only when a track was supplied. Returns true when the statements ran, and false
        /// on any exception, including an account number shorter than four characters.
        /// </summary>
        public static bool SaveCreditInfo(NorraRo.credit mycredit)
        {
            // In the insert, names are enclosed in double quotes and other text in single quotes;
            // EscapeSql escapes both kinds of quote and backslashes.
            char _split = '"';
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            try
            {
                string _aNum = mydes.Encrypt(mycredit.ACcountNum);
                string _ExpDate = mycredit.ExpDate;
                string _track2 = string.Empty;
                // The track is encrypted only when one was supplied. An empty track leaves _track2
                // empty, which the update branch below tests before writing.
                if (mycredit.Track2 != string.Empty)
                {
                    _track2 = mydes.Encrypt(mycredit.Track2);
                }

                System.Data.IDbConnection conn = null;
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                string _cmdText = "select * from creditinfo where cc_number='" + _aNum + "'";
                System.Data.DataTable myTable = GlobalLib.TableFill(conn, _cmdText);
                // Truncation changes the passed object, so the caller also sees names cut to 15
                // and 20 characters; a 22-character last name keeps its first 20.
                if (mycredit.FirstName.Length > 15)
                {
                    mycredit.FirstName = mycredit.FirstName.Substring(0, 15);
                }
                if (mycredit.LastName.Length > 20)
                {
                    mycredit.LastName = mycredit.LastName.Substring(0, 20);
                }
                if (myTable.Rows.Count == 0)
                {
                    // CCLastFor holds the last four plain characters of the account number, e.g.
                    // "1234567890123456" gives "3456". CustomerID goes in unquoted as a number.
                    _cmdText = "insert into creditinfo(FirstName, LastName, Address, Zip,  CC_Number, CC_Exp, CustomerID, CCLastFor,track2) values(" +
                        _split + EscapeSql(mycredit.FirstName) + _split + "," + _split + EscapeSql(mycredit.LastName) + _split + ",'" +
                        EscapeSql(mycredit.Address) + "','" + EscapeSql(mycredit.ZipCode) + "','" + _aNum + "','" + EscapeSql(mycredit.ExpDate) + "'," + mycredit.CustomerID + ",'" + mycredit.ACcountNum.Substring(mycredit.ACcountNum.Length - 4) + "','" + _track2 + "')";
                    GlobalLib.UpdateDB(conn, _cmdText);

                }
                else
                {
                    // Only a positive customer id replaces the stored one, so an id of 0 leaves
                    // the stored customer untouched.
                    if (mycredit.CustomerID > 0)
                    {
                        _cmdText = "update creditinfo set customerid=" + mycredit.CustomerID + " where cc_number='" + _aNum + "'";
                        GlobalLib.UpdateDB(conn, _cmdText);
                    }
                    if (_track2 != null && _track2 != string.Empty)
                    {
                        _cmdText = "update creditinfo set track2='" + _track2 + "' where cc_number='" + _aNum + "'";
                        GlobalLib.UpdateDB(conn, _cmdText);
                    }
                }
                conn.Close();
                return true;

            }
            catch (System.Exception myException)
            {
                return false;
            }
        }

        /// <summary>
        /// creditMPS overload. Beyond the credit overload, it encrypts CVVData when present and
        /// passes the encrypted number and insert text to CNN.SureCreditInfo after inserting. For
        /// an existing row with CustomerID &gt; 0, it also rewrites names, address, zip, CVV and
        /// expiry. On every path that does not throw, it then sets customer.currnumber to this
        /// card's encrypted number.
        /// </summary>
        public static bool SaveCreditInfo(NorraRo.creditMPS mycredit)
        {
            char _split = '"';
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            try
            {
                string _aNum = mydes.Encrypt(mycredit.ACcountNum);
                string _ExpDate = mycredit.ExpDate;
                string _track2 = string.Empty;
                if (mycredit.Track2 != string.Empty)
                {
                    _track2 = mydes.Encrypt(mycredit.Track2);
                }

                string _cvvdata = string.Empty;
                if (mycredit.CVVData != string.Empty)
                {
                    _cvvdata = mydes.Encrypt(mycredit.CVVData);
                }

                System.Data.IDbConnection conn = null;

                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                string _cmdText = "select * from creditinfo where cc_number='" + _aNum + "'";
                System.Data.DataTable myTable = GlobalLib.TableFill(conn, _cmdText);
                if (mycredit.FirstName.Length > 15)
                {
                    mycredit.FirstName = mycredit.FirstName.Substring(0, 15);
                }
                if (mycredit.LastName.Length > 20)
                {
                    mycredit.LastName = mycredit.LastName.Substring(0, 20);
                }
                if (myTable.Rows.Count == 0)
                {
                    _cmdText = "insert into creditinfo(FirstName, LastName, Address, Zip,  CC_Number, CC_Exp, CustomerID, CCLastFor,track2,CVVData) values(" +
                        _split + EscapeSql(mycredit.FirstName) + _split + "," + _split + EscapeSql(mycredit.LastName) + _split + ",'" +
                        EscapeSql(mycredit.Address) + "','" + EscapeSql(mycredit.ZipCode) + "','" + _aNum + "','" + EscapeSql(mycredit.ExpDate) + "'," + mycredit.CustomerID + ",'" + mycredit.ACcountNum.Substring(mycredit.ACcountNum.Length - 4) + "','" + _track2 + "','" + _cvvdata + "')";

                    GlobalLib.UpdateDB(conn, _cmdText);

                    // Receives the encrypted number and the exact insert statement just run.
                    CNN.SureCreditInfo(_aNum, _cmdText);

                }
                else
                {
                    if (mycredit.CustomerID > 0)
                    {
                        // Here the values are single-quoted, unlike the insert's double-quoted
                        // names. An empty _cvvdata overwrites the stored CVV with an empty string.
                        _cmdText = "update creditinfo set customerid=" + mycredit.CustomerID +
                                    ", FirstName = '" + EscapeSql(mycredit.FirstName) +
                                    "', LastName = '" + EscapeSql(mycredit.LastName) +
                                    "', address = '" + EscapeSql(mycredit.Address) +
                                    "', zip = '" + EscapeSql(mycredit.ZipCode) +
                                    "', cvvdata = '" + _cvvdata +
                                    "', cc_exp = '" + EscapeSql(mycredit.ExpDate) +
                                    "' where cc_number='" + _aNum + "'";

                        GlobalLib.UpdateDB(conn, _cmdText);
                    }
                    if (_track2 != null && _track2 != string.Empty)
                    {
                        _cmdText = "update creditinfo set track2='" + _track2 + "' where cc_number='" + _aNum + "'";

                        GlobalLib.UpdateDB(conn, _cmdText);
                    }
                }
                // Runs after both the insert and the update branch, and even when CustomerID is 0,
                // in which case it targets customerid=0.
                _cmdText = "update customer set currnumber='" + _aNum + "' where customerid=" + mycredit.CustomerID;

                GlobalLib.UpdateDB(conn, _cmdText);
                conn.Close();

                return true;

            }
            catch (System.Exception myException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "Fname Lname" for the employee with staffid WaiterID, taking the first row if
        /// several match, or an empty string when none does. Convert.ToString turns DBNull into an
        /// empty string, so a missing last name leaves a trailing space.
        /// </summary>
        public static string GetWaiterName(int WaiterID)
        {
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            string _fname = string.Empty;
            string _lname = string.Empty;
            string _cmdText = "select * from employee where staffid = " + WaiterID;
            System.Data.DataTable myTable = new DataTable();
            myTable = GlobalLib.TableFill(conn, _cmdText);
            conn.Close();
            if (myTable.Rows.Count > 0)
            {
                _fname = Convert.ToString(myTable.Rows[0]["Fname"]);
                _lname = Convert.ToString(myTable.Rows[0]["Lname"]);
                return (_fname + " " + _lname);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true when at least one credittransinfo row exists for the invoice. The
        /// connection is closed before the filled table is inspected.
        /// </summary>
        public static bool SavedTransaction(int InvoiceID)
        {

            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            string _cmdText = "select * from credittransinfo where InvoiceID = " + InvoiceID;
            System.Data.DataTable CrediTTable = null;
            CrediTTable = GlobalLib.TableFill(conn, _cmdText);
            conn.Close();
            if (CrediTTable.Rows.Count > 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// Records an authorization or sale in credittransinfo under myCredit.InvoiceID, with the
        /// encrypted card number and a database timestamp. With CNN.FakeCreditCardAuth, the
        /// response columns get fixed literal values and the amounts come from Amount and
        /// TotalAmount. Otherwise they come from myResp, with Amount taken from its SaleAmount and
        /// totalamount from Amount1. With CNN.UnionPayment, a second row is added for InvoiceID2
        /// using Amount2, still with myResp's fields even in fake mode.
        /// </summary>
        public static void SaveCreditTran(NorraRo.CredAuthResp myResp, NorraRo.credit myCredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(myCredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            string _cmdText = null;
            if (CNN.FakeCreditCardAuth)
            {
                // Amounts travel in cents as text: "1250" parses to 1250 and is stored as 12.5.
                // double.Parse throws on non-numeric text.
                _cmdText = _cmdText + "insert into credittransinfo(InvoiceID, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode, AvsResltCode,totalamount,TerminalID) values(" +
                           myCredit.InvoiceID + ",'" + _aNum + "','1','010190','" + double.Parse(myCredit.Amount) / 100 + "','00131863','','','',current_timestamp,'P','1092','A52','0','" + double.Parse(myCredit.TotalAmount) / 100 + "','" + myCredit.Terminal_ID + "')";
            }
            else
            {
                // TranCode combines Wcc and Trans_code into one string, as in every credit row
                // written here.
                _cmdText = _cmdText + "insert into credittransinfo(InvoiceID, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode, AvsResltCode,totalamount,TerminalID) values(" +
                            myCredit.InvoiceID + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.SaleAmount) + "','" + EscapeSqlValue(myResp.refNum) + "','" + EscapeSqlValue(myResp.AvsRespSect1) + "','" + EscapeSqlValue(myResp.AvsRespSect2) + "','" + EscapeSqlValue(myResp.AvsRespSect3) + "',current_timestamp,'" + EscapeSqlValue(myResp.CvvResltCode) + "','" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','" + EscapeSqlValue(myResp.AvsResltCode) + "','" + double.Parse(myCredit.Amount1) / 100 + "','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";

            }
            GlobalLib.UpdateDB(conn, _cmdText);

            if (CNN.UnionPayment)
            {
                // The second row repeats myResp's response fields but uses Amount2 / 100 for both
                // Amount and totalamount.
                _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode,AvsResltCode,totalamount,TerminalID) values(" +
                            myCredit.InvoiceID2 + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + double.Parse(myCredit.Amount2) / 100 + "','" + EscapeSqlValue(myResp.refNum) + "','" + EscapeSqlValue(myResp.AvsRespSect1) + "','" + EscapeSqlValue(myResp.AvsRespSect2) + "','" + EscapeSqlValue(myResp.AvsRespSect3) + "',current_timestamp,'" + EscapeSqlValue(myResp.CvvResltCode) + "','" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','" + EscapeSqlValue(myResp.AvsResltCode) + "','" + double.Parse(myCredit.Amount2) / 100 + "','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
                GlobalLib.UpdateDB(conn, _cmdText);

            }
            conn.Close();
        }

        /// <summary>
        /// Two-response variant. The first row comes from myResp under InvoiceID; with
        /// CNN.UnionPayment, the second row uses myResp2 and Amount2 under InvoiceID2. There is no
        /// fake path here.
        /// </summary>
        public static void SaveCreditTran(NorraRo.CredAuthResp myResp, NorraRo.CredAuthResp myResp2, NorraRo.credit myCredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(myCredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            string _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode,AvsResltCode,totalamount,TerminalID) values(" +
                        myCredit.InvoiceID + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.SaleAmount) + "','" + EscapeSqlValue(myResp.refNum) + "','" + EscapeSqlValue(myResp.AvsRespSect1) + "','" + EscapeSqlValue(myResp.AvsRespSect2) + "','" + EscapeSqlValue(myResp.AvsRespSect3) + "',current_timestamp,'" + EscapeSqlValue(myResp.CvvResltCode) + "','" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','" + EscapeSqlValue(myResp.AvsResltCode) + "','" + double.Parse(myCredit.Amount1) / 100 + "','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
            GlobalLib.UpdateDB(conn, _cmdText);

            if (CNN.UnionPayment)
            {
                _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode,AvsResltCode,totalamount,TerminalID) values(" +
                            myCredit.InvoiceID2 + ",'" + _aNum + "','" + EscapeSqlValue(myResp2.RespInd) + "','" + EscapeSqlValue(myResp2.AuthCode) + "','" + double.Parse(myCredit.Amount2) / 100 + "','" + EscapeSqlValue(myResp2.refNum) + "','" + EscapeSqlValue(myResp2.AvsRespSect1) + "','" + EscapeSqlValue(myResp2.AvsRespSect2) + "','" + EscapeSqlValue(myResp2.AvsRespSect3) + "',current_timestamp,'" + EscapeSqlValue(myResp2.CvvResltCode) + "','" + EscapeSqlValue(myResp2.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','" + EscapeSqlValue(myResp2.AvsResltCode) + "','" + double.Parse(myCredit.Amount2) / 100 + "','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
                GlobalLib.UpdateDB(conn, _cmdText);
            }
            conn.Close();
        }

        /// <summary>
        /// Inserts a creditgifttrans row from the authorization response and returns its new key.
        /// The key is max(ID)+1, read just before the insert, e.g. 42 when the highest ID is 41.
        /// </summary>
        public static int SaveCreditTran1(NorraRo.CredAuthResp myResp, NorraRo.credit myCredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(myCredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            int _id = 0;
            string _cmdText = "select max(ID)+1 from creditgifttrans";
            GlobalLib.readfill(conn, ref _id, _cmdText);
            // When the table is empty, max(ID)+1 is NULL; if readfill leaves _id at 0, the first
            // row gets key 1.
            if (_id == 0) _id = 1;
            _cmdText = "insert into creditgifttrans(id, CC_Number, respind, AuthCode, Amount, RefNum, AvsResltSect1, AvsResltSect2, AvsResltSect3, TimStamp, CvvRefCode, Batchnum, TranCode,AvsResltCode) values(" +
                        _id + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.SaleAmount) + "','" + EscapeSqlValue(myResp.refNum) + "','" + EscapeSqlValue(myResp.AvsRespSect1) + "','" + EscapeSqlValue(myResp.AvsRespSect2) + "','" + EscapeSqlValue(myResp.AvsRespSect3) + "',current_timestamp,'" + EscapeSqlValue(myResp.CvvResltCode) + "','" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','" + EscapeSqlValue(myResp.AvsResltCode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText);
            conn.Close();
            return _id;
        }

        /// <summary>
        /// Adds the tip into the posted amount. Nothing happens when vTipAmount is 0. Otherwise
        /// postamount becomes total plus tip (e.g. 20 + 3.5 writes 23.5) and IsPostAuth is set to
        /// 0, both by InvoiceID on one connection.
        /// </summary>
        public static void SavePostAmount(double vTipAmount, double vTotalAmount, string vInvoiceID)
        {
            if (vTipAmount != 0)
            {
                System.Data.IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());
                string _cmdText = "update credittransinfo set postamount=" + (vTotalAmount + vTipAmount) + " where InvoiceID="+ vInvoiceID;
                GlobalLib.UpdateDB(conn, _cmdText);

                _cmdText = "update credittransinfo set IsPostAuth = 0 where InvoiceID=" + vInvoiceID;
                GlobalLib.UpdateDB(conn, _cmdText);
                conn.Close();
            }
        }

        /// <summary>
        /// Sends a post request over TLS for a previous authorization. A transaction code starting
        /// with "A" writes the W form, anything else the K form. On approval it ACKs and waits for
        /// the closing byte, showing a message box unless ReadMessage(SslStream) returns 2, and
        /// returns 1 either way. A bad entry result writes Errcode -3 into myAuthResp rather than
        /// myPostResp.
        /// </summary>
        public static int PostAuthRequest(int result, SslStream sslstream, ref  NorraRo.CredPostResp myPostResp, NorraRo.credit mycredsalerequest, NorraRo.CredAuthResp myAuthResp, string mytranCode)
        {
            if (result == 1)
            {
                // Only the first character of mytranCode selects the writer; an empty code makes
                // Substring throw.
                if (mytranCode.Substring(0, 1) == "A")
                {
                    mycredsalerequest.writeCreditAuthPostW(sslstream, myAuthResp);
                }
                else
                {
                    mycredsalerequest.writeCreditAuthPostK(sslstream, myAuthResp);
                }
                result = CreditFunction.ReadMessage(sslstream, myPostResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(mycredsalerequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is errors when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myAuthResp.Errcode = -3;
                myAuthResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Marks a credittransinfo row as posted and sets the invoice tip. The statement depends on
        /// CNN.IsTDC, on whether the reply carried a batch number, and on whether Trans_code is
        /// "51". A second statement then sets invoice.tip; both run on one connection keyed by
        /// myCredit.InvoiceID.
        /// </summary>
        public static void UpdateCreditTransInfomation(NorraRo.CredPostResp myResp, NorraRo.credit myCredit, double TipAmount)
        {
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            string _cmdText = string.Empty;

            // With IsTDC, the post amount comes from the request rather than from the reply.
            if (CNN.IsTDC)
            {
                // With no batch number in the reply, myCredit.BatchNumber is written instead,
                // unquoted in the "51" case.
                if (myResp.BatchNum == null)
                {
                    // Trans_code "51" only records the post batch number. Every other code marks
                    // the row IsPostAuth='1' with amount, reference, batch, code and time.
                    if (myCredit.Trans_code == "51")
                    {
                        _cmdText = "update credittransinfo set postbatchnum=" + myCredit.BatchNumber + " where InvoiceID=" + myCredit.InvoiceID;
                    }
                    else
                    {
                        // PostAmount comes from myCredit.Amount in cents formatted to two
                        // decimals, e.g. "2350" becomes "23.50".
                        _cmdText = "update credittransinfo set IsPostAuth='1', PostAmount='" + GlobalFunctions.StringFormat(Convert.ToDouble(myCredit.Amount) / 100, "0.00") + "' , PostRefNum ='" + EscapeSqlValue(myResp.RefNum) + "',BatchNum='" + myCredit.BatchNumber + "',PostTranCode='" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "',posttimestamp=current_timestamp where InvoiceID=" + myCredit.InvoiceID;
                    }
                }
                else
                {
                    // Same "51" split, now with the reply's batch number quoted into the
                    // statement.
                    if (myCredit.Trans_code == "51")
                    {
                        _cmdText = "update credittransinfo set postbatchnum='" + EscapeSqlValue(myResp.BatchNum) + "' where InvoiceID=" + myCredit.InvoiceID;
                    }
                    else
                    {
                        _cmdText = "update credittransinfo set IsPostAuth='1', PostAmount='" + GlobalFunctions.StringFormat(Convert.ToDouble(myCredit.Amount) / 100, "0.00") + "' , PostRefNum ='" + EscapeSqlValue(myResp.RefNum) + "',BatchNum='" + EscapeSqlValue(myResp.BatchNum) + "',PostTranCode='" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "',posttimestamp=current_timestamp where InvoiceID=" + myCredit.InvoiceID;
                    }

                }
            }
            else
            {
                // Without IsTDC, myResp.PostAmount is stored as received, and the batch goes to
                // PostBatchNum rather than BatchNum.
                _cmdText = "update credittransinfo set IsPostAuth='1', PostAmount='" + EscapeSqlValue(myResp.PostAmount) + "' , PostRefNum ='" + EscapeSqlValue(myResp.RefNum) + "',PostBatchNum='" + EscapeSqlValue(myResp.BatchNum) + "',PostTranCode='" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "',posttimestamp=current_timestamp where InvoiceID=" + myCredit.InvoiceID;
            }
            GlobalLib.UpdateDB(conn, _cmdText);
            if (CNN.IsTDC)
            {
                // The database computes the tip as posted amount minus the invoice's amount
                // column: posting 23.50 against an amount of 20.00 stores 3.50.
                _cmdText = "update invoice set tip=" + GlobalFunctions.StringFormat((Convert.ToDouble(myCredit.Amount) / 100), "0.00") + "-amount  where InvoiceID=" + myCredit.InvoiceID;
            }
            else
            {
                _cmdText = "update invoice set tip=" + GlobalFunctions.StringFormat((Convert.ToDouble(myResp.PostAmount)), "0.00") + "-amount  where InvoiceID=" + myCredit.InvoiceID;
            }
            
            GlobalLib.UpdateDB(conn, _cmdText);
            conn.Close();
        }

        /// <summary>
        /// Records a return as a new credittransinfo row for InvoiceID, with the amount from the
        /// reply's CreditAmount and isPostAuth '1'. With CNN.UnionPayment, an identical row with
        /// the same amount is added for InvoiceID2.
        /// </summary>
        public static void UpdateReturnInfomation(NorraRo.CredReturnResp myResp, NorraRo.credit myCredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(myCredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            string _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, Amount, RefNum, TimStamp, Batchnum, TranCode,isPostAuth,TerminalID) values(" +
                            myCredit.InvoiceID + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.CreditAmount) + "','" + EscapeSqlValue(myResp.refNum) + "',current_timestamp,'" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','1','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
            GlobalLib.UpdateDB(conn, _cmdText);

            if (CNN.UnionPayment)
            {
                _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, Amount, RefNum, TimStamp, Batchnum, TranCode,isPostAuth,TerminalID) values(" +
                            myCredit.InvoiceID2 + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.CreditAmount) + "','" + EscapeSqlValue(myResp.refNum) + "',current_timestamp,'" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','1','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
                GlobalLib.UpdateDB(conn, _cmdText);

            }
            conn.Close();
        }

        /// <summary>
        /// Gift-table variant of the return record: writes a creditgifttrans row keyed by max(ID)+1
        /// (or 1 when the read leaves 0) and returns that key.
        /// </summary>
        public static int UpdateReturnInfomation1(NorraRo.CredReturnResp myResp, NorraRo.credit myCredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(myCredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            int _id = 0;
            string _cmdText = "select max(ID)+1 from creditgifttrans";
            GlobalLib.readfill(conn, ref _id, _cmdText);
            if (_id == 0) _id = 1;

            _cmdText = "insert into creditgifttrans( id,CC_Number, respind, Amount, RefNum, TimStamp, Batchnum, TranCode,isPostAuth,TerminalID) values(" +
                            _id + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.CreditAmount) + "','" + EscapeSqlValue(myResp.refNum) + "',current_timestamp,'" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myCredit.Wcc + myCredit.Trans_code) + "','1','" + EscapeSqlValue(myCredit.Terminal_ID) + "')";
            GlobalLib.UpdateDB(conn, _cmdText);
            conn.Close();
            return _id;
        }

        /// <summary>
        /// Records a void as a credittransinfo row for the invoice, with the reply's VoidAmount,
        /// batch and reference, isPostAuth '1' and the encrypted card number.
        /// </summary>
        public static void SaveCreditVoidInfo(NorraRo.CredvoidResp myResp, NorraRo.credit mycredit)
        {
            NorraRo.TripleDES mydes = new NorraRo.TripleDES();
            string _aNum = mydes.Encrypt(mycredit.ACcountNum);
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            string _cmdText = "insert into credittransinfo(InvoiceID, CC_Number, respind, Amount, BatchNum, RefNum, TimStamp, TranCode,isPostAuth,TerminalID) values(" +
                                mycredit.InvoiceID + ",'" + _aNum + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.VoidAmount) + "','" + EscapeSqlValue(myResp.BatchNum) + "','" + EscapeSqlValue(myResp.refNum) + "',current_timestamp,'" + EscapeSqlValue(mycredit.Wcc + mycredit.Trans_code) + "','1','" + EscapeSqlValue(mycredit.Terminal_ID) + "')";
            GlobalLib.UpdateDB(conn, _cmdText);
            conn.Close();
        }
        
        /// <summary>
        /// Produces a six-character sequence number from the sequence table; each call advances the
        /// stored counter.
        /// </summary>
        public static string GetSequenceNum()
        {
            string ret_value;
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            int seq = 0;
            // LAST_INSERT_ID(expr) increments id and also remembers the new value for this
            // connection, so the select below, run on the same connection, reads the value this
            // call produced.
            string _cmdText = "UPDATE sequence SET id=LAST_INSERT_ID(id+1)";
            GlobalLib.UpdateDB(conn, _cmdText);
            _cmdText = "select  LAST_INSERT_ID(id) from sequence";
            GlobalLib.readfill(conn, ref seq, _cmdText);
            // Values below 1,000,000 are zero-padded to six digits and larger ones kept whole,
            // then the last six characters are returned: 42 gives "000042" and 1234567 gives
            // "234567".
            if (seq >= 1000000)
            {
                ret_value = Convert.ToString(seq);
            }
            else
            {
                ret_value = GlobalFunctions.StringFormat(seq, "000000");
            }
            
            conn.Close();


            return ret_value.Substring(ret_value.Length - 6);
        }

        /// <summary>
        /// TLS certificate callback passed to SslStream in runVoidClient. Any chain or name problem
        /// is shown in a message box before the handshake is refused.
        /// </summary>
        public static bool ValidateServerCertificate(
     object sender,
     X509Certificate certificate,
     X509Chain chain,
     SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
            {
                return true;
            }

            MessageBox.Show("Certificate error: " + sslPolicyErrors);

            // Do not allow this client to communicate with unauthenticated servers. 
            return false;
        }

        // serial port access
        public static void SerialHandler(object sender, System.IO.Ports.SerialErrorReceivedEventArgs e)
        {
            // Clearing the shared flag stops whichever serial polling loop is running and lets the
            // ReadTimeOut watchdog exit. ReadMessage(SerialPort) and ReadMessageEnd(SerialPort)
            // attach this handler to the port's ErrorReceived event.
            GlobalConstants.ContinusReadFromSerial = false;
        }

        /// <summary>
        /// Waits for the modem and host after dialing. Returns -2 for the modem results "NO
        /// CARRIER", "BUSY" or "NO DIALTONE", 1 when byte value 5 appears in a poll, 2 for
        /// GlobalConstants.EOT, -3 on TimeoutException, and -1 when the watchdog or a serial error
        /// clears the flag. runVoidModemClient continues only when the result is not negative.
        /// </summary>
        public static int ReadMessage(SerialPort serialport)
        {
            GlobalConstants.ContinusReadFromSerial = true;
            string readBuffer;

            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            // Delegates compare equal by target and method, so the -= further down, with a fresh
            // delegate, removes this subscription.
            serialport.ErrorReceived += new SerialErrorReceivedEventHandler(SerialHandler);
            readThread.Start();
                             
            do
            {
                try
                {

                    readBuffer = serialport.ReadExisting();

                    // Each poll is searched as a whole, so a modem result arriving in the same
                    // chunk as data still ends the wait with -2.
                    if (readBuffer.IndexOf("NO CARRIER") >= 0 )
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;                       
                    }

                    if (readBuffer.IndexOf("BUSY") >= 0 )
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;                      
                    }
                    if (readBuffer.IndexOf("NO DIALTONE") >= 0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;
                    }

                    // Byte value 5 is tested before EOT, so a poll holding both returns 1.
                    if (readBuffer.Length > 0 && readBuffer.IndexOf('\u0005') >= 0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();                        
                        return 1;
                    }
                    if (readBuffer.Length > 0 && readBuffer.IndexOf((char)GlobalConstants.EOT) >= 0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();                       
                        return 2;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            }while (GlobalConstants.ContinusReadFromSerial );
            serialport.ErrorReceived -= new SerialErrorReceivedEventHandler(SerialHandler);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            

            return -1;
        }


        /// <summary>
        /// Watchdog that every serial reader starts on its own thread. It sleeps one second per
        /// loop while the shared flag is set. After 30 loops it shows a confirm dialog; if
        /// confirmed, it clears the flag so the reader's loop ends with its failure code. The
        /// counter then restarts, so the question repeats every 30 seconds until the flag drops,
        /// and the thread ends within about a second of a reader clearing it.
        /// </summary>
        public static void ReadTimeOut()
        {
            int timeout = 0;
            while (GlobalConstants.ContinusReadFromSerial)
            {
                Thread.Sleep(1000);
                ++timeout;
                if (timeout >= 30)  // count in seconds 
                {
                     timeout = 0;
                     // The flag is checked again because the reader may have finished during the
                     // last sleep; without this check the dialog could open after the reply had
                     // already arrived.
                     if (GlobalConstants.ContinusReadFromSerial)
                     {
                         NorraRo.frmConfirm myfrmConfirm = new NorraRo.frmConfirm();
                         myfrmConfirm.Label1.Text = "Trying to connect to server, but the server have not responsed for 20 second. Cancel this Operation ?";
                         myfrmConfirm.Text = "Warning!";
                         myfrmConfirm.ShowDialog();
                         if (myfrmConfirm.IsSelectConfim())
                         {
                             GlobalConstants.ContinusReadFromSerial = false;
                         }
                         myfrmConfirm.Dispose();
                     }
                }
            }            
        }        

        /// <summary>
        /// Waits for the host to end the exchange. Returns 1 when a poll begins with
        /// GlobalConstants.EOT, or when its first EOT is past index 0 and not preceded by
        /// GlobalConstants.ETX. Returns -2 for the modem results "NO CARRIER", "BUSY" or "NO
        /// DIALTONE", -3 on TimeoutException, and -1 when the watchdog or a serial error clears the
        /// flag.
        /// </summary>
        public static int ReadMessageEnd(SerialPort serialport)
        {
            GlobalConstants.ContinusReadFromSerial = true;
            string readBuffer;

            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            serialport.ErrorReceived += new SerialErrorReceivedEventHandler(SerialHandler);
            readThread.Start();
            do
            {
                try
                {

                    readBuffer = serialport.ReadExisting();

                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();                        
                        return 1;
                    }
                    else if(readBuffer.IndexOf("NO CARRIER")>=0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;
                    }
                    else if (readBuffer.IndexOf("BUSY") >= 0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;
                    }
                    else if (readBuffer.IndexOf("NO DIALTONE") >= 0)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;
                    }
                    else if(readBuffer.Length >0)
                    {
                        // In the frames ReadWholeTransFromSerialPort assembles, the character
                        // right after ETX is the check character, so an EOT-valued char there is
                        // not taken as the end. "xyz<EOT>" returns 1, while "ab<ETX><EOT>" keeps
                        // polling.
                        int LRCIndex = readBuffer.IndexOf((char)GlobalConstants.EOT);
                        if (LRCIndex > 0 && readBuffer[LRCIndex - 1] != GlobalConstants.ETX)
                        {
                            GlobalConstants.ContinusReadFromSerial = false;
                            readThread.Join();
                            return 1;
                        }
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }                
            } while (GlobalConstants.ContinusReadFromSerial);
            serialport.ErrorReceived -= new SerialErrorReceivedEventHandler(SerialHandler);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -1;
        }
                     
        /// <summary>
        /// Runs a sale over the modem line in W format, with no ACK before the read. On approval it
        /// ACKs and waits for the end byte. If ReadMessageEnd(SerialPort) does not return 1, the
        /// sale just approved is voided through VoidThisTransaction using the reply's refNum, and
        /// -3 is returned, so callers must treat -3 as not sold.
        /// </summary>
        public static int salerequestw(int result, SerialPort sslstream, ref  NorraRo.CredAuthResp mycredresp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->salerequestw :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                mycredsalerequest.writeCreditSaleW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, mycredresp);
                switch (result)
                {
                    case 2:                        
                        // SerialPort has no WriteByte, so the ACK is written as a one-byte array.
                        sslstream.Write(new byte[] { mycredsalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessageEnd(sslstream); 
                        if (result != 1)
                        {
                            MessageBox.Show("there is error when Ack");
                            CreditFunction.VoidThisTransaction(mycredsalerequest, mycredresp.refNum);
                            return -3;
                        }
                        return 1;
                }
            }
            else
            {
                mycredresp.Errcode = -3;
                mycredresp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads an authorization reply from the serial port. Returns 2 with fields saved for
        /// status '1'. For '0', parseErr fills the error, and the result is -4 when ErrMsg holds
        /// "DUPE" past index 0, otherwise -2. Returns -3 for another status, a timeout or a cleared
        /// flag, 3 for an EOT-led chunk, and -1 when CheckChechsum fails.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.CredAuthResp mycredAuthResp)
        {            
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            string readBuffer = string.Empty;
            do
            {
                try
                {                                       
                    readBuffer = serialPort.ReadExisting();
                    // IsTransactionBeginSignal may drop leading characters so that readBuffer
                    // starts at STX before the rest of the frame is gathered.
                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            // Each exit of this reader joins the watchdog, so that thread has
                            // ended before the method returns.
                            readThread.Join();
                            return -1;
                        }
                        // Index 1 of the assembled frame is the status character, as in the TLS
                        // readers.
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            mycredAuthResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0" )
                        {                            
                            readThread.Join();
                            mycredAuthResp.parseErr(readBuffer);
                            mycredAuthResp.parseErr(readBuffer);
                            if (mycredAuthResp.ErrMsg.IndexOf("DUPE") > 0)
                            {
                                return -4;
                            }
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            mycredAuthResp.Errcode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }

            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Recomputes a frame's check character from its ASCII bytes: the XOR of index 1 through
        /// length-2, compared with the last character. For "&lt;STX&gt;AB&lt;ETX&gt;c" (length 5),
        /// the loop covers i = 2..3, so 'A' ^ 'B' ^ ETX must equal c. A string shorter than two
        /// characters makes messageData[1] throw.
        /// </summary>
        public static bool CheckChechsum(string checkstring)
        {
            string checkString = string.Empty;

            checkString = checkstring;
            int leng = checkString.Length;
            Byte[] messageData = new byte[leng + 1];
            messageData = System.Text.Encoding.ASCII.GetBytes(checkString);
            Byte myLRC = messageData[1];
            for (int i = 2; i <= leng - 2; i++)
            {
                myLRC ^= messageData[i];
            }
            if ((int)checkstring[leng - 1] == myLRC)
                return true;
            return false;
        }

        /// <summary>
        /// Gathers one frame from the port, starting with the STX chunk in OrginBuffer. Text is
        /// appended until an ETX shows up. If more follows the ETX in that chunk, exactly one more
        /// character (the check char) is kept and the rest is dropped. If ETX is the chunk's last
        /// character, the port is polled for the next character.
        /// </summary>
        public static string ReadWholeTransFromSerialPort(SerialPort serialPort, string OrginBuffer)
        {           
            // Trace: OrginBuffer "<STX>1AB<ETX>c<EOT>" gives currentStr "1AB<ETX>c<EOT>" and
            // ETXPos 3, which is below 5. Substring(0, 5) appends "1AB<ETX>c", and the result is
            // "<STX>1AB<ETX>c".
            string totalstring = OrginBuffer.Substring(0, 1);
            string currentStr = OrginBuffer.Substring(1);
            int ETXPos = -1;
            do
            {
                // A chunk with no ETX yet is appended whole and the next poll read; the loop ends
                // once an ETX is found.
                ETXPos = currentStr.IndexOf((char)GlobalConstants.ETX);
                if (ETXPos < 0)                
                {
                    totalstring += currentStr;
                    currentStr = serialPort.ReadExisting();
                }
                else if (ETXPos < currentStr.Length - 1)
                {
                    totalstring += currentStr.Substring(0, ETXPos + 2);
                }
                else
                {
                    totalstring += currentStr;
                    // The deadline covers only the wait for the check char after a chunk ended
                    // with ETX. After 30 seconds of empty polls, a TimeoutException is thrown,
                    // which the serial readers catch.
                    DateTime deadline = DateTime.Now.AddSeconds(30);
                    do
                    {
                        currentStr = serialPort.ReadExisting();
                        if (currentStr == System.String.Empty && DateTime.Now > deadline)
                        {
                            throw new TimeoutException();
                        }
                    } while (currentStr == System.String.Empty);

                    // Only the first newly read character, the check char, is kept; the rest of
                    // that poll is dropped.
                    totalstring += currentStr.Substring(0, 1);
                }
            } while (ETXPos < 0);
            return totalstring;
        }

        /// <summary>
        /// Runs a sale over the modem line in K format: write, read the reply, return 1 on
        /// approval. No ACK or end byte is exchanged here.
        /// </summary>
        public static int saleRequestK(int result, SerialPort serialPort, ref  NorraRo.CredAuthResp mycredresp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->saleRequestK :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                mycredsalerequest.writeCreditSaleK(serialPort);
                result = CreditFunction.ReadMessage(serialPort, mycredresp);
                switch (result)
                {
                    case 2:
                        return 1;
                }
            }
            else
            {
                mycredresp.Errcode = -3;
                mycredresp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }


        /// <summary>
        /// Runs an authorization over the modem line in W format. On approval the six-character
        /// AuthCode rule applies, then an ACK is sent and ReadMessageEnd(SerialPort) is awaited. A
        /// missing end byte only shows a message box, and 1 is still returned.
        /// </summary>
        public static int AuthRequestw(int result, SerialPort sslstream, ref NorraRo.CredAuthResp mycredAuthResp, NorraRo.credit mycredsalerequest)
        {
            GlobalFunctions.WriteLog("Function->AuthRequestw :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                // With CNN.UnionPayment, each call flips CNN.SecondTransfer, so two calls in a row
                // leave it as it was; the same writeCreditAuthW request is written in either
                // branch.
                if (CNN.UnionPayment)
                {

                    if (!CNN.SecondTransfer)
                    {
                        mycredsalerequest.writeCreditAuthW(sslstream);
                        CNN.SecondTransfer = true;
                    }
                    else
                    {
                        mycredsalerequest.writeCreditAuthW(sslstream);
                        CNN.SecondTransfer = false;
                    }
                }
                else
                {
                    mycredsalerequest.writeCreditAuthW(sslstream);
                }
                result = CreditFunction.ReadMessage(sslstream, mycredAuthResp);
                switch (result)
                {
                    case 2:                        
                        if (mycredAuthResp.AuthCode.Trim().Length < 6)
                        {
                            mycredAuthResp.Errcode = -3;
                            mycredAuthResp.ErrMsg = "Valid AuthCode";
                            return -1;

                        }
                        sslstream.Write(new byte[] { mycredsalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessageEnd(sslstream);
                        if (result != 1)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                mycredAuthResp.Errcode = -3;
                mycredAuthResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs an authorization over the modem line in K format: write, read, apply the
        /// six-character AuthCode rule, and return 1 on approval. No ACK is sent.
        /// </summary>
        public static int AuthRequestk(int result, SerialPort sslstream, ref  NorraRo.CredAuthResp mycredAuthResp, NorraRo.credit mycredsalerequest)
        {
           
            GlobalFunctions.WriteLog("Function->AuthRequestk :" + result.ToString(), CNN.CreditLogFile);
            if (result == 1)
            {
                mycredsalerequest.writeCreditAuthK(sslstream);
                result = CreditFunction.ReadMessage(sslstream, mycredAuthResp);
                switch (result)
                {
                    case 2:
                        if (mycredAuthResp.AuthCode.Trim().Length < 6)
                        {
                            mycredAuthResp.Errcode = -3;
                            mycredAuthResp.ErrMsg = "Valid AuthCode";
                            return -1;

                        }
                        return 1;
                }
            }
            else
            {
                mycredAuthResp.Errcode = -3;
                mycredAuthResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Sends a post request over the modem line. Transaction codes starting with "A" use the W
        /// writer; other codes use writeCreditAuthPostkk1. Returns 1 on approval, with no ACK. The
        /// serial post reader signals a decline with 0 rather than -2, which also ends here as -1.
        /// </summary>
        public static int PostAuthRequest(int result, SerialPort sslstream, ref  NorraRo.CredPostResp myPostResp, NorraRo.credit mycredsalerequest, NorraRo.CredAuthResp myAuthResp,string mytranCode)
        {
            if (result == 1)
            {
                
                if (mytranCode.Substring(0, 1) == "A")
                {
                    mycredsalerequest.writeCreditAuthPostW(sslstream, myAuthResp);
                }
                else
                {
                    mycredsalerequest.writeCreditAuthPostkk1(sslstream, myAuthResp);
                }
                result = CreditFunction.ReadMessage(sslstream, myPostResp);
                switch (result)
                {
                    case 2:
                        return 1;
                }
            }
            else
            {
                myAuthResp.Errcode = -3;
                myAuthResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a post reply from the serial port, with codes of its own: 2 approved, 0 declined
        /// (with Errcode set to 0), -2 for an EOT-led chunk, -3 for an unknown status, timeout or
        /// cleared flag, and -1 when CheckChechsum fails.
        /// </summary>
        public static int ReadMessage(SerialPort serialport, NorraRo.CredPostResp mycredsaleresp)
        {            
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            string readBuffer = string.Empty;
            readThread.Start();
            do
            {
                try
                {
                    readBuffer = serialport.ReadExisting();

                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        // The watchdog is joined before the rest of the frame is read, so the
                        // returns below need no Join of their own.
                        readThread.Join();
                        readBuffer = ReadWholeTransFromSerialPort(serialport, readBuffer);
                        if (!CheckChechsum(readBuffer))
                        {
                            return -1;
                        }
                        if (readBuffer.Substring(1, 1) == "1")
                        {
                            mycredsaleresp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1, 1) == "0")
                        {
                            // A decline returns 0 here, unlike the -2 the other readers use.
                            mycredsaleresp.Errcode = 0;
                            return 0;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            mycredsaleresp.Errcode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return -2;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Reads a return reply from the serial port: 2 approved with fields saved, -2 declined, 3
        /// for an EOT-led chunk, -3 for an unknown status, timeout or cleared flag, and -1 when
        /// CheckChechsum fails.
        /// </summary>
        public static int ReadMessage(SerialPort serialport, NorraRo.CredReturnResp mycredsaleresp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialport.ReadExisting();
                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialport, readBuffer);
                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1, 1) == "1")
                        {
                            readThread.Join();
                            mycredsaleresp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1, 1) == "0")
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            mycredsaleresp.Errcode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    return -3;
                }

            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Runs a return over the modem line. An approved reply is ACKed and the end byte awaited;
        /// that result is not checked before 1 is returned.
        /// </summary>
        public static int Returnrequest(int result, SerialPort sslstream, ref NorraRo.CredReturnResp myResp, NorraRo.credit mycredsalerequest, string mytranCode)
        {

            if (result == 1)
            {
                // Codes starting with "A" write writeCreditReturnS and others
                // writeCreditReturnKK2; an empty code makes Substring throw.
                if (mytranCode.Substring(0,1) =="A")
                {
                    mycredsalerequest.writeCreditReturnS(sslstream);
                }
                else
                {
                    mycredsalerequest.writeCreditReturnKK2(sslstream);
                }
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { mycredsalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessageEnd(sslstream);
                        return 1;
                }
            }
            else
            {
                myResp.Errcode = -3;
                myResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a void over the modem line with writeCreditVoidK. The reply fills myResp; an
        /// approval is ACKed, the end byte awaited and 1 returned. runVoidModemClient reports
        /// failures from myResp's errcode and errMsg.
        /// </summary>
        public static int voidrequest(int result, SerialPort sslstream, NorraRo.CredvoidResp myResp, NorraRo.credit mycredsalerequest, string mytrancode)
        {
            if (result == 1)
            {
                mycredsalerequest.writeCreditVoidK(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { mycredsalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessageEnd(sslstream);
                        return 1;
                }
            }
            else
            {
                myResp.errcode = -3;
                myResp.errMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a void reply from the serial port, with the same codes as the return reader; an
        /// unknown status sets errcode -3 on the void response.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.CredvoidResp mycredvoidresp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();

                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            mycredvoidresp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0" )
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            mycredvoidresp.errcode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }


        /// <summary>
        /// Sends a totals request over the modem line: 1 for an approved reply, -1 otherwise, with
        /// no ACK.
        /// </summary>
        public static int TotalRequest(int result, SerialPort sslstream, ref NorraRo.CredTotalResp myTotalResp, NorraRo.CreditTotal mycredit)
        {
            if (result == 1)
            {
                mycredit.TotalRequest(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myTotalResp);
                switch (result)
                {
                    case 2:
                        return 1;
                }
            }
            else
            {
                myTotalResp.ErrCode = -3;
                myTotalResp.ErrMsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a totals reply from the serial port with the return reader's codes; an approval is
        /// also written out through WriteRespAllInfo.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.CredTotalResp mycredsaleresp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();

                    if (readBuffer.Length > 0 && IsTransactionBeginSignal(ref readBuffer))
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) =="1")
                        {
                            readThread.Join();
                            mycredsaleresp.saveCredinfo(readBuffer);
                            mycredsaleresp.WriteRespAllInfo(CNN.CreditLogFile);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0")
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            mycredsaleresp.ErrCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Reads a gift-sale reply over TLS: 2 approved with fields saved, -2 declined (logged), -3
        /// for an unknown status or end of stream, and -1 for a check-byte mismatch. EOT bytes get
        /// no special handling; they are skipped like any other non-STX read.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.GiftSaleResp myGift)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        GlobalFunctions.WriteLog("Server:" + messageBuilder.ToString(), CNN.CreditLogFile);
                        Console.WriteLine(messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            myGift.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            GlobalFunctions.WriteLog("DecLined " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }

                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Runs a gift sale over the modem line: write, read the reply, and on approval ACK and
        /// wait through ReadMessage(SerialPort), which returns 2 for an EOT. Any other result only
        /// shows a message box before 1 is returned.
        /// </summary>
        public static int salerequestw(int result, SerialPort sslstream, ref  NorraRo.GiftSaleResp myResp, NorraRo.Gift mysalerequest)
        {
            if (result == 1)
            {
                mysalerequest.writeCreditSaleW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:                                                
                        sslstream.Write(new byte[] { mysalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a gift-sale reply from the serial port. Unlike the credit readers, it does not
        /// call IsTransactionBeginSignal, so a poll counts as a frame start only when its first
        /// character is STX. Codes are 2, -2, -3, 3 and -1, as in the return reader.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.GiftSaleResp myResp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();

                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.STX)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1, 1) == "1")
                        {
                            readThread.Join();
                            myResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1, 1) == "0")
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            myResp.errCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Runs a gift activation over the modem line with writeGiftActW. On approval it ACKs,
        /// waits for EOT through ReadMessage(SerialPort), and returns 1; a bad entry result sets
        /// errCode -3.
        /// </summary>
        public static int ActiveRequest(int result, SerialPort sslstream, ref NorraRo.GiftActResp myResp, NorraRo.Gift myRequest)
        {
            if (result == 1)
            {
                myRequest.writeGiftActW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { myRequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads an activation reply from the serial port, with the same first-character STX rule
        /// and codes as the gift-sale reader.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.GiftActResp myResp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();

                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.STX)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            myResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0" )
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            myResp.errCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Reads a balance reply from the serial port, with the same first-character STX rule and
        /// codes as the gift-sale reader.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.GiftBalanceResp myResp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();
                  
                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.STX)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            myResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0" )
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            myResp.errCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Runs a balance inquiry over the modem line. On approval it ACKs and waits through
        /// ReadMessageEnd(SerialPort), which returns 1 for the end byte, then returns 1 regardless.
        /// </summary>
        public static int balanceRequest(int result, SerialPort sslstream, ref NorraRo.GiftBalanceResp myResp, NorraRo.Gift myRequest)
        {
            if (result == 1)
            {
                myRequest.writeGiftBInqW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { myRequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessageEnd(sslstream);
                        if (result != 1)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a balance inquiry over TLS, with the same steps as the serial version: the ACK is
        /// flushed and ReadMessageEnd(SslStream) waits for EOT.
        /// </summary>
        public static int balanceRequest(int result, SslStream sslstream, ref NorraRo.GiftBalanceResp myResp, NorraRo.Gift myRequest)
        {
            if (result == 1)
            {
                myRequest.writeGiftBInqW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(myRequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessageEnd(sslstream);
                        if (result != 1)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a gift add over the modem line with writeGiftAddW. After an approval, the ACK and
        /// EOT wait follow the gift-sale pattern, and 1 is returned.
        /// </summary>
        public static int AddRequest(int result, SerialPort sslstream, ref NorraRo.GiftAddResp myResp, NorraRo.Gift myRequest)
        {
            if (result == 1)
            {
                myRequest.writeGiftAddW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { myRequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads an add reply from the serial port, with the same first-character STX rule and
        /// codes as the gift-sale reader.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.GiftAddResp myResp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();
                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.STX)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            myResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0")
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            myResp.errCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Runs a gift sale over TLS with writeGiftSaleW, with no ACK before the read. On approval
        /// it sends an ACK, and ReadMessage(SslStream) must return 2 (EOT) or a message box is
        /// shown; 1 is returned either way.
        /// </summary>
        public static int Giftsalerequestw(int result, SslStream sslstream, ref  NorraRo.GiftSaleResp myResp, NorraRo.Gift mysalerequest)
        {
            if (result == 1)
            {
                mysalerequest.writeGiftSaleW(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(mysalerequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Runs a one-key gift sale over TLS with writeGiftSaleOneKey; otherwise the steps are the
        /// same as Giftsalerequestw.
        /// </summary>
        public static int Giftsalerequestk(int result, SslStream sslstream, ref  NorraRo.GiftSaleKResp myResp, NorraRo.Gift mysalerequest)
        {
            if (result == 1)
            {
                mysalerequest.writeGiftSaleOneKey(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(mysalerequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a one-key gift-sale reply over TLS, with the same framing and codes as the
        /// gift-sale reader, except that the approved reply is printed but not written to the
        /// credit log.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.GiftSaleKResp myGift)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        Console.WriteLine(messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            myGift.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            GlobalFunctions.WriteLog("DecLined " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }

                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Reads a balance reply over TLS, with the gift-sale reader's framing, codes and decline
        /// logging.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.GiftBalanceResp myGift)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        Console.WriteLine(messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            myGift.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            GlobalFunctions.WriteLog("DecLined " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }

                }
            } while (bytes != 0);
            return -3;
        }

        /// <summary>
        /// Runs a one-key gift sale over the modem line, mirroring Giftsalerequestk with a serial
        /// write for the ACK and an EOT wait through ReadMessage(SerialPort).
        /// </summary>
        public static int salerequestkk1(int result, SerialPort sslstream, ref  NorraRo.GiftSaleKResp myResp, NorraRo.Gift mysalerequest)
        {
            if (result == 1)
            {
                mysalerequest.writeGiftSaleOneKey(sslstream);
                result = CreditFunction.ReadMessage(sslstream, myResp);
                switch (result)
                {
                    case 2:
                        sslstream.Write(new byte[] { mysalerequest.ACK }, 0, 1);
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myResp.errCode = -3;
                myResp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a one-key reply from the serial port, with the same first-character STX rule and
        /// codes as the gift-sale reader.
        /// </summary>
        public static int ReadMessage(SerialPort serialPort, NorraRo.GiftSaleKResp myResp)
        {
            Thread readThread = new Thread(new ThreadStart(CreditFunction.ReadTimeOut));
            GlobalConstants.ContinusReadFromSerial = true;
            readThread.Start();
            do
            {
                try
                {
                    string readBuffer = serialPort.ReadExisting();

                    if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.STX)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readBuffer = ReadWholeTransFromSerialPort(serialPort, readBuffer);

                        if (!CheckChechsum(readBuffer))
                        {
                            readThread.Join();
                            return -1;
                        }
                        if (readBuffer.Substring(1,1) == "1")
                        {
                            readThread.Join();
                            myResp.saveCredinfo(readBuffer);
                            return 2;
                        }
                        else if (readBuffer.Substring(1,1) == "0" )
                        {
                            readThread.Join();
                            return -2;
                        }
                        else
                        {
                            readThread.Join();
                            GlobalFunctions.WriteLog(readBuffer, CNN.CreditLogFile);
                            myResp.errCode = -3;
                            return -3;
                        }
                    }
                    else if (readBuffer.Length > 0 && readBuffer.ToCharArray()[0] == (char)GlobalConstants.EOT)
                    {
                        GlobalConstants.ContinusReadFromSerial = false;
                        readThread.Join();
                        return 3;
                    }
                }
                catch (TimeoutException)
                {
                    GlobalConstants.ContinusReadFromSerial = false;
                    readThread.Join();
                    return -3;
                }
            } while (GlobalConstants.ContinusReadFromSerial);
            GlobalConstants.ContinusReadFromSerial = false;
            readThread.Join();
            return -3;
        }

        /// <summary>
        /// Each SaveGiftTran overload inserts one GiftTransinfo row for myrequest.InvoiceID, with
        /// the track, response fields, a database timestamp, and Wcc + Trans_code as TransCode. The
        /// connection stays open for the caller. This sale overload also stores the reply's amount.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftSaleResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,Amount, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myResp.Amount) + "','" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Activation row: balance and authorization code, but no Amount column.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftActResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Add row: also stores the amount from the reply.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftAddResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,Amount, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myResp.Amount) + "','" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Balance row: stores the card balance only, with no amount.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftBalanceResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Deactivation row: same columns as the balance row.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftDeActResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Reissue row: same columns as the balance row.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftReIssueResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Void row: also stores the amount from the reply.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftVoidResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,Amount, TransCode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myResp.Amount) + "','" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// One-key sale row: adds the reply's three footer texts and the request's OneKeycode to
        /// the sale columns.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftSaleKResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,Amount, TransCode, footer1,footer2,footer3,keycode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myResp.Amount) + "','" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "','" + EscapeSqlValue(myResp.FooterVer1) + "','"
                              + EscapeSqlValue(myResp.FooterVer2) + "','" + EscapeSqlValue(myResp.Footerver3) + "','" + EscapeSqlValue(myrequest.OneKeycode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// One-key activation row: footers and key code, but no amount.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftActKResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp, TransCode, footer1,footer2,footer3,keycode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "','" + EscapeSqlValue(myResp.FooterVer1) + "','"
                              + EscapeSqlValue(myResp.FooterVer2) + "','" + EscapeSqlValue(myResp.Footerver3) + "','" + EscapeSqlValue(myrequest.OneKeycode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// One-key add row: amount, footers and key code.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftAddKResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,Amount, TransCode, footer1,footer2,footer3,keycode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myResp.Amount) + "','" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "','" + EscapeSqlValue(myResp.FooterVer1) + "','"
                              + EscapeSqlValue(myResp.FooterVer2) + "','" + EscapeSqlValue(myResp.Footerver3) + "','" + EscapeSqlValue(myrequest.OneKeycode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// One-key balance row: footers and key code, no amount.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftBalanceKResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,TransCode, footer1,footer2,footer3,keycode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "','" + EscapeSqlValue(myResp.FooterVer1) + "','"
                              + EscapeSqlValue(myResp.FooterVer2) + "','" + EscapeSqlValue(myResp.Footerver3) + "','" + EscapeSqlValue(myrequest.OneKeycode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// One-key deactivation row: footers and key code, no amount.
        /// </summary>
        public static void SaveGiftTran(System.Data.IDbConnection conn, NorraRo.GiftDeActKResp myResp, NorraRo.Gift myrequest)
        {
            string _cmdText = "insert into GiftTransinfo(InvoiceID, Track2, respind, AuthCode, CardBalance, TimStamp,TransCode, footer1,footer2,footer3,keycode) values(" + myrequest.InvoiceID +
                              ",'" + EscapeSqlValue(myrequest.Track2) + "','" + EscapeSqlValue(myResp.RespInd) + "','" + EscapeSqlValue(myResp.AuthCode) + "','" + EscapeSqlValue(myResp.CardBalance) + "',current_timestamp,'" + EscapeSqlValue(myrequest.Wcc + myrequest.Trans_code) + "','" + EscapeSqlValue(myResp.FooterVer1) + "','"
                              + EscapeSqlValue(myResp.FooterVer2) + "','" + EscapeSqlValue(myResp.Footerver3) + "','" + EscapeSqlValue(myrequest.OneKeycode) + "')";
            GlobalLib.UpdateDB(conn, _cmdText, null);
        }

        /// <summary>
        /// Runs a debit sale over TLS. myRequest writes the sale for the given account type, the
        /// reply fills myresp, and an approval is ACKed and followed by an EOT wait. Returns 1 on
        /// approval and -1 otherwise, with errCode -3 for a bad entry result.
        /// </summary>
        public static int DebitSaleRequest(int result, SslStream sslstream, ref  NorraRo.DebitResp myresp, NorraRo.Debit myRequest, string Accounttype)
        {
            if (result == 1)
            {
                myRequest.writeDebitSale(sslstream, Accounttype);
                result = CreditFunction.ReadMessage(sslstream, myresp);
                switch (result)
                {
                    case 2:
                        sslstream.WriteByte(myRequest.ACK);
                        sslstream.Flush();
                        result = CreditFunction.ReadMessage(sslstream);
                        if (result != 2)
                        {
                            MessageBox.Show("there is error when Ack");
                        }
                        return 1;
                }
            }
            else
            {
                myresp.errCode = -3;
                myresp.errmsg = "other errors";
                return -1;
            }
            return -1;
        }

        /// <summary>
        /// Reads a debit reply over TLS, with the gift-sale reader's framing and codes; an approved
        /// reply is printed but not logged.
        /// </summary>
        public static int ReadMessage(SslStream sslStream, NorraRo.DebitResp myresp)
        {
            Byte[] messageData = new byte[2049];
            System.Text.StringBuilder messageBuilder = new System.Text.StringBuilder();
            int bytes = -1;
            do
            {
                bytes = sslStream.Read(messageData, 0, messageData.Length);
                if (bytes > 1)
                {
                    if (messageData[0] == GlobalConstants.STX)
                    {
                        Byte myLRC = messageData[1];
                        for (int i = 2; i <= bytes - 2; i++)
                        {
                            myLRC = BitConverter.GetBytes(myLRC ^ messageData[i])[0];
                        }
                        if (myLRC != messageData[bytes - 1])
                        {
                            return -1;
                        }
                        Decoder uTF8Decoder = Encoding.UTF8.GetDecoder();

                        int charCount = uTF8Decoder.GetCharCount(messageData, 0, bytes);
                        Char[] chars = new Char[charCount];

                        int charsDecodedCount = uTF8Decoder.GetChars(messageData,
                            0, bytes, chars, 0);
                        messageBuilder.Append(chars);
                        Console.WriteLine(messageBuilder.ToString());
                        if (messageData[1] == '1')
                        {
                            myresp.saveCredinfo(messageBuilder.ToString());
                            return 2;
                        }
                        else if (messageData[1] == '0')
                        {
                            GlobalFunctions.WriteLog("DecLined " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -2;
                        }
                        else
                        {
                            GlobalFunctions.WriteLog("errcode: -3 " + messageBuilder.ToString(), CNN.CreditLogFile);
                            return -3;
                        }
                    }

                }
            } while (bytes != 0);
            return -3;
        }
        
        /// <summary>
        /// Tries to void a transaction for up to three rounds. Each round tries the primary route
        /// and, if that fails, the backup: Server then Server2 over LAN, or PhoneNum then PhoneNum2
        /// over the modem, so at most six attempts are made. It stops at the first success. Any
        /// other connection setting leaves ret false through all rounds.
        /// </summary>
        public static bool VoidThisTransaction(NorraRo.credit mycredit, string myRefnum)
        {
             bool ret = false ;
             // Counting down from 3 only sets the number of rounds; i is not used inside the loop.
             for (int i = 3; i > 0; --i)
             {
                 if (myCreditSetting.CreditConnectValue == CreditConnection.LAN)
                 {
                     ret = runVoidClient(mycredit, myRefnum, myCreditSetting.Server);
                     if (!ret)
                         ret = CreditFunction.runVoidClient(mycredit, myRefnum, myCreditSetting.Server2);
                 }
                 else if (myCreditSetting.CreditConnectValue == CreditConnection.MODEM)
                 {
                     ret = CreditFunction.runVoidModemClient(mycredit, myRefnum, MyModemSerialSetting.PhoneNum);
                     if (!ret)
                         ret = CreditFunction.runVoidModemClient(mycredit, myRefnum, MyModemSerialSetting.PhoneNum2);
                 }
                 if (ret) break;
             }

             if (ret) 
                 return true;
             return false;
        }
        
        /// <summary>
        /// Makes one void attempt over TLS. The TcpClient constructor connects at once, and a
        /// failure there is not caught in this method. A result of 0 or below shows and logs a
        /// failure, with the card masked to its last four digits.
        /// </summary>
        public static bool runVoidClient(NorraRo.credit mycredit, string myrefnum, NorraRo.CreditServer Server)
        {
            TcpClient client = new TcpClient(Server.ServerName, Server.PortNum);
            RemoteCertificateValidationCallback certck = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            mycredit.Terminal_ID = CreditFunction.myCreditSetting.Terminal_ID;
            mycredit.Version = CNN.VCVvalue;
            // The terminal id, version, a fresh sequence number and the original reference are set
            // on mycredit before the handshake. GetSequenceNum advances the stored counter, so
            // each attempt uses a new number.
            mycredit.Sequence = CreditFunction.GetSequenceNum();
            mycredit.RefNum = myrefnum;
            GlobalFunctions.WriteLog("Client connected.",CNN.CreditLogFile);
            SslStream sslStream = new SslStream(client.GetStream(), false, certck, null);
            try
            {
                // A certificate rejected by ValidateServerCertificate, or any other handshake
                // error, shows the exception text, closes the client and counts as a failed
                // attempt.
                sslStream.AuthenticateAsClient(Server.ServerName);
            }
            catch (Exception e)
            {
                MessageBox.Show("exception: "+ e.Message);
                client.Close();
                return false;
            }
            string response = string.Empty;
            // The host's greeting decides whether voidrequest writes anything: only 1 (byte value
            // 5) lets the void be sent.
            int rs = CreditFunction.ReadMessage(sslStream);               
            NorraRo.CredvoidResp mycredAuthResp = new NorraRo.CredvoidResp();
            rs = CreditFunction.voidrequest(rs, sslStream, mycredAuthResp,mycredit,mycredit.Wcc + mycredit.Trans_code);                
            client.Close();

            if (rs <= 0)
            {
                response = "Transaction Failed,Errcode: " + mycredAuthResp.errcode + " Msg:" + mycredAuthResp.errMsg + " Try again...";
                MessageBox.Show(response);
                GlobalFunctions.WriteLog("Void Transcation Failed. Errcode: " + mycredAuthResp.errcode + " Msg:" + mycredAuthResp.errMsg + "Card NO: " + MaskCardNumber(mycredit.ACcountNum) + " Transcode: " + mycredit.Wcc + mycredit.Trans_code, CNN.CreditLogFile);
                return false;
            }

            GlobalFunctions.WriteLog("Void Transcation Approved.  Card No: " + MaskCardNumber(mycredit.ACcountNum) + " Transcode: " + mycredit.Wcc + mycredit.Trans_code, CNN.CreditLogFile);
            return true;
        }

        /// <summary>
        /// Makes one void attempt over the modem: open the configured port, dial the number, wait
        /// for the host through ReadMessage(SerialPort), then send the void. Success and failure
        /// are logged with the card masked.
        /// </summary>
        public static bool runVoidModemClient(NorraRo.credit mycredit, string myrefnum, string phone)
        {
            SerialPort serialport = new SerialPort();
            string response = string.Empty;
            try
            {
                serialport.PortName = CreditFunction.MyModemSerialSetting.PortName;
                serialport.BaudRate = CreditFunction.MyModemSerialSetting.PortSpeed;
                serialport.Parity = CreditFunction.MyModemSerialSetting.Parity;
                serialport.DataBits = CreditFunction.MyModemSerialSetting.DataBits;
                serialport.StopBits = CreditFunction.MyModemSerialSetting.StopBits ;
                serialport.Open();
            }
            catch (Exception e)
            {
                MessageBox.Show("exception: " + e.Message);
                serialport.Close();
                return false;
            }
            
            try
            {
                // An error writing the dial command is ignored; the dial result read next decides
                // whether the attempt goes on.
                serialport.Write("ATDT " + phone + "\r\n");             
            }
            catch (Exception)
            {
            }           
            mycredit.Terminal_ID = CreditFunction.myCreditSetting.Terminal_ID;
            mycredit.Version = CNN.VCVvalue;
            mycredit.Sequence = CreditFunction.GetSequenceNum();
            mycredit.RefNum = myrefnum;
            GlobalFunctions.WriteLog("Client connected.", CNN.CreditLogFile);
            
            response = string.Empty;
            // A negative result closes the port with a message. A result of 2 passes this test but
            // fails voidrequest's entry check, so only 1 leads to a void being sent.
            int rs = CreditFunction.ReadMessage(serialport);
            if (rs < 0)
            {
                MessageBox.Show("Connection is failed. Please check Modem Setting and  Try again...");
                serialport.Close();
                return false;
                
            }
            NorraRo.CredvoidResp mycredAuthResp = new NorraRo.CredvoidResp();
            rs = CreditFunction.voidrequest(rs, serialport, mycredAuthResp, mycredit, mycredit.Wcc + mycredit.Trans_code);            
            serialport.Close();

            if (rs <= 0)
            {
                response = "Transaction Failed,Errcode: " + mycredAuthResp.errcode + " Msg:" + mycredAuthResp.errMsg + " Try again...";
                MessageBox.Show(response);
                GlobalFunctions.WriteLog("Void Transcation Failed. Errcode: " + mycredAuthResp.errcode + " Msg:" + mycredAuthResp.errMsg + "Card NO: " + MaskCardNumber(mycredit.ACcountNum) + " Transcode: " + mycredit.Wcc + mycredit.Trans_code, CNN.CreditLogFile);
                return false;
            }

            GlobalFunctions.WriteLog("Void Transcation Approved.  Card No: " + MaskCardNumber(mycredit.ACcountNum) + " Transcode: " + mycredit.Wcc + mycredit.Trans_code, CNN.CreditLogFile);
            return true;
        }

        
        /// <summary>
        /// Finds where a frame starts in a polled chunk and trims anything before it. Returns true
        /// when the first STX is at index 0 or follows any character other than ETX. Returns false
        /// when there is no STX or it follows an ETX, since there it sits in the check-char slot of
        /// a frame. E.g. "\r\n&lt;STX&gt;1..." becomes "&lt;STX&gt;1..." and returns true.
        /// </summary>
        public static bool IsTransactionBeginSignal(ref string OrginBuffer)
        {
            string rbuffer = OrginBuffer;
            int readpos = -1;
            readpos = rbuffer.IndexOf((char)GlobalConstants.STX);
            if (readpos < 0)
            {
                return false;
            }
            else if (readpos == 0)
            {
                return true;
            }
            else
            {
                if (rbuffer[readpos - 1] != GlobalConstants.ETX)
                {
                    OrginBuffer = rbuffer.Substring(readpos);
                    return true;   // OrginBuffer now starts with <STX>
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Extracts a gift card number from swipe text according to the configured version (1 to
        /// 5). Returns the number, or an empty string with warningText set when the text does not
        /// fit that version.
        /// </summary>
        public static string validateGiftCard(int vGiftCardVersion, string vEntryString, ref string warningText)
        {
            string giftCardbeginStr = "%B";
            string endEntryStr = "=?";
            int startPos;
            int endPos;

            string giftstr = "";
            // The full-width question mark, semicolon and percent sign are mapped to ASCII, so the
            // markers below match.
            vEntryString = vEntryString.Replace("？", "?");
            vEntryString = vEntryString.Replace("；", ";");
            vEntryString = vEntryString.Replace("％", "%");
            int _CR_pos = vEntryString.IndexOf("\r");
            int _LF_pos = vEntryString.IndexOf("\n");
            // Keeps only the text before the first CR or LF, whichever appears first; e.g.
            // "%B1234=?\r\n" is cut to "%B1234=?".
            _CR_pos = (_CR_pos == -1 || (_LF_pos != -1 && _LF_pos < _CR_pos)) ? _LF_pos : _CR_pos;
            if (_CR_pos != -1)
            {
                vEntryString = vEntryString.Substring(0, _CR_pos);
            }
            // Text that does not end in '?' after the cut, or has no ';' and no '=' after index 0,
            // returns an empty string and leaves warningText as it was.
            if (vEntryString.EndsWith("?"))
            {
                if (vEntryString.IndexOf(";") >= 0 || vEntryString.IndexOf("=") > 0)
                {
                    // Version 1 takes the text between "%B" and "=?": "%B1234=?" gives startPos 2
                    // and endPos 6, so the number is "1234".
                    if (vGiftCardVersion == 1)// XXX;XXX=?
                    {
                        if (vEntryString.StartsWith("%B") && vEntryString.EndsWith("=?"))
                        {
                            giftCardbeginStr = "%B";
                            endEntryStr = "=?";
                            warningText = "";
                        }
                        else
                            warningText = "Warning " + CNN.GiftCardVersion + ": Wrong Gift Card Version!!";
                    }
                    else if (vGiftCardVersion == 2) // XXX;XXX^^namelast/namefirst^^
                    {
                        // Version 2 needs a ';' and a "^^" after index 0. The number runs from
                        // after "%B" to the first "^^"; a missing "%B" makes startPos 1.
                        if (vEntryString.IndexOf(";") > 0 && vEntryString.IndexOf("^^") > 0)
                        {
                            giftCardbeginStr = "%B";
                            endEntryStr = "^^";
                            warningText = "";
                        }
                        else
                            warningText = "Warning " + CNN.GiftCardVersion + ": Wrong Gift Card Version!!";
                    }
                    else if (vGiftCardVersion == 3)
                    {
                        if (vEntryString.IndexOf("=") > 0 && vEntryString.IndexOf("?;") > 0)
                        {
                            // Version 3 rebuilds the text as "%B" + the four characters starting
                            // five before the first '^' + the four starting five from the end +
                            // "?", so the number is those eight characters. A missing '^', or one
                            // before index 5, makes Substring throw.
                            vEntryString = "%B" + vEntryString.Substring(vEntryString.IndexOf("^") - 5, 4) + vEntryString.Substring(vEntryString.Length - 5, 4) + "?";
                            giftCardbeginStr = "%B";
                            endEntryStr = "?";
                            warningText = "";
                        }
                        else
                            warningText = "Warning " + CNN.GiftCardVersion + ": Wrong Gift Card Version!!";
                    }
                    else if (vGiftCardVersion == 4)
                    {
                        // Version 4 takes the number between the leading ';' and the first '?':
                        // ";1234567890?" gives "1234567890".
                        if (vEntryString.StartsWith(";"))
                        {
                            giftCardbeginStr = ";";
                            endEntryStr = "?";
                            warningText = "";
                        }
                        else
                            warningText = "Warning " + CNN.GiftCardVersion + ": Wrong Gift Card Version!!";
                    }
                    else if (vGiftCardVersion == 5)
                    {
                        // Version 5 accepts "%B...=?" or, failing that, any text with a '?' after
                        // index 0, read from the first '%'. A missing '%' makes startPos 0.
                        if (vEntryString.StartsWith("%B") && vEntryString.EndsWith("=?"))
                        {
                            giftCardbeginStr = "%B";
                            endEntryStr = "?";
                            warningText = "";
                        }
                        else if (vEntryString.IndexOf("?") > 0)
                        {
                            giftCardbeginStr = "%";
                            endEntryStr = "?";
                            warningText = "";
                        }
                        else
                            warningText = "Warning " + CNN.GiftCardVersion + " or 5 : Wrong Gift Card Version!!";
                    }
                    else
                    {
                        warningText = "Warning:" + CNN.GiftCardVersion + " Wrong Gift Card Version!!";
                    }
                    if (warningText.Trim().Length == 0)
                    {
                        startPos = vEntryString.IndexOf(giftCardbeginStr) + giftCardbeginStr.Length;
                        endPos = vEntryString.IndexOf(endEntryStr);
                        giftstr = vEntryString.Substring(startPos, endPos - startPos);
                        int giftstrPos = giftstr.IndexOf(";");
                        // A ';' past index 8 ends the number there. One before index 8 drops what
                        // precedes it, and the ';' itself is trimmed next. One exactly at index 8
                        // stays for GiftCardTrim to remove.
                        if (giftstrPos > 8)
                        {
                            giftstr = giftstr.Substring(0, giftstr.IndexOf(";"));
                        }
                        else if (giftstrPos > -1 && giftstrPos < 8)
                        {
                            giftstr = giftstr.Substring(giftstrPos);
                        }
                        // Trim strips these characters only at both ends; GiftCardTrim then
                        // removes them anywhere in the string.
                        giftstr = giftstr.Trim(new char[] { '%', '?', 'B', '=', ' ', ';', 'E' });
                        giftstr = GiftCardTrim(giftstr);
                    }
                    else
                    {
                        giftstr = "";
                    }
                }
            }            
            return giftstr;
        }

        /// <summary>
        /// Removes every '%', '?', ';', 'B', space, '=' and 'E' from the number, wherever they
        /// occur. With CNN.GiftCardVersion 5 it keeps at most the first 16 characters, so a
        /// 19-digit result becomes its first 16 digits.
        /// </summary>
        public static string GiftCardTrim(string GiftCardno)
        {
            string giftCardstr = GiftCardno.Replace("%", "").Replace("?", "").Replace(";", "").Replace("B", "").Replace(" ", "").Replace("=", "").Replace("E", "");
            if (CNN.GiftCardVersion == 5 && giftCardstr.Length > 16)
            {
                GiftCardno = giftCardstr.Substring(0, 16);
            }
            else
            {
                GiftCardno = giftCardstr;
            }
            return GiftCardno;
        }

        /// <summary>
        /// Checks a numeric card number against ranges stored per version in buffetconfig rows
        /// named GIFTCARD_SET. Each row's custom2 is decrypted and split on '_' into an inclusive
        /// start and end, so "1000_1999" accepts 1500 and 1999 and rejects 2000. Returns true at
        /// the first matching row. Non-numeric input, no rows, or malformed ranges give false.
        /// </summary>
        public static bool RangeGiftCard(int GiftCardVersion, string GiftCardno)
        {
            bool ret = false;
                 if (GlobalFunctions.IsNumeric(GiftCardno))
                 {
                     double _sTo = 0;
                     double _eTo = 0;
                     double _GCno = Convert.ToDouble(GiftCardno);
                     NorraRo.TripleDES mydes = new NorraRo.TripleDES();
                     System.Data.IDbConnection conn = null;
                     conn = GlobalLib.InitDB(CNN.GetConnectionString());
                     DataTable bcTable = new DataTable();
                     string _rangestr = "";
                     string _cmdText = "SELECT * FROM buffetconfig where name = 'GIFTCARD_SET' and configvalue = '" + GiftCardVersion + "'";
                     bcTable = GlobalLib.TableFill(conn, _cmdText);
                     conn.Close();
                     for (int i = 0; i < bcTable.Rows.Count; ++i)
                     {
                         // A row whose range has fewer than two parts, or non-numeric parts, sets
                         // ret to false, and the loop moves on to the next row.
                         _rangestr = mydes.Decrypt(bcTable.Rows[i]["custom2"].ToString().Trim());
                         string[] lstr = _rangestr.Split('_');

                         if (lstr.Length > 1)
                         {
                             if (lstr[0] == "" || lstr[1] == "" || !GlobalFunctions.IsNumeric(lstr[0]) || !GlobalFunctions.IsNumeric(lstr[1]))
                             {
                                 ret = false;
                             }
                             else
                             {
                                 _sTo = Convert.ToDouble(lstr[0]);
                                 _eTo = Convert.ToDouble(lstr[1]);
                                 ret = (_sTo <= _GCno) && (_eTo >= _GCno);
                                 if (ret)  return ret;
                             }
                         }
                         else
                         {
                             ret = false;
                         }
                     }
                }
                 else
                 {
                         ret = false;
                 }

            return ret;
        }

        /// <summary>
        /// Backslash-escapes text for use inside a quoted SQL literal. Backslashes are doubled
        /// first, so the ones added for quotes are not doubled again; then single and double quotes
        /// each get a backslash. O'Neil becomes O\'Neil, and null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            if (value == null)
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\"", "\\\"");
        }

        /// <summary>
        /// Convert.ToString turns a null object into an empty string, so null fields are stored as
        /// '' instead of breaking the concatenated statement.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return EscapeSql(Convert.ToString(value));
        }

        /// <summary>
        /// Masks a card number for logs: "1234567890123456" becomes "****3456", and null, empty or
        /// four-or-fewer-character input becomes "****".
        /// </summary>
        private static string MaskCardNumber(string cardNumber)
        {
            if (string.IsNullOrEmpty(cardNumber) || cardNumber.Length <= 4)
            {
                return "****";
            }
            return "****" + cardNumber.Substring(cardNumber.Length - 4);
        }
    }
}

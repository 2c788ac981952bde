using System;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace Common
{
    /// <summary>
    /// One device port: caller-ID modem, scale, pole display, cash drawer, label or receipt printer.
    /// A serial name (COMn, /dev/tty...) is opened as a serial line with BaudRate, DataBit, Parity,
    /// StopBit and BufferSize; any other name (LPT1, a printer share, a device or plain file) is
    /// written as a file.
    /// </summary>
    public class ComHandler
    {
        public enum DataParity { Parity_None = System.IO.Ports.Parity.None }
        public enum DataStopBit { StopBit_1 = StopBits.One }

        public string Port = "";
        public int BaudRate = 9600;
        public int DataBit = 8;
        public DataParity Parity = DataParity.Parity_None;
        public DataStopBit StopBit = DataStopBit.StopBit_1;
        public int BufferSize = 4096;
        /// <summary>
        /// The bytes of the last Read.
        /// </summary>
        public byte[] InputStream = new byte[0];

        private SerialPort serial;
        private Stream file;
        // Characters 0-255 go out as single bytes, so ESC codes such as (char)0xFA arrive unchanged.
        private static readonly Encoding Raw = Encoding.GetEncoding(28591);

        public bool IsOpen
        {
            get { return (serial != null && serial.IsOpen) || file != null; }
        }

        public void Open()
        {
            Open(false);
        }

        /// <summary>
        /// With append, a file port keeps what it holds and is written on at its end (a print file
        /// opened once per job); otherwise a plain file starts empty.
        /// </summary>
        public void Open(bool append)
        {
            Close();
            string name = Port.Trim();
            if ((name.StartsWith("COM", StringComparison.OrdinalIgnoreCase) && name.Length > 3 && char.IsDigit(name[3])) || name.StartsWith("/dev/tty"))
            {
                serial = new SerialPort(name, BaudRate, (System.IO.Ports.Parity)Parity, DataBit, (StopBits)StopBit);
                serial.ReadBufferSize = BufferSize;
                serial.ReadTimeout = 100;
                serial.Open();
            }
            else
            {
                file = new FileStream(name, FileMode.OpenOrCreate, FileAccess.Write);
                if (file.CanSeek)
                {
                    if (append) file.Seek(0, SeekOrigin.End); else file.SetLength(0);
                }
            }
        }

        public void Write(string text)
        {
            Write(Raw.GetBytes(text));
        }

        public void Write(byte[] data)
        {
            if (serial != null) serial.Write(data, 0, data.Length);
            else if (file != null) file.Write(data, 0, data.Length);
            else throw new InvalidOperationException("Port " + Port + " is not open.");
        }

        /// <summary>
        /// Reads up to count bytes into InputStream and returns how many came; -1 when nothing
        /// arrives within the read timeout, or the port is not a serial line.
        /// </summary>
        public int Read(int count)
        {
            if (serial == null) return -1;
            byte[] buf = new byte[count];
            try
            {
                int n = serial.Read(buf, 0, count);
                InputStream = new byte[n];
                Array.Copy(buf, InputStream, n);
                return n;
            }
            catch (TimeoutException)
            {
                return -1;
            }
        }

        public void ClearInputBuffer()
        {
            if (serial != null) serial.DiscardInBuffer();
        }

        public void Flush()
        {
            if (serial != null) serial.BaseStream.Flush();
            if (file != null) file.Flush();
        }

        public void Close()
        {
            if (serial != null) serial.Close();
            if (file != null) file.Close();
            serial = null;
            file = null;
        }
    }
}

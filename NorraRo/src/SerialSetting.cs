using System.IO.Ports;

namespace NorraRo
{
    /// <summary>
    /// The dial-up line to the card host: port settings and the two numbers to dial. A setting that
    /// cannot be read keeps the default here (9600 baud, 8 data bits, no parity, one stop bit).
    /// </summary>
    public class SerialSetting
    {
        public string PortName = "";
        public int PortSpeed = 9600;
        public int DataBits = 8;
        public Parity Parity = Parity.None;
        public StopBits StopBits = StopBits.One;
        public string PhoneNum = "";
        public string PhoneNum2 = "";
    }
}

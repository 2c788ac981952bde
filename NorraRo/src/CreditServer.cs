/*
 * Holds the host name and port number of one credit server; the name starts empty and the port
 * starts at zero until set.
 */
namespace NorraRo
{
    public class CreditServer
    {
        private int _PortNum = 0;
        private string _ServerName = string.Empty;

        public string ServerName
        {
            get { return _ServerName; }
            set { this._ServerName = value; }
        }

        public int PortNum
        {
            get { return _PortNum; }
            set { _PortNum = value; }
        }

        public CreditServer()
        {
        }

    }
}

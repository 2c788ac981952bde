/*
 * Merchant, terminal, host address and password settings, all null by default, with the host port
 * defaulting to "9000".
 */
namespace NorraRo
{
    public class NetepayCreditSet
    {
        public string merchanetid = null;
        public string terminalid = null;
        public string hostip = null;
        public string password = null;
        public string hostPort = "9000";
    }
}

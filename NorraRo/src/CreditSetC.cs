/*
 * Credit settings: terminal and store IDs, a connect value, and two separately created server
 * entries, Server and Server2.
 */
namespace NorraRo
{
    public class CreditSetC
    {
        public string Terminal_ID = null;
        public CreditServer Server = new CreditServer();
        public CreditServer Server2 = new CreditServer();
        public int CreditConnectValue;
        public string Store_ID  = null;
    }
}

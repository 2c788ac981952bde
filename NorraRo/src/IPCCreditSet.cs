/*
 * Holds a single identity token setting, null until assigned.
 */
namespace NorraRo
{
    public class IPCCreditSet
    {
        public string IdentityToken = null;
    }
}

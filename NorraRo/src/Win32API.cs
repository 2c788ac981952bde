/*
 * Declares the Netbios function from NETAPI32.DLL for platform invoke, passing the NCB by
 * reference.
 */
using System.Runtime.InteropServices;

namespace NorraRo
{
    public class Win32API
    {
        [DllImport("NETAPI32.DLL", EntryPoint = "Netbios")]
        public static extern char Netbios(ref NCB ncb);
    }
}

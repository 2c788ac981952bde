/*
 * An OutDevice type whose send and close methods do nothing with their arguments.
 */
using System.Collections;

namespace PrintModule
{
	public class DeviceFiscal : OutDevice
	{
		public DeviceFiscal()
		{
		}

		public void send(Hashtable message, Hashtable attributes)
		{
		}

		public void close()
		{
		}
	}
}

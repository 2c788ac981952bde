/*
 * Defines an output target that takes message and attribute hashtables and can be closed.
 */
using System.Collections;

namespace PrintModule
{
    public interface OutDevice
    {
        void send(Hashtable message, Hashtable attributes);
        void close();
    }
}

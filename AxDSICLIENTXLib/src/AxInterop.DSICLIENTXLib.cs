/*
 * Forwards COM event callbacks to the owning AxDSICLientX control: each EventResponse string is
 * wrapped in an event-args object and raised on the parent.
 */
namespace AxDSICLIENTXLib
{
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// No class interface is generated, so COM sees only the implemented event interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxDSICLientXEventMulticaster : DSICLIENTXLib._DDSICLientXEvents
    {

        /// Specify the parent object
        private AxDSICLientX parent;

        public AxDSICLientXEventMulticaster(AxDSICLientX parent)
        {
            this.parent = parent;
        }

        public virtual void EventResponse(string rStream)
        {
            _DDSICLientXEvents_EventResponseEvent e = new _DDSICLientXEvents_EventResponseEvent(rStream);
            this.parent.RaiseOnEventResponse(parent, e);
        }
    }
}

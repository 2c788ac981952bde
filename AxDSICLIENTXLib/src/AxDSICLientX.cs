/*
 * Hosts a COM ActiveX control, identified by the class ID given to the base constructor, inside a
 * Windows Forms control, and exposes its methods and its single response event to .NET code. The
 * AxHost lifecycle calls AttachInterfaces to fetch the control's interface into ocx, then
 * CreateSink to connect an event sink through a connection point, and DetachSink later disconnects
 * it. Every public method checks ocx and forwards its arguments unchanged, so calls made before
 * attachment, or after attachment failed, throw InvalidActiveXStateException. Incoming responses
 * reach subscribers through RaiseOnEventResponse, which invokes the EventResponse delegate chain.
 */
namespace AxDSICLIENTXLib {
    using System;
      using System.Windows.Forms;
    using System.ComponentModel;

    [DefaultEvent("EventResponse")]
    [DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{e01eb3b5-f615-11d5-9ec5-0003b3008f24}")]
    public class AxDSICLientX : System.Windows.Forms.AxHost {
        /// <summary>
        /// Set only by AttachInterfaces; it stays null until then, or if the cast of GetOcx throws,
        /// and every forwarding method tests it before calling through.
        /// </summary>
        private DSICLIENTXLib._DDSICLientX ocx;
        private AxDSICLientXEventMulticaster eventMulticaster;
        /// <summary>
        /// Cookie from CreateSink; DetachSink calls Disconnect on it to stop event delivery from
        /// the control.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegate chain for EventResponse; it is null while no handler is subscribed.
        /// </summary>
        private _DDSICLientXEvents_EventResponseEventHandler _DDSICLientXEvents_EventResponse;
        /// <summary>
        /// The string passed to the base constructor matches the ClsidAttribute, so the designer
        /// and the runtime create the same COM class.
        /// </summary>
        public AxDSICLientX() : 
                base("e01eb3b5-f615-11d5-9ec5-0003b3008f24") {
        }

        public event _DDSICLientXEvents_EventResponseEventHandler EventResponse
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler; Delegate.Combine with a null chain returns just the new handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this._DDSICLientXEvents_EventResponse = ((_DDSICLientXEvents_EventResponseEventHandler)(System.Delegate.Combine(this._DDSICLientXEvents_EventResponse, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing the last handler makes Delegate.Remove return null, which
                // RaiseOnEventResponse treats as having no subscribers.
                this._DDSICLientXEvents_EventResponse = ((_DDSICLientXEvents_EventResponseEventHandler)(System.Delegate.Remove(this._DDSICLientXEvents_EventResponse, value)));
            }
        }

        public virtual string ProcessTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData) {
            // Guard repeated in each forwarding method: the exception carries the member name and
            // marks it as a method call, so the caller can see which call reached an unattached
            // control.
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessTransaction", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string returned by the COM control is passed back to the caller unchanged.
            return this.ocx.ProcessTransaction(xMLCommand, processControl, clientServerPassword, userTraceData);
        }
        
        public virtual string ServerIPConfig(string hostList, short processControl) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ServerIPConfig", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ServerIPConfig(hostList, processControl);
        }
        
        public virtual string PingStoredServerList(string ipPort, short processControl) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PingStoredServerList", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.PingStoredServerList(ipPort, processControl);
        }
        
        public virtual void CancelRequest() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CancelRequest", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CancelRequest();
        }
        
        public virtual string GetIPAddressFromHostName(string hostName, short processControl) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetIPAddressFromHostName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetIPAddressFromHostName(hostName, processControl);
        }
        
        public virtual string PingServer(string ipAddress, string ipPort, short processControl) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("PingServer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.PingServer(ipAddress, ipPort, processControl);
        }
        
        /// <summary>
        /// The timeout goes straight to the control and its short result is returned as is; no
        /// range check happens here.
        /// </summary>
        public virtual short SetConnectTimeout(short timeout) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetConnectTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetConnectTimeout(timeout);
        }
        
        public virtual short SetResponseTimeout(short timeout) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetResponseTimeout", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetResponseTimeout(timeout);
        }
        
        public virtual string ProcessCanadianTransaction(string xMLCommand, short processControl, string clientServerPassword, string userTraceData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProcessCanadianTransaction", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ProcessCanadianTransaction(xMLCommand, processControl, clientServerPassword, userTraceData);
        }
    
        /// <summary>
        /// Creates the sink.
        /// </summary>
        protected override void CreateSink() {
            try {
                // The multicaster is given this host, and the cookie then connects it to the
                // control's connection point for the _DDSICLientXEvents interface; if either step
                // throws, cookie stays unset and no events arrive.
                this.eventMulticaster = new AxDSICLientXEventMulticaster(this);
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(DSICLIENTXLib._DDSICLientXEvents));
            }
            catch (System.Exception e) {
            }
        }
        
        /// <summary>
        /// Detaches the sink.
        /// </summary>
        protected override void DetachSink() {
            try {
                // If CreateSink failed, cookie is null and the resulting exception is caught here,
                // so detaching does not propagate an error.
                this.cookie.Disconnect();
            }
            catch (System.Exception e) {
            }
        }
        
        
        /// <summary>
        /// Attaches the interfaces.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // The cast throws if the created object lacks the _DDSICLientX interface, and the
                // catch then leaves ocx null.
                this.ocx = ((DSICLIENTXLib._DDSICLientX)(this.GetOcx()));
            }
            catch (System.Exception e) {
            }
        }
        
        /// <summary>
        /// Invokes the OnEventResponse event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        internal void RaiseOnEventResponse(object sender, _DDSICLientXEvents_EventResponseEvent e) {
            // Skipping the call when no handler is subscribed avoids invoking a null delegate;
            // sender and e pass through unchanged.
            if ((this._DDSICLientXEvents_EventResponse != null)) {
                this._DDSICLientXEvents_EventResponse(sender, e);
            }
        }
    }

    public class _DDSICLientXEvents_EventResponseEvent {
        /// <summary>
        /// Response text carried by the event, stored exactly as passed to the constructor.
        /// </summary>
        public string rStream;

        public _DDSICLientXEvents_EventResponseEvent(string rStream) {
            this.rStream = rStream;
        }
    }

    public delegate void _DDSICLientXEvents_EventResponseEventHandler(object sender, _DDSICLientXEvents_EventResponseEvent e);
}

/*
 * Checks the payment control's wrapper: an answer from the control that is passed into the event
 * multicaster reaches EventResponse handlers with the wrapper as sender, and a wrapper not yet
 * attached to a control throws on ProcessTransaction.
 */
using AxDSICLIENTXLib;
using DSICLIENTXLib;
using Xunit;

namespace NorraRo.Tests
{
    public class AxDSICLientXTests
    {
        [Fact]
        public void EventResponse_CarriesTheControlsAnswer()
        {
            AxDSICLientX ax = new AxDSICLientX();
            object sender = null;
            string answer = null;
            ax.EventResponse += delegate (object s, _DDSICLientXEvents_EventResponseEvent e) { sender = s; answer = e.rStream; };
            // The sink stands where the control would raise its events; the asserts below expect
            // each event to reach ax's handlers with ax as sender.
            _DDSICLientXEvents sink = new AxDSICLientXEventMulticaster(ax);
            _DDSICLientX control = new DSICLientXClass();

            sink.EventResponse(control.ProcessTransaction("<TStream><Transaction><TranCode>Sale</TranCode><Account><AcctNo>4111111111111111</AcctNo></Account>"
                + "<Amount><Purchase>4.01</Purchase></Amount></Transaction></TStream>", 0, "", ""));
            Assert.Same(ax, sender);
            Assert.Contains("<CmdStatus>Approved</CmdStatus>", answer);

            // The same sale with a four-digit card number; answer now holds this second reply.
            sink.EventResponse(control.ProcessTransaction("<TStream><Transaction><TranCode>Sale</TranCode><Account><AcctNo>4111</AcctNo></Account>"
                + "<Amount><Purchase>4.01</Purchase></Amount></Transaction></TStream>", 0, "", ""));
            Assert.Contains("<CmdStatus>Declined</CmdStatus>", answer);
        }

        [Fact]
        public void CallsBeforeTheControlIsAttachedThrow()
        {
            // A wrapper that is only constructed has no control behind it.
            Assert.Throws<System.Windows.Forms.AxHost.InvalidActiveXStateException>(() => new AxDSICLientX().ProcessTransaction("", 0, "", ""));
        }
    }
}

// Stands in for the PINPadDevice COM library (PIN pad set-up, frmRateSet). No PIN pad can be had
// here, so the stand-in pad has no settings to edit: EditSetup saves nothing and reports success.
namespace PINPadDevice
{
    public interface PINPad
    {
        int EditSetup(int port);
        string GetResultMessage(int result);
    }

    public class PINPadClass : PINPad
    {
        public int EditSetup(int port)
        {
            return 0;
        }

        public string GetResultMessage(int result)
        {
            return result == 0 ? "OK" : "Error " + result;
        }
    }
}

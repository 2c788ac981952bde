using System.Windows.Forms;

namespace NorraRo.PosControl
{
    /// <summary>
    /// On-screen keyboard of the setup screens: the Keyboardmini keys, plus imeCN, which turns
    /// the input method of the current InputControl on (Chinese) or off (English).
    /// </summary>
    public class Keyboard : Keyboardmini
    {
        private bool _imeCN = false;

        public bool imeCN
        {
            get { return _imeCN; }
            set
            {
                _imeCN = value;
                if (InputControl != null)
                    InputControl.ImeMode = value ? ImeMode.On : ImeMode.Off;
            }
        }
    }
}

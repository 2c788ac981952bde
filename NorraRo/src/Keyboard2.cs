namespace NorraRo.PosControl
{
    /// <summary>
    /// The same keyboard as Keyboard, under the name the menu, employee and printer setup
    /// screens use.
    /// </summary>
    public class Keyboard2 : Keyboard
    {
    }
}

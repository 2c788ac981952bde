namespace NorraRo.PosControl
{
    /// <summary>
    /// The code pad NumKeyCode, under the name the quick order and password screens use.
    /// </summary>
    public class NumKeyCode2 : NumKeyCode
    {
    }
}

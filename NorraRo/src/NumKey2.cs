namespace NorraRo.PosControl
{
    /// <summary>
    /// The number pad NumKey, under the name the split-order screen uses.
    /// </summary>
    public class NumKey2 : NumKey
    {
    }
}

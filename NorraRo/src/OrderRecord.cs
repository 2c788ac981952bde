namespace NorraRo
{
    /// <summary>
    /// Element of OrderRecordCollection (CNN.recordList); nothing reads a member of it.
    /// </summary>
    public class OrderRecord
    {
    }
}

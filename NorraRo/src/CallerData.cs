/*
 * Holds one caller record: phone number, name, line, call date text and ID.
 */
namespace NorraRo
{
    public class CallerData
    {
        public string PhoneNumber;
        public string Name;
        public int Line;
        public string CallDate;
        public string ID;
    }
}

using System.Data;

namespace NorraRo
{
    /// <summary>
    /// The map of MapRouter "2": the same route view as GoogleMap, for the other provider.
    /// </summary>
    public class MapQuest : GoogleMap
    {
        public MapQuest(string street, string city, string zip, string comments, string cname, string cphone)
            : base(street, city, zip, comments, cname, cphone)
        {
            Text = "MapQuest";
        }

        public MapQuest(string address, DataRow[] orders)
            : base(address, orders)
        {
            Text = "MapQuest";
        }
    }
}

using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Driving distance from the restaurant to a customer address, found the way the delivery
    /// fee finds it: the geocoded address against CNN.GeoLocation when MapRouter is "1",
    /// otherwise the map control's distance. Distance holds the result ("0.00" form), directio
    /// the directions; the web map that gave turn-by-turn directions is outside, so directio
    /// stays empty. With autoClose set the dialog closes once the distance is known.
    /// </summary>
    public partial class GoogleDistance : Form
    {
        public bool autoClose = false;
        public string directio = "";
        public string Distance = "0";
        private string street, city, zip;

        public GoogleDistance(string street, string city, string zip)
        {
            InitializeComponent();
            this.street = street;
            this.city = city;
            this.zip = zip;
        }

        private void GoogleDistance_Shown(object sender, EventArgs e)
        {
            string addr = street + "," + city + "," + zip;
            btClose.Text = CNN.funcLang("Close");
            lbAddress.Text = CNN.Origin + "  ->  " + addr;
            double distance = 0;
            try
            {
                if (CNN.config("MapRouter") == "1")
                {
                    string[] geoLoc = CNN.GeoLocation.Trim().Split("|".ToCharArray());
                    string[] geoLocation = CNN.getGeoCoords(addr);
                    if (geoLoc.Length > 1 && geoLoc[0].Trim().Length > 0 && geoLoc[1].Trim().Length > 0 && geoLocation[0].Trim().Length > 0 && geoLocation[1].Trim().Length > 0)
                        distance = CNN.CalcDistance(double.Parse(geoLoc[0]), double.Parse(geoLoc[1]), double.Parse(geoLocation[0]), double.Parse(geoLocation[1]));
                }
                else
                {
                    distance = CNN.MapDistance.getDistance(street, city, zip);
                }
            }
            catch
            {
            }
            Distance = distance.ToString("0.00");
            lbDistance.Text = CNN.funcLang("Distance") + ": " + Distance;
            if (autoClose) Close();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

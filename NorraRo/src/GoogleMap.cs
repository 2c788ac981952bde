using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Route to one delivery address, or the stops of several orders, from the restaurant
    /// (CNN.Origin). The web map service is outside, so the view lists the route as text: start,
    /// each stop, end. With orders given, a stop equal to the end address is not listed twice.
    /// </summary>
    public partial class GoogleMap : Form
    {
        public GoogleMap(string street, string city, string zip, string comments, string cname, string cphone)
        {
            InitializeComponent();
            lbRoute.Items.Add(CNN.funcLang("From") + ": " + CNN.Origin);
            lbRoute.Items.Add(CNN.funcLang("To") + ": " + street + "," + city + "," + zip);
            lbRoute.Items.Add("   " + cname + "  " + cphone + "  " + comments);
        }

        public GoogleMap(string address, DataRow[] orders)
        {
            InitializeComponent();
            lbRoute.Items.Add(CNN.funcLang("From") + ": " + CNN.Origin);
            foreach (DataRow dr in orders)
            {
                string stop = dr["street"] + "," + dr["city"] + "," + dr["zip"];
                if (stop != address)
                    lbRoute.Items.Add(stop + "   " + dr["Name"] + "  " + dr["phone1"]);
            }
            lbRoute.Items.Add(CNN.funcLang("To") + ": " + address);
        }

        private void GoogleMap_Load(object sender, EventArgs e)
        {
            btClose.Text = CNN.funcLang("Close");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

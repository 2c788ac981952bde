/*
 * A form that hosts the shared map control CNN.MPC1 and computes straight-line distances from the
 * restaurant. When the form is first shown, MPCEnter is queued with BeginInvoke, so it runs after
 * the Shown handler returns. MPCEnter then opens the map file only once per process, caching the
 * active map in CNN.oMap. getDistance does not need the form to be shown; it uses only CNN's geo
 * helpers.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms; 
using System.Data.SqlClient;

using System.Drawing.Printing;
using System.Net.NetworkInformation;
using MySql.Data.MySqlClient;
using System.Management;    //get mac
using Microsoft.Win32;
using Common;
using System.IO;
using System.Net.Mail;

namespace NorraRo
{
    public class MapPointDistance : System.Windows.Forms.Form
    {
        /// <summary>
        /// Path of the temporary copy of the map file, kept static so it is shared by every
        /// instance of the form.
        /// </summary>
        private static String tmpFilename = String.Empty;

        public MapPointDistance()
        {
            InitializeComponent();
        } 

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(CNN.MPC1)).BeginInit(); 
            this.Controls.Add(CNN.MPC1);
            this.Shown += new System.EventHandler(this.showmap_Shown);

            ((System.ComponentModel.ISupportInitialize)(CNN.MPC1)).EndInit();
        }

        private delegate void MPCHandler();

        private void showmap_Shown(object sender, System.EventArgs e)
        {
            this.BeginInvoke(new MPCHandler(this.MPCEnter));
        }

        private void MPCEnter()
        {
            try
            {
                if (CNN.oMap == null)
                {
                    // GetTempFileName creates an empty .tmp file; its name gets a .ptt extension
                    // before CNN.mapPath is copied there.
                    tmpFilename = Path.GetTempFileName().Replace(".tmp", ".ptt").Replace(".TMP", ".ptt");
                    CNN.DeleteTmpFiles(tmpFilename);
                    File.Copy(CNN.mapPath, tmpFilename);

                    CNN.MPC1.NewMap(tmpFilename);
                    CNN.oMap = CNN.MPC1.ActiveMap;
                }
                // Marking the map as saved on every show lets the cached map be reused across
                // forms. Any exception is caught and dropped, so if the map was not created,
                // CNN.oMap stays null and the next show tries again.
                CNN.oMap.Saved = true;
            }
            catch { }
        }

        /// <summary>
        /// Distance in miles from the restaurant (CNN.GeoLocation, "lat|long") to the address, from
        /// the address's coordinates; 0 when either place has none.
        /// </summary>
        public double getDistance(string street, string city, string zip)
        {
            string[] from = CNN.GeoLocation.Trim().Split('|');
            string[] to = CNN.getGeoCoords(street + "," + city + "," + zip);
            if (from.Length < 2 || from[0].Trim() == "" || from[1].Trim() == "" || to[0].Trim() == "" || to[1].Trim() == "")
                return 0;
            return CNN.CalcDistance(double.Parse(from[0]), double.Parse(from[1]), double.Parse(to[0]), double.Parse(to[1]));
        }
    }

    
}

/*
 * Shared static state and helpers for the customer-facing CUST mode of a Windows Forms app: order
 * and menu tables, totals and the current selection live in static fields, text is spoken through
 * one shared SAPI voice, and user inactivity is watched. CheckIdle treats each call as one tick of
 * intInterval milliseconds and closes the active form, unless it is frmCUSTMain, once input has
 * been idle for intTotalSec. GetInfoForCUSTModeSetting copies non-blank values from the
 * CUSTModeSetting table into GlobalConstants and intTotalSec. AddCUSTMode builds that table from
 * the current GlobalConstants values, saves it and then reads it back through
 * GetInfoForCUSTModeSetting.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using CommonBase;
using SpeechLib;

namespace NorraRo
{
    internal sealed class Temp
    {

        #region Declaration
        public enum ButtonStyle
        {
            MessageboxOK = 0,
            MessageboxYesNo = 1,
        };

        public static DataTable OrderDetailTemp = new DataTable();
        public static Font CUSTdefaultfont = new Font("Arial", 14, FontStyle.Regular, GraphicsUnit.Point);

        public const int SND_FILENAME = 0x00020000;
        public const int SND_ASYNC = 0x0001;
        public const int SND_NODEFAULT = 0x0002;

        public static bool hideSection = false;
        public static short section;		//Display either color, size, texture, and etc.
        public static string strMenuFilter;		//Filter string for select query
        public static string strCurrentPic;		//Save the current update menu item
        public static string strCurrentDesc;
        public static DataTable SpecialDetailTemp = new DataTable();
        public static DataTable MenuItemSpecialTable = new DataTable();
        public static bool HavePic = false;
        public static double dblSubtotal;	//Subtotal for main page
        public static double dblTax;		//Tax for main page
        public static double dbTotal;
        public static int intMenuCategoryID;	//Menu Category ID, which category in use?
        public static string strDishID;
        public static RadioButton currentCategoryButton;

        public static ArrayList arrayDetail = new ArrayList();

        /// <summary>
        /// One voice object shared by tts and ttsSkip, so a skip acts on the speech that tts
        /// started.
        /// </summary>
        public static SpVoice sp = new SpVoiceClass();
        public static int mary = 0;
        public static int mike = 1;
        /// <summary>
        /// Holds the text last handed to tts so that ttsSkip can size its skip from it.
        /// </summary>
        public static string currentSpText = string.Empty;

        #endregion

        #region Special check for CUST mode idle check
        // check if application idle for X seconds
        public static long intLoop = 0;
        /// <summary>
        /// The dwTime value from the previous check; intLoop counts the consecutive checks in which
        /// it has not changed.
        /// </summary>
        public static long lngLast = 0;
        /// <summary>
        /// May be overwritten by the SecondWait setting in GetInfoForCUSTModeSetting.
        /// </summary>
        public static int intTotalSec = 120;    //120 seconds
        /// <summary>
        /// Must be set to a non-zero value before CheckIdle runs, because the threshold divides by
        /// it.
        /// </summary>
        public static int intInterval;     // timer interval in milliseconds

        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo", ExactSpelling = true, SetLastError = true, CharSet = CharSet.Ansi)]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Field layout must match the Win32 structure, and cbSize must hold the struct size before
        /// each GetLastInputInfo call.
        /// </summary>
        public struct LASTINPUTINFO
        {
            public int cbSize;
            public int dwTime;
        }
        private static LASTINPUTINFO lii;
        public static void CheckIdle()
        {
            // Marshal.SizeOf gives 8 here, two 32-bit ints.
            lii.cbSize = Marshal.SizeOf(lii);
            
            if (GetLastInputInfo(ref lii))
            {
                // An unchanged timestamp means no keyboard or mouse input since the previous
                // check.
                if (lngLast == lii.dwTime)
                    intLoop += 1;
                else
                {
                    intLoop = 0;
                    lngLast = lii.dwTime;
                }
                // With intTotalSec 120 and intInterval 500 the threshold is 120*1000/500 = 240
                // idle checks; integer division truncates, so 700 ms gives 171. intLoop is not
                // reset here, so every later idle check also closes whichever form is then active.
                if (intLoop >= intTotalSec * 1000 / intInterval)
                    CloseForm();
            }
        }

        private static void CloseForm()
        {
            Form f;
            f = Form.ActiveForm;
            if (null != f)
            {
                // The main CUST form is kept open, so idle closing falls back to it.
                if (f.Name != "frmCUSTMain")
                {
                    f.Close();
                    f.Dispose();
                }
            }
        }
        #endregion
        /// <summary>
        /// Picks the voice by its position in the installed voice list and speaks asynchronously,
        /// so the call returns without waiting for the speech to end; any exception is swallowed
        /// and nothing is spoken.
        /// </summary>
        public static void tts(string strText, int voice)
        {
            currentSpText = strText;
            try
            {
                sp.Voice = sp.GetVoices("", "").Item(voice);
                sp.Speak(strText, SpeechVoiceSpeakFlags.SVSFlagsAsync);
            }
            catch
            {
                return;
            }
        }

        public static void ttsSkip()
        {
            try
            {
                // The character count of the text is always at least its sentence count, so this
                // skips every remaining sentence of the last tts text.
                sp.Skip("Sentence",currentSpText.Length);
            }
            catch
            {

                return;
            }
        }

        /// <summary>
        /// Reads only the first row; missing columns and blank values leave the current global
        /// untouched. An empty table throws at Rows[0], and a non-numeric PictureMoveSpeed or
        /// SecondWait throws in Convert.ToInt32. The inner catch hides both cases, keeping the
        /// fields assigned before the failure. A missing CUSTModeSetting table changes nothing. An
        /// error outside the inner block, such as a null dataset, shows the message.
        /// </summary>
        public static void GetInfoForCUSTModeSetting(DataSet settingdataset)
        {
            try
            {
                DataTable settingtable = settingdataset.Tables["CUSTModeSetting"];
                if (settingtable != null)
                {
                    try
                    {
                        if (settingtable.Columns["WelcomeMessage"] != null && settingtable.Rows[0]["WelcomeMessage"].ToString().Trim() != String.Empty)
                            GlobalConstants.strWelcome = settingtable.Rows[0]["WelcomeMessage"].ToString();

                        if (settingtable.Columns["MessageAfterPrintTicket"] != null && settingtable.Rows[0]["MessageAfterPrintTicket"].ToString().Trim() != String.Empty)
                            GlobalConstants.strThank = settingtable.Rows[0]["MessageAfterPrintTicket"].ToString();

                        if (settingtable.Columns["MessageForItemWithNoDescription"] != null && settingtable.Rows[0]["MessageForItemWithNoDescription"].ToString().Trim() != String.Empty)
                            GlobalConstants.strDefaultDesc = settingtable.Rows[0]["MessageForItemWithNoDescription"].ToString();

                        if (settingtable.Columns["PictureLocation"] != null && settingtable.Rows[0]["PictureLocation"].ToString().Trim() != String.Empty)
                            GlobalConstants.strPicLocation = settingtable.Rows[0]["PictureLocation"].ToString();

                        if (settingtable.Columns["PictureFormat"] != null && settingtable.Rows[0]["PictureFormat"].ToString().Trim() != String.Empty)
                            GlobalConstants.strPicFormat = settingtable.Rows[0]["PictureFormat"].ToString();

                        if (settingtable.Columns["PictureMoveSpeed"] != null && settingtable.Rows[0]["PictureMoveSpeed"].ToString().Trim() != String.Empty)
                            GlobalConstants.intSpeed = Convert.ToInt32(settingtable.Rows[0]["PictureMoveSpeed"]);

                        if (settingtable.Columns["DefaultSmallPicture"] != null && settingtable.Rows[0]["DefaultSmallPicture"].ToString().Trim() != String.Empty)
                            GlobalConstants.strDefaultSmPic = settingtable.Rows[0]["DefaultSmallPicture"].ToString();

                        if (settingtable.Columns["DefaultLargePicture"] != null && settingtable.Rows[0]["DefaultLargePicture"].ToString().Trim() != String.Empty)
                            GlobalConstants.strDefaultLgPic = settingtable.Rows[0]["DefaultLargePicture"].ToString();

                        if (settingtable.Columns["SecondWait"] != null && settingtable.Rows[0]["SecondWait"].ToString().Trim() != String.Empty)
                            intTotalSec = Convert.ToInt32(settingtable.Rows[0]["SecondWait"]);


                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch
            {
                MessageBox.Show("Please check setting.xml!");
            }
        }
        /// <summary>
        /// The table built here has no SecondWait column, so the read-back leaves intTotalSec as it
        /// was. If the dataset already holds a table named CUSTModeSetting, Tables.Add throws. The
        /// outer catch then shows the message and nothing is saved.
        /// </summary>
        public static void AddCUSTMode(DataSet settingdataset)
        {
            try
            {

                DataTable settingtable = new DataTable("CUSTModeSetting");
                settingtable.Columns.Add("WelcomeMessage", System.Type.GetType("System.String"));
                settingtable.Columns.Add("MessageAfterPrintTicket", System.Type.GetType("System.String"));
                settingtable.Columns.Add("MessageForItemWithNoDescription", System.Type.GetType("System.String"));
                settingtable.Columns.Add("PictureLocation", System.Type.GetType("System.String"));
                settingtable.Columns.Add("PictureFormat", System.Type.GetType("System.String"));
                // Assigning intSpeed to this Int16 column throws if the value is outside the Int16
                // range, which also ends up in the catch.
                settingtable.Columns.Add("PictureMoveSpeed", System.Type.GetType("System.Int16"));
                settingtable.Columns.Add("DefaultSmallPicture", System.Type.GetType("System.String"));
                settingtable.Columns.Add("DefaultLargePicture", System.Type.GetType("System.String"));
                settingtable.AcceptChanges();

                DataRow row = settingtable.NewRow();
                row["WelcomeMessage"] = GlobalConstants.strWelcome;
                row["MessageAfterPrintTicket"] = GlobalConstants.strThank;
                row["MessageForItemWithNoDescription"] = GlobalConstants.strDefaultDesc;
                row["PictureLocation"] = GlobalConstants.strPicLocation;
                row["PictureFormat"] = GlobalConstants.strPicFormat;
                row["PictureMoveSpeed"] = GlobalConstants.intSpeed;
                row["DefaultSmallPicture"] = GlobalConstants.strDefaultSmPic;
                row["DefaultLargePicture"] = GlobalConstants.strDefaultLgPic;

                // The row must be in the table before the table is added and saved, so that the
                // written settings include it.
                settingtable.Rows.Add(row);
                settingdataset.Tables.Add(settingtable);

                // save to setting.xml
                GlobalFunctions.SafeSettingXmlWrite(settingdataset,false);

                // open again
                GetInfoForCUSTModeSetting(settingdataset); 	//Get some value from setting.xml for CUST mode
            }
            catch (Exception)
            {
                MessageBox.Show("CUSTMODE setting not found, Please check setting.xml");
            }

        }
    }

}

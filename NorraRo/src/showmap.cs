/*
 * Shows a MapPoint map for one customer address and prints a customer slip, a grayscale screen
 * capture of the map, or route pages. The constructor builds the target text and fills the labels.
 * On Shown, MPCEnter is queued, which focuses MPC1; its Enter event calls SearchRoute, which on
 * first use copies the map file to a temp ".ptt" file, opens it and stores oMap. The zoom, print
 * and closing handlers all dereference oMap, so they depend on that first Enter. Printing keeps
 * its working bitmaps in the shared static CNN.mapbmp and CNN.Tmpbmp.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.IO;
using SD = System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using MapPoint;
using NorraRo;
using Common;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class ShowMap : Common.frmClass
    {
        /// <summary>
        /// Signature matching MPCEnter, so it can be queued on the UI thread with BeginInvoke.
        /// </summary>
        private delegate void MPCHandler();

        private System.Windows.Forms.Label lbdistance;
        /// <summary>
        /// Static, so one temp path is shared by every ShowMap instance; DeleteTmpFiles uses its
        /// directory to find ".ptt" files.
        /// </summary>
        private static string tmpFilename = string.Empty;
        /// <summary>
        /// Comma-joined "street,city,zip", e.g. street "A", city "B", zip "C" gives "A,B,C".
        /// </summary>
        private string targetstring;
        private string street;
        private string city;
        private string zip;
        private string comment;
        private string cphone;
        private string cname;
        /// <summary>
        /// Stays null until SearchRoute runs on the first Enter of MPC1.
        /// </summary>
        MapPoint.Map oMap;
        System.Windows.Forms.Button Button7;
        private AxMapPoint.AxMappointControl MPC1;
        private Button Button2;
        private Button bnzmout;
        private Button bnzmin;
        private Label lbinfo;
        private Label lbcuname;
        internal Label lbphone;
        internal Label lbcom;
        private Button bnPrintDir;
        /// <summary>
        /// Guards MPCEnter so focus is pushed to the map only once; the zoom buttons also set it.
        /// </summary>
        bool bActive = false;
        internal System.Drawing.Printing.PrintDocument PrintCustomerInfo;
        private System.ComponentModel.Container components = null;

        public ShowMap()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        public ShowMap(string street, string city, string zip, string comments, string cname, string cphone)
        {

            targetstring = street + "," + city + "," + zip;
            this.street = street;
            this.city = city;
            this.zip = zip;
            this.comment = comments;
            this.cname = cname;
            this.cphone = cphone;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the labels do not exist before it.
            lbinfo.Text = targetstring;
            lbcuname.Text = cname;
            lbphone.Text = cphone;
            lbcom.Text = comments;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }




        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShowMap));
            this.Button7 = new System.Windows.Forms.Button();
            this.MPC1 = new AxMapPoint.AxMappointControl();
            this.Button2 = new System.Windows.Forms.Button();
            this.bnzmout = new System.Windows.Forms.Button();
            this.bnzmin = new System.Windows.Forms.Button();
            this.lbinfo = new System.Windows.Forms.Label();
            this.lbcuname = new System.Windows.Forms.Label();
            this.lbphone = new System.Windows.Forms.Label();
            this.lbcom = new System.Windows.Forms.Label();
            this.bnPrintDir = new System.Windows.Forms.Button();
            this.PrintCustomerInfo = new System.Drawing.Printing.PrintDocument();
            this.lbdistance = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.MPC1)).BeginInit();
            this.SuspendLayout();
            // 
            // Button7
            // 
            this.Button7.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.Button7, "Button7");
            this.Button7.Name = "Button7";
            this.Button7.UseVisualStyleBackColor = false;
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            // 
            // MPC1
            // 
            resources.ApplyResources(this.MPC1, "MPC1");
            this.MPC1.Name = "MPC1";
            this.MPC1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("MPC1.OcxState")));
            this.MPC1.Enter += new System.EventHandler(this.MPC1_Enter);
            // 
            // Button2
            // 
            this.Button2.BackColor = System.Drawing.Color.BurlyWood;
            this.Button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.Button2, "Button2");
            this.Button2.Name = "Button2";
            this.Button2.UseVisualStyleBackColor = false;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // bnzmout
            // 
            this.bnzmout.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnzmout, "bnzmout");
            this.bnzmout.Name = "bnzmout";
            this.bnzmout.UseVisualStyleBackColor = false;
            this.bnzmout.Click += new System.EventHandler(this.bnzmout_Click);
            // 
            // bnzmin
            // 
            this.bnzmin.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnzmin, "bnzmin");
            this.bnzmin.Name = "bnzmin";
            this.bnzmin.UseVisualStyleBackColor = false;
            this.bnzmin.Click += new System.EventHandler(this.bnzmin_Click);
            // 
            // lbinfo
            // 
            resources.ApplyResources(this.lbinfo, "lbinfo");
            this.lbinfo.Name = "lbinfo";
            // 
            // lbcuname
            // 
            resources.ApplyResources(this.lbcuname, "lbcuname");
            this.lbcuname.Name = "lbcuname";
            // 
            // lbphone
            // 
            resources.ApplyResources(this.lbphone, "lbphone");
            this.lbphone.Name = "lbphone";
            // 
            // lbcom
            // 
            resources.ApplyResources(this.lbcom, "lbcom");
            this.lbcom.Name = "lbcom";
            // 
            // bnPrintDir
            // 
            this.bnPrintDir.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnPrintDir, "bnPrintDir");
            this.bnPrintDir.Name = "bnPrintDir";
            this.bnPrintDir.UseVisualStyleBackColor = false;
            this.bnPrintDir.Click += new System.EventHandler(this.bnPrintDir_Click);
            // 
            // PrintCustomerInfo
            // 
            this.PrintCustomerInfo.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintCustomerInfo_PrintPage);
            // 
            // lbdistance
            // 
            resources.ApplyResources(this.lbdistance, "lbdistance");
            this.lbdistance.Name = "lbdistance";

            // 
            // ShowMap
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.Button2;
            this.ControlBox = false;
            this.Controls.Add(this.lbdistance);
            this.Controls.Add(this.bnPrintDir);
            this.Controls.Add(this.lbcom);
            this.Controls.Add(this.lbphone);
            this.Controls.Add(this.lbcuname);
            this.Controls.Add(this.lbinfo);
            this.Controls.Add(this.bnzmout);
            this.Controls.Add(this.bnzmin);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.Button7);
            this.Controls.Add(this.MPC1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShowMap";
            this.Load += new System.EventHandler(this.ShowMap_Load);
            this.Shown += new System.EventHandler(this.showmap_Shown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.showmap_Closing);
            this.Controls.SetChildIndex(this.MPC1, 0);
            this.Controls.SetChildIndex(this.Button7, 0);
            this.Controls.SetChildIndex(this.Button2, 0);
            this.Controls.SetChildIndex(this.bnzmin, 0);
            this.Controls.SetChildIndex(this.bnzmout, 0);
            this.Controls.SetChildIndex(this.lbinfo, 0);
            this.Controls.SetChildIndex(this.lbcuname, 0);
            this.Controls.SetChildIndex(this.lbphone, 0);
            this.Controls.SetChildIndex(this.lbcom, 0);
            this.Controls.SetChildIndex(this.bnPrintDir, 0);
            this.Controls.SetChildIndex(this.lbdistance, 0);
            ((System.ComponentModel.ISupportInitialize)(this.MPC1)).EndInit();
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Focusing MPC1 raises its Enter event, and that event is what opens the map through
        /// MPC1_Enter and SearchRoute.
        /// </summary>
        private void MPCEnter()
        {
            if (!bActive)
            {
                MPC1.Focus();
                bActive = true;
            }
        }

        #region Basic Out Events
        private void showmap_Shown(object sender, System.EventArgs e)
        {
            // BeginInvoke defers the focus until the Shown handler returns and queued messages
            // run, so the control is on screen when it is focused.
            this.BeginInvoke(new MPCHandler(MPCEnter));
        }

        private void bnzmin_Click(object sender, System.EventArgs e)
        {
            oMap.ZoomIn();
            bActive = true;
        }

        private void bnzmout_Click(object sender, System.EventArgs e)
        {
            oMap.ZoomOut();
            bActive = true;
        }

        /// <summary>
        /// Button2 is also the form's CancelButton, so Esc runs this too. The form shrinks,
        /// repaints, drops the map control and closes before the process kill starts.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            this.Height = 1;
            this.Width = 1;
            this.Refresh();
            this.Controls.Remove(this.MPC1);
            this.Hide();

            this.Close();

            try
            {
                // Runs on a separate thread so the UI thread does not wait for it; any exception
                // is discarded.
                Thread t = new Thread(new ThreadStart(KillMapPoint));
                t.Start();
            }
            catch { }
        }
        public static void KillMapPoint()
        {
            try
            {
                CNN.FindAndKillProcess("mappoint");
            }
            catch { }
        }
        private void Button7_Click(object sender, System.EventArgs e)
        {
            // Prints the customer slip on the default printer first, then the map capture as a
            // second job; this handler shares its page handler with the designer's
            // PrintCustomerInfo.
            PrintDocument pdMenu = new PrintDocument();
            pdMenu.PrinterSettings.Collate = false;
            pdMenu.PrintPage += new PrintPageEventHandler(this.PrintCustomerInfo_PrintPage);
            pdMenu.Print();
            printmap();
        }

        /// <summary>
        /// Works out a start point inside the map for PrintMapXY, aiming for a selection twice as
        /// tall as it is wide.
        /// </summary>
        public void printmap()
        {
            oMap.AllowEdgePan = false;
            int vSWidth = oMap.SelectedArea.Width;
            int vSHeight = oMap.SelectedArea.Height;
            Point vSpoint = new Point(oMap.SelectedArea.Left, oMap.SelectedArea.Top);

            int vWidth = oMap.Width;
            int vHeight = oMap.Height;

            // No selection: width becomes the map width, so X is always 0 here. For a 400×900 map,
            // 800 <= 900 gives height 800 and point (0,0).
            if (vSWidth == 0 || vSHeight == 0)
            {
                vSWidth = vWidth;
                if (vSWidth * 2 <= vHeight)
                {
                    vSHeight = vWidth * 2;
                }
                else
                {
                    vSHeight = vHeight;
                }
                vSpoint.X = Convert.ToInt32((vWidth - vSWidth) / 2);
                vSpoint.Y = 0;

            }
            else if ((vSWidth > vSHeight / 2) && (vSWidth * 2 <= vHeight))
            {
                // Wide selection that fits when doubled: 150×200 in a map at least 300 tall
                // becomes 150×300.
                vSHeight = Convert.ToInt32(vSWidth * 2);
            }
            else if (vSWidth < vSHeight / 2)
            {
                // Narrow selection: width becomes half the height with integer division, e.g.
                // 100×301 becomes 150×301.
                vSWidth = Convert.ToInt32(vSHeight / 2);
            }
            // Falls back to the whole map and origin if a dimension is still zero, e.g. a
            // zero-width map.
            if (vSWidth == 0 || vSHeight == 0)
            {
                vSWidth = vWidth;
                vSHeight = vHeight;
                vSpoint.X = 0;
                vSpoint.Y = 0;
            }
            PrintMapXY(vSpoint.X, vSpoint.Y);
        }

        #region "Print Related functions"
        public Bitmap getxyPic(int x, int y, int width, int height)
        {
            // CopyFromScreen copies whatever is visible at those screen coordinates, so the form
            // must be on screen and uncovered when this runs.
            Image vTmpbmp = new Bitmap(width, height);

            //截取图片,源图片的左上角起始坐标为 x,y  截取图片的长:width  宽:height
            using (Graphics g = Graphics.FromImage(vTmpbmp))
            g.CopyFromScreen(x, y, 0, 0, new Size(width, height));
            return (Bitmap)vTmpbmp;
        }

        public Bitmap FixBmp(Bitmap BMP, int w, int h)
        {
            // The result is stored in the shared CNN.Tmpbmp and returned as that same object;
            // drawing at the source's own size gives a fresh copy.
            CNN.Tmpbmp = new Bitmap(w, h);
            Graphics G = Graphics.FromImage(CNN.Tmpbmp);
            G.DrawImage(BMP, new Rectangle(0, 0, w, h), new Rectangle(0, 0, BMP.Width, BMP.Height), GraphicsUnit.Pixel);
            G.Dispose();   //释放资源
            return CNN.Tmpbmp;
        }

        public void PrintMapXY(int x, int y)
        {

            // The capture rectangle is a fixed size at fixed offsets from the form's top-left
            // corner, shifted by the x and y from printmap.
            int vleft = this.Left + 205;
            int vtop = this.Top + 330;
            int vwidth = 800;
            int vheight = 420;
            CNN.mapbmp = null;

            //	get the map picture 
            CNN.mapbmp = getxyPic(vleft + x, vtop + y, vwidth, vheight);

            // Without separate-map printing the capture is turned a quarter turn, so 800×420
            // becomes 420×800.
            if (!CNN.boolConfig("PrintSeparateMap"))
                CNN.mapbmp.RotateFlip(RotateFlipType.Rotate90FlipNone);

            // Later pixel edits therefore act on the new bitmap in CNN.Tmpbmp, not on the raw
            // capture.
            CNN.mapbmp = FixBmp(CNN.mapbmp, CNN.mapbmp.Width, CNN.mapbmp.Height);

            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            // Order matters: GrayByPixels2 reads only the red channel, which equals the gray value
            // only after GrayByPixels.
            GrayByPixels();
            GrayByPixels2(200, 80);

            // PaperSize takes hundredths of an inch, so pixel sizes map directly, e.g. 420×800
            // pixels gives a 4.2×8 inch page.
            PaperSize ps = new PaperSize("First custom size", CNN.mapbmp.Width, CNN.mapbmp.Height);
            pd.DefaultPageSettings.PaperSize = ps;
            // StandardPrintController prints without showing the progress dialog.
            pd.PrintController = new StandardPrintController();
            pd.PrintPage += new PrintPageEventHandler(this.PrintDocument1_PrintMap);

            pd.Print();
        }
        private void PrintDocument1_PrintMap(object sender, PrintPageEventArgs e)
        {
            Graphics xg = e.Graphics;

            // Draws the processed CNN.mapbmp at the page origin at its pixel size.
            Image ximg = CNN.mapbmp;
            xg.DrawImage(ximg, 0, 0, ximg.Width, ximg.Height);
            xg.Dispose();
        }


        /// <summary>  
        ///计算颜色的灰度值  
        /// </summary>  
        /// <param name="posClr"></param>
        /// <returns></returns>
        private int GetGrayNumColor(Color posClr)
        {
            //计算灰度值：gray = 0.299 * R + 0.587 * G + 0.114 * B
            int posGray = (posClr.R * 19595 + posClr.G * 38469 + posClr.B * 7472) >> 16;
            // The weights add to 65536, so after the shift they sum to one: white (255,255,255)
            // gives 255*65536>>16 = 255.
            return posGray;
        }

        /// <summary>   
        /// 利用getpixel和setpixel灰度处理图像（最原始的方法）   
        /// </summary>   
        public void GrayByPixels()
        {
            // GetPixel and SetPixel on every pixel: 336,000 calls each for an 800×420 capture, and
            // the next pass repeats that count.
            for (int i = 0; i < CNN.mapbmp.Height; i++)
            {
                for (int j = 0; j < CNN.mapbmp.Width; j++)
                {
                    int ugray = GetGrayNumColor(CNN.mapbmp.GetPixel(j, i));
                    CNN.mapbmp.SetPixel(j, i, Color.FromArgb(ugray, ugray, ugray));
                }
            }
        }

        /// <summary>
        /// 利用像素处理图片
        /// </summary>
        /// <param name="yanse"></param>
        /// <param name="yanse2"></param>
        public void GrayByPixels2(int yanse, int yanse2)
        {
            for (int i = 0; i < CNN.mapbmp.Height; i++)
            {
                for (int j = 0; j < CNN.mapbmp.Width; j++)
                {
                    Color thiscolor = CNN.mapbmp.GetPixel(j, i);
                    // Red at or above yanse becomes white; from yanse2 up to below yanse it is
                    // lowered by yanse2; below yanse2 it is left as is. With 200 and 80, red 150
                    // becomes 70.
                    if (thiscolor.R >= yanse)
                        CNN.mapbmp.SetPixel(j, i, Color.FromArgb(255, 255, 255));
                    else if (thiscolor.R >= yanse2)
                        CNN.mapbmp.SetPixel(j, i, Color.FromArgb(thiscolor.R - yanse2, thiscolor.R - yanse2, thiscolor.R - yanse2));
                }
            }
        }

        public void printMapOnly()
        {

            oMap.PrintOut("", street + comment, 1, GeoPrintArea.geoPrintVisibleMapArea, GeoPrintQuality.geoPrintBestQuality, GeoPrintOrientation.geoPrintPortrait, false, false, false, true);

        }

        /// <summary>
        /// Uses MapPoint's own printing of the entire route area instead of a screen capture.
        /// </summary>
        public void printroute()
        {
            oMap.PrintOut("", street + comment, 1, GeoPrintArea.geoPrintEntireRoute, GeoPrintQuality.geoPrintBestQuality, GeoPrintOrientation.geoPrintPortrait, false, false, false, true);

        }
        private void showmap_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Marks the map as saved so it does not count as having unsaved changes when the form
            // closes.
            oMap.Saved = true;
        }

        private void bnPrintDir_Click(object sender, EventArgs e)
        {
            printroute();
        }

        #endregion

        #endregion

        /// <summary>
        /// Opens the delivery-area map on the control (from a temporary ".ptt" copy of CNN.mapPath,
        /// as MapPointDistance does) for the route to target, and applies the map settings.
        /// </summary>
        private void SearchRoute(string target, AxMapPoint.AxMappointControl mpc)
        {
            if (oMap == null)
            {
                // GetTempFileName creates a ".tmp" file; only the name is changed to ".ptt", in
                // either letter case.
                tmpFilename = Path.GetTempFileName().Replace(".tmp", ".ptt").Replace(".TMP", ".ptt");
                // Clears old ".ptt" files first; File.Copy without overwrite throws if the target
                // already exists.
                DeleteTmpFiles();
                File.Copy(CNN.mapPath, tmpFilename);
                mpc.NewMap(tmpFilename);
                oMap = mpc.ActiveMap;
            }
            lbinfo.Text = target;
            SetMapProperties();
        }

        public void SetMapProperties()
        {
            oMap.AllowEdgePan = true;
            oMap.Saved = true;
            oMap.DragBehavior = GeoDragBehavior.geoDragPan;

            // The two page setups differ only in paper size and margins; the custom-size branch
            // also sets a bottom margin.
            if (CNN.boolConfig("PrintSeparateMap"))
            {
                oMap.PageSetup.PaperSize = GeoPaperSize.geoPaperSizeLetter;
                oMap.PageSetup.RoutePageBreakFrequency = GeoPageBreakFrequency.geoPrintPageBreakOnRoutePage;
                oMap.PageSetup.TopMargin = 1;
                oMap.PageSetup.LeftMargin = 0;
                oMap.PageSetup.RightMargin = 0.4;
                oMap.MapStyle = GeoMapStyle.geoMapStyleRoad;
            }
            else
            {
                oMap.PageSetup.PaperSize = GeoPaperSize.geoPaperSizeCustom;
                oMap.PageSetup.RoutePageBreakFrequency = GeoPageBreakFrequency.geoPrintPageBreakOnRoutePage;
                oMap.PageSetup.TopMargin = 0.1;
                oMap.PageSetup.LeftMargin = 0;
                oMap.PageSetup.RightMargin = 0.4;
                oMap.MapStyle = GeoMapStyle.geoMapStyleRoad;
                oMap.PageSetup.BottomMargin = 5;
            }
        }

        protected void PrintCustomerInfo_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Slip rows: a small spacer, name, street, "city, zip", phone, comment, a blank line
            // and a centered dotted separator, laid out to the configured print width.
            DataTable tbPrint = PrintModule.getTbPrint();

            PrintModule.AddData(ref tbPrint, " ", "GulimChe", 4);
            PrintModule.AddData(ref tbPrint, cname, "GulimChe",   12, 1);
            PrintModule.AddData(ref tbPrint, street, "GulimChe", 12, 1);
            PrintModule.AddData(ref tbPrint, city + ", " + zip, "GulimChe",12,1);
            PrintModule.AddData(ref tbPrint, cphone, "GulimChe", 12, 1);
            PrintModule.AddData(ref tbPrint, comment, "GulimChe", 10, 1);
            PrintModule.AddData(ref tbPrint, " ", "GulimChe");
             
            PrintModule.AddData(ref tbPrint, ". . . . . . . .", "GulimChe", 12, 0, "center");
            PrintModule.PrintData(sender, e, tbPrint, CNN.intConfig("PrintAreaWidth"));
        }

        #region "Readtext and printout"
        private void DeleteTmpFiles()
        {
            FileInfo info = new FileInfo(tmpFilename);
            // Matches every ".ptt" file in the temp directory, not only this form's copy; files
            // that cannot be deleted, such as a map still open elsewhere, are skipped.
            string[] files = Directory.GetFiles(info.DirectoryName, "*.ptt");
            string FN;
            foreach (string s in files)
            {
                FN = s;
                try
                {
                    File.Delete(FN);
                }
                catch { }
            }
        }
        #endregion

        private void MPC1_Enter(object sender, System.EventArgs e)
        {
            // Exceptions are discarded, so if opening fails oMap stays null.
            try
            {
                SearchRoute(targetstring, MPC1);
                oMap.Saved = true;
            }
            catch { }
        }

        private void ShowMap_Load(object sender, EventArgs e)
        {
            int i = Application.ExecutablePath.LastIndexOf("\\");
            string stylepath = Application.ExecutablePath.Substring(0, i) + "\\style\\"; // theme dir

            // Window size comes from CNN values; showStyle then applies the PosStyle copied from
            // CNN.
            this.Width = CNN.WinFormWidth;
            this.Height = CNN.WinFormHeight;

            PosStyle = CNN.PosStyle;

            showStyle();
        }
    }
}

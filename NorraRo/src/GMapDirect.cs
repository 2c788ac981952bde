/*
 * Shows driving directions from the store origin to one customer address inside an embedded
 * browser, then prints the directions as plain text. The six-argument constructor joins the
 * address and fills the customer labels. The Load handler builds either a Gecko or a WebKit
 * browser, chosen by the "NetBrowerKernel" config value, and feeds it map HTML from GoogleMapV3
 * sized to that browser. The print button reads the "directionpanel" element's text from the same
 * kind of browser and trims it into the hidden textBox1. That text then goes either raw to an ESC
 * printer port or through a PrintDocument whose page height follows the line count.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using Common;
using WebKit;
using WebKit.DOM;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public class GMapDirect : Common.frmClass
    {				
		private System.ComponentModel.IContainer components = null;
      
		/// <summary>
		/// Only one of these two browsers is created in the Load handler, so the other stays null
		/// for the life of the form.
		/// </summary>
		private WebKit.WebKitBrowser webBrowser1 = null;
		private Gecko.GeckoWebBrowser GeckoBrowser = null;
        /// <summary>
        /// Street, city and zip joined with commas, so "A", "B", "C" gives "A,B,C"; it stays empty
        /// when the parameterless constructor is used.
        /// </summary>
        private string targetstring = String.Empty;
        /// <summary>
        /// Kept separately because the print handler looks for its last occurrence in the
        /// directions text.
        /// </summary>
        private string street = String.Empty;
        private string city = String.Empty;
        private string zip = String.Empty;
        private string comment = String.Empty;
        private string cphone = String.Empty;
        private string cname = String.Empty;
        private Button bnPrintDir;
        private Button Button2;
        internal Label lbcom;
        internal Label lbphone;
        private Label lbcuname;
        private Label lbinfo;
        private TextBox textBox1;
        /// <summary>
        /// Hidden by the designer; the Load handler writes to it only when both coordinate pairs
        /// are non-empty.
        /// </summary>
        private Label lbdistance;
        private static string tmpFilename = String.Empty;
        /// <summary>
        /// Zoom, Width, Height and address are set on this object before its directions HTML is
        /// requested.
        /// </summary>
        private GoogleMapV3 mymap = new GoogleMapV3();
        public int Zoom = 15; 
        private string Direction = String.Empty;
        private Panel panelMap;

		public GMapDirect()
		{			
			InitializeComponent();						
		}

        /// <summary>
        /// Fields are assigned before InitializeComponent, but the labels can only be filled after
        /// it, because it is what creates them.
        /// </summary>
        public GMapDirect(string street, string city, string zip, 
            string comments, string cname, string cphone)
        {
            targetstring = street + "," + city + "," + zip;
            this.street = street;
            this.city = city;
            this.zip = zip;
            this.comment = comments;
            this.cname = cname;
            this.cphone = cphone;
            InitializeComponent();
            lbinfo.Text = targetstring;
            lbcuname.Text = cname;
            lbphone.Text = cphone;
            lbcom.Text = comments;
        }

        private void GMapDirect_Load(object sender, EventArgs e)
        {
            this.bnPrintDir.Text = CNN.funcLang("Print Direction");
            this.Width = CNN.WinFormWidth;
            this.Height = CNN.WinFormHeight;
            this.PosStyle = CNN.PosStyle;
            showStyle();

            
            // "1" selects the Gecko engine; any other value selects WebKit.
            if (CNN.config("NetBrowerKernel") == "1")
            {
                try
                {
                    // The runtime folder is the "xulrunner" subfolder next to the executable,
                    // found by cutting the path at its last backslash; Xpcom must be initialized
                    // before a GeckoWebBrowser is constructed.
                    int index = Application.ExecutablePath.LastIndexOf("\\");
                    string exeFolder = Application.ExecutablePath.Substring(0, index);
                    string xulrunnerFolder = exeFolder + "\\xulrunner";
                    Gecko.Xpcom.Initialize(xulrunnerFolder);

                    GeckoBrowser = new Gecko.GeckoWebBrowser();
                    GeckoBrowser.Parent = this.panelMap;
                    GeckoBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
                    GeckoBrowser.Location = new System.Drawing.Point(0, 0);                    
                    GeckoBrowser.Size = new System.Drawing.Size(804, 653);

                    this.mymap.Zoom = this.Zoom;
                    // With the 804x653 browser size the map is requested at 784x623, leaving room
                    // so it fits without scrollbars.
                    mymap.Width = GeckoBrowser.Width - 20;
                    mymap.Height = GeckoBrowser.Height - 30;
                    mymap.address = CNN.Origin;

                    // The Gecko path uses Directions while the WebKit path uses Directions2, so
                    // the two engines get different HTML.
                    this.GeckoBrowser.LoadHtml(mymap.Directions(CNN.Origin, targetstring));
                }
                catch (System.Exception ex)
                {
                    // On failure only a warning is shown; the form stays open with an empty map
                    // panel.
                    MessageBox.Show(ex.Message, "提示！", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                try
                {
                    // Unlike the Gecko browser, this one is not docked and keeps a fixed 804x653
                    // size at the panel's origin.
                    webBrowser1 = new WebKit.WebKitBrowser();
                    webBrowser1.Parent = this.panelMap;
                    webBrowser1.BackColor = System.Drawing.Color.White;
                    webBrowser1.Location = new System.Drawing.Point(0, 0);                    
                    webBrowser1.Size = new System.Drawing.Size(804, 653);

                    this.mymap.Zoom = this.Zoom;
                    mymap.Width = webBrowser1.Width-20;
                    mymap.Height = webBrowser1.Height-30;
                    mymap.address = CNN.Origin;

                    webBrowser1.DocumentText = mymap.Directions2(CNN.Origin, targetstring);
                }
                catch (System.Exception ex)
                {
                    frmShowMess f2p = new frmShowMess(ex.Message, true);
                    f2p.ShowDialog();
                    f2p.Dispose();
                }
            }

            // Keeps the panel's right edge 15 pixels inside the form; with form width 1000 and the
            // panel at 194 with width 804, 998 > 985, so Left becomes 181.
            if (panelMap.Left + panelMap.Width > this.Width - 15) 
                panelMap.Left = this.Width - panelMap.Width - 15;

            /////////客人地址与店铺地址距离 add 2011-11-18
            // 商店位置
            string[] storeLocation = CNN.GeoLocation.Trim().Split("|".ToCharArray());
            // 送单地址
            string[] deliveryLocation = new string[2] { "", "" };
            
            // 经度|纬度 计算距离
            if (storeLocation[0].Trim().Length > 0 && storeLocation[1].Trim().Length > 0 && deliveryLocation[0].Trim().Length > 0 && deliveryLocation[1].Trim().Length > 0)
            {
                double dLat1 = double.Parse(storeLocation[0]);
                double dLong1 = double.Parse(storeLocation[1]);
                double dLat2 = double.Parse(deliveryLocation[0]);
                double dLong2 = double.Parse(deliveryLocation[1]);
                double dDistance = CNN.CalcDistance(dLat1, dLong1, dLat2, dLong2);
                this.lbdistance.Text =Globals.StringFormat(dDistance, "0.00");
            }   
        }

        /// <summary>
        /// The button also carries DialogResult.Cancel, so a modal caller sees Cancel.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void bnPrintDir_Click(object sender, EventArgs e)
        {
            // 打印路况
            try
            {
                string directionsText = "";  // 获取document的DA
                
                // The config value is read again here, so this reaches the browser Load built only
                // if the value has not changed since then.
                if (CNN.config("NetBrowerKernel") == "1")
                {
                    // A line break is put after every "mi" and "ft" so each step that ends in a
                    // distance lands on its own line.
                    directionsText = GeckoBrowser.Document.GetElementById("directionpanel").TextContent.Replace("mi", "mi\r\n").Replace("ft", "ft\r\n");
                }else{
                   directionsText = ((Node)webBrowser1.Document.GetElementById("directionpanel")).TextContent.Replace("mi","mi\r\n").Replace("ft","ft\r\n");
                }

                //符合用户地址格式则截取信息
                int start = directionsText.IndexOf(CNN.streetname);
                // Text before the first CNN.streetname match is dropped; an index of 0 or -1
                // leaves the text unchanged.
                if (start > 0) directionsText = directionsText.Substring(start);

                int streetIndex = directionsText.LastIndexOf(street);//客人地址最后一次出现位置
                int newlineIndex = 0;//最后一次出现客人地址的最后一行的纯地址长度
                string daStr1 = "";// 前一段
                               
                // Cuts at the end of the line holding the last occurrence of the street; with
                // street at index 200 and the next '\n' 30 characters later, the first 230
                // characters are kept.
                if (streetIndex > 0)
                {
                    daStr1 = directionsText.Substring(streetIndex);//从客人地址最后一次出现位置开始截取字符串
                    newlineIndex = daStr1.IndexOf('\n');//最后一次出现客人地址的最后一行的纯地址长度
                    this.textBox1.Text = directionsText.Substring(0, streetIndex + newlineIndex); //去掉客人地址中有坐标部分
                }
                else
                {
                    // Without a street match, the text is cut at the last line break before the
                    // "©20" marker; with the marker at 500 and that break at 480, the first 480
                    // characters are kept.
                    streetIndex = directionsText.Length;
                    int copyrightIndex = directionsText.IndexOf("©20");//最终地图中出现版权年份 符号
                    daStr1 = directionsText.Substring(0, copyrightIndex);
                    newlineIndex = daStr1.LastIndexOf('\n');
                    this.textBox1.Text = directionsText.Substring(0, newlineIndex);
                }

                if (CNN.boolConfig("ESCModePrinter"))
                {
                    // ESC mode sends the raw text to the port stored in row CNN.bagprinter of the
                    // printer table, skipping the PrintDocument path.
                    CNN.PrintStr(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString(), this.textBox1.Text);
                }
                else
                {
                    this.printDirection();
                }
            }
            catch (System.Exception ex)
            {
                frmShowMess f2p = new frmShowMess(ex.Message, true);
                f2p.ShowDialog();
                f2p.Dispose();
            }
        }

        private void printDirection()
        {
            // Nothing is printed when the trimming step left no text.
            if (this.textBox1.Text == "") return;

            PrintDocument pdocument = new PrintDocument();

            // PaperSize takes width and height in hundredths of an inch, so this config value uses
            // those units.
            int printAreaWidth = CNN.intConfig("PrintAreaWidth");
            // The page height is at least 125 hundredths of an inch and grows with the number of
            // direction lines, and the width comes from config in the same units.
            int printerAreaHeight = 125;
            using (System.Drawing.Font lineFont = new System.Drawing.Font("GulimChe", 12, FontStyle.Bold))
            {
                // One extra line is added as margin; with 20 lines and a line height of 19
                // hundredths, the height becomes ceil(21 × 19) = 399.
                printerAreaHeight = Math.Max(printerAreaHeight,
                    (int)Math.Ceiling((this.textBox1.Lines.Length + 1) * lineFont.GetHeight(100)));
            }

            // The name is only a label; the size is what sets the page.
            pdocument.DefaultPageSettings.PaperSize = new
                System.Drawing.Printing.PaperSize("First custom size", printAreaWidth, printerAreaHeight);

            //指定不对打印结果进行排序.
            pdocument.PrinterSettings.Collate = false;
            
            //设置打印文档事件
            pdocument.PrintPage += new PrintPageEventHandler(PrintDirection_PrintPage);

            //开始打印,需明确调用Print()方法
            pdocument.Print();
        }

        /// <summary>
        /// HasMorePages is never set, so the whole text is drawn on one page starting at the
        /// top-left corner.
        /// </summary>
        protected void PrintDirection_PrintPage(object sender,
                                PrintPageEventArgs e)
        {


            System.Drawing.Font font = new System.Drawing.Font("GulimChe", 12, FontStyle.Bold);
           
            float yPos = 0;
            float leftMargin = 0;

            // yPos is passed by reference so the helper can advance it as it writes lines.
            CNN.writeLine2e(e.Graphics, this.textBox1.Text, font, 1, leftMargin, ref yPos, false);
 
        }

        protected void PrintDirection2b_PrintPage(string PrinterPort)
        {
            DataTable TBp = PrintModule.getTbPrint();
            
            PrintModule.AddData(ref TBp, this.textBox1.Text, "GulimChe", 10);

            CNN.PrintData(PrinterPort, TBp);
        }

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is released here; the base class then
			// disposes the child controls.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form 设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.bnPrintDir = new System.Windows.Forms.Button();
            this.Button2 = new System.Windows.Forms.Button();
            this.lbcom = new System.Windows.Forms.Label();
            this.lbphone = new System.Windows.Forms.Label();
            this.lbcuname = new System.Windows.Forms.Label();
            this.lbinfo = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.lbdistance = new System.Windows.Forms.Label();
            this.panelMap = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // bnPrintDir
            // 
            this.bnPrintDir.BackColor = System.Drawing.Color.BurlyWood;
            this.bnPrintDir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnPrintDir.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnPrintDir.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnPrintDir.Location = new System.Drawing.Point(46, 100);
            this.bnPrintDir.Name = "bnPrintDir";
            this.bnPrintDir.Size = new System.Drawing.Size(115, 60);
            this.bnPrintDir.TabIndex = 48;
            this.bnPrintDir.Text = "打印指示";
            this.bnPrintDir.UseVisualStyleBackColor = false;
            this.bnPrintDir.Click += new System.EventHandler(this.bnPrintDir_Click);
            // 
            // Button2
            // 
            this.Button2.BackColor = System.Drawing.Color.BurlyWood;
            this.Button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.Button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Button2.Location = new System.Drawing.Point(46, 328);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(115, 60);
            this.Button2.TabIndex = 45;
            this.Button2.Text = "關閉";
            this.Button2.UseVisualStyleBackColor = false;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // lbcom
            // 
            this.lbcom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbcom.Location = new System.Drawing.Point(44, 555);
            this.lbcom.Name = "lbcom";
            this.lbcom.Size = new System.Drawing.Size(117, 58);
            this.lbcom.TabIndex = 52;
            // 
            // lbphone
            // 
            this.lbphone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbphone.Location = new System.Drawing.Point(44, 520);
            this.lbphone.Name = "lbphone";
            this.lbphone.Size = new System.Drawing.Size(117, 27);
            this.lbphone.TabIndex = 51;
            // 
            // lbcuname
            // 
            this.lbcuname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbcuname.Location = new System.Drawing.Point(44, 486);
            this.lbcuname.Name = "lbcuname";
            this.lbcuname.Size = new System.Drawing.Size(117, 26);
            this.lbcuname.TabIndex = 50;
            // 
            // lbinfo
            // 
            this.lbinfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbinfo.Location = new System.Drawing.Point(44, 431);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(117, 44);
            this.lbinfo.TabIndex = 49;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(32, 632);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(129, 93);
            this.textBox1.TabIndex = 53;
            this.textBox1.Visible = false;
            // 
            // lbdistance
            // 
            this.lbdistance.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbdistance.Location = new System.Drawing.Point(21, 392);
            this.lbdistance.Name = "lbdistance";
            this.lbdistance.Size = new System.Drawing.Size(168, 32);
            this.lbdistance.TabIndex = 54;
            this.lbdistance.Visible = false;
            // 
            // panelMap
            // 
            this.panelMap.Location = new System.Drawing.Point(194, 19);
            this.panelMap.Name = "panelMap";
            this.panelMap.Size = new System.Drawing.Size(804, 653);
            this.panelMap.TabIndex = 56;
            // 
            // GMapDirect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.panelMap);
            this.Controls.Add(this.lbdistance);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.lbcom);
            this.Controls.Add(this.lbphone);
            this.Controls.Add(this.lbcuname);
            this.Controls.Add(this.lbinfo);
            this.Controls.Add(this.bnPrintDir);
            this.Controls.Add(this.Button2);
            this.Name = "GMapDirect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GoogleMap";
            this.Load += new System.EventHandler(this.GMapDirect_Load);
            this.Controls.SetChildIndex(this.Button2, 0);
            this.Controls.SetChildIndex(this.bnPrintDir, 0);
            this.Controls.SetChildIndex(this.lbinfo, 0);
            this.Controls.SetChildIndex(this.lbcuname, 0);
            this.Controls.SetChildIndex(this.lbphone, 0);
            this.Controls.SetChildIndex(this.lbcom, 0);
            this.Controls.SetChildIndex(this.textBox1, 0);
            this.Controls.SetChildIndex(this.lbdistance, 0);
            this.Controls.SetChildIndex(this.panelMap, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}

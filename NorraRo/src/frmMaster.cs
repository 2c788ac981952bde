/*
 * The main MDI window of the point-of-sale program. On load it runs the startup and clock checks,
 * loads settings and data, builds the shared table, order and home forms in CNN, opens the
 * configured first page, and sets up caller-ID modems, a scale port and a customer display. Timers
 * then do the background work: ShowTime updates the clock and memory housekeeping every second,
 * tmrReadCommPort feeds modem text to CheckForCall and polls the scale, and printerwatcher prints
 * order lines whose print time has come. wwwPOSPrt and PrintQuete take one page at a time from the
 * preprintdata queue, using PageTag 0, 2 and 1 for queued, printing and printed, and pass it to
 * PrintOrder, which leaves the rows in PrePrtDataTB for the page handlers. Key chords unlock a
 * hidden test box or the back-office form or open the cash drawer, and six-digit scans in
 * txtBarcodeScan open an order for payment.
 */
#undef debug
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using LanriRo;
using Common;
using MySql.Data;
using POSLink;


namespace NorraRo
{
    public partial class frmMaster : Common.frmClass
    {
 
        /// <summary>
        /// CheckForCall replaces this with a new frmCallMess for each call it shows, so the field
        /// always holds the most recent popup.
        /// </summary>
        frmCallMess frmcall = new frmCallMess();
        /// <summary>
        /// One handler per entry of CNN.ComPorts, built by initapplication only when CNN.CallIDflag
        /// is set; it stays null otherwise, which tmrReadCommPort_Tick checks. Port at index i
        /// reports its calls as line i + 1.
        /// </summary>
        Common.ComHandler[] m_CommPorts;
        /// <summary>
        /// Static so that the static ScaleReadPort can reach it; initScaleComPort assigns it only
        /// when isScale is on and ScaleComPort is above zero.
        /// </summary>
        public static Common.ComHandler m_ScaleCommPort;
        
        /// <summary>
        /// Copy of CNN.ServerDateTime taken on each ShowTime tick and formatted into lbTime.
        /// </summary>
        DateTime showDT;
        /// <summary>
        /// Counts LoginPass ticks; the check runs before the increment, so the login dialog first
        /// appears on the third tick (the first two see 0 and 1).
        /// </summary>
        int loginTag = 0;
        int isStart = 0;
        /// <summary>
        /// ShowTime_Tick raises this to 1 on its first tick, runs the map setup at most once, and
        /// then pins it at 6 so later ticks skip that step.
        /// </summary>
        int InitMap = 0;
        /// <summary>
        /// Encrypted text that Starterup decrypts with mydes into CNN.appendtime and then reads as
        /// a date.
        /// </summary>
        string sTime = "+NAxNxQSm/b7ZNPvbjYm/mf2ih7TLl1z";
        /// <summary>
        /// oldLeft and oldTop hold label2's position from mouse-down so label2_MouseUp can put it
        /// back when it is dropped outside panel1.
        /// </summary>
        int oldLeft;
        int oldTop;
        /// <summary>
        /// Press point for the drag handlers of lbMini and label2, which share it; zero means no
        /// drag, and the handlers test for values above zero.
        /// </summary>
        int mouseX = 0;
        int mouseY = 0;
        /// <summary>
        /// Set while lbMini drags the window; lbMini_Click minimizes only when it is false.
        /// </summary>
        bool isDrag = false;
        /// <summary>
        /// Turned on by the hidden key chord in frmMaster_KeyDown; it makes lbMini_Click check the
        /// passphrase instead of minimizing and stops Enter in txtTest from faking a call.
        /// </summary>
        bool isDebug = false;
        bool toNetOrder = false;

        /// <summary>
        /// Rows of the page being printed. PrintOrder and DirectPrint copy them in, and the
        /// print-page handlers read them back, because a PrintPage event handler gets no page data
        /// of its own.
        /// </summary>
        DataTable PrePrtDataTB = new DataTable();

        /// <summary>
        /// Decrypts the two embedded date strings in Starterup.
        /// </summary>
        private TripleDES mydes = new TripleDES();
        /// <summary>
        /// Flags of the hidden key chord. Each holds a fixed marker once its key is seen: 1 for
        /// Shift, 2 for Alt, 3 for Ctrl, 4 for Left and 5 for Down. frmMaster_KeyDown compares them
        /// against those markers.
        /// </summary>
        int KeyValuePre = 0;
        int KeyValueNext = 0;
        int KeyValueNext3 = 0;
        int KeyValueNext4 = 0;
        int KeyValueNext5 = 0;
        /// <summary>
        /// Seconds counter for the memory-clearing schedule in ShowTime_Tick; it is reset to 10
        /// after each clear, not to zero.
        /// </summary>
        int countcollect = 0;
        /// <summary>
        /// Seconds counter that ShowTime_Tick wraps back to 0 once it reaches 59.
        /// </summary>
        int netOrderTime = 0;
        int ConnectCount = 0;
        /// <summary>
        /// Seconds counted by ShowTime_Tick but capped each tick at the system idle time, so it
        /// never exceeds how long the machine has really been idle.
        /// </summary>
        int freeTimeCount = 0;
        public frmMaster()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Puts a new map control in CNN.MPC1 and then tries to build the distance helper; if
        /// MapPointDistance throws, the error is swallowed and CNN.MapDistance keeps its earlier
        /// value. ShowTime_Tick calls this once, when MapRouter is "0" and DistanceDcharge has more
        /// than two characters.
        /// </summary>
        void InitMapPoint()
        {
            CNN.MPC1 = new AxMapPoint.AxMappointControl();
            //添加地图 
            try
            {
                CNN.MapDistance = new MapPointDistance();
            }
            catch {
            }

        }

        /// <summary>
        /// Limits how many copies of this program run. Without SupportWBT, every other process with
        /// the same name and executable path is killed, so the copy that starts last survives. With
        /// it, the program exits when there are more than WBTClients + 1 copies (WBTClients 2
        /// allows three), and it marks itself a secondary client when any other copy exists.
        /// </summary>
        private void ForWBT()
        {
            Process currProc;
            Process[] procs;
            if (!CNN.boolConfig("SupportWBT"))
            {
                currProc = System.Diagnostics.Process.GetCurrentProcess();
                procs = System.Diagnostics.Process.GetProcessesByName(currProc.ProcessName);
                foreach (Process p1 in procs)
                {
                    if (p1.Id != currProc.Id)
                    {
                        // Comparing the full executable path as well as the process name spares a
                        // program with the same name that runs from another folder.
                        if (p1.MainModule.FileName == currProc.MainModule.FileName)
                        {
                            p1.Kill();
                        }
                    }
                }
            }
            else
            {
                currProc = System.Diagnostics.Process.GetCurrentProcess();
                procs = System.Diagnostics.Process.GetProcessesByName(currProc.ProcessName);
                
                int WBTClients = CNN.intConfig("WBTClients");
                // Application.Exit does not return early here, so the loop below still runs and
                // can still set CNN.WBTClient.
                if (procs.Length > WBTClients +1)
                {
                    System.Windows.Forms.Application.Exit();
                }
                foreach (Process p1 in procs)
                {
                    if (p1.Id != currProc.Id)
                    {
                        // A secondary client skips the printer timers in frmMaster_Load, and
                        // printerwatcher_Tick, wwwPOSPrt_Tick and PrintQuete_Tick return at once,
                        // so only one copy prints.
                        CNN.WBTClient = true;
                    }
                }
            }
        }
        /// <summary>
        /// Creates the shell's COM object late-bound from its ProgID and calls its MinimizeAll
        /// method through reflection, so no interop reference is needed.
        /// </summary>
        private void Show_Desktop()
        {
            Type shell = null;
            object oShell = System.Type.Missing;
            shell = Type.GetTypeFromProgID("Shell.Application");
            oShell = Activator.CreateInstance(shell);
            shell.InvokeMember("MinimizeAll",
                BindingFlags.InvokeMethod, null, oShell, null);
        }

        /// <summary>
        /// Stops modem polling first so that no tick fires behind the modal error box, then shows
        /// the message and asks the application to exit. Application.Exit returns to the caller, so
        /// code after the call keeps running until the message loop ends.
        /// </summary>
        private void ConfigError(string errMess)
        {
            tmrReadCommPort.Enabled = false;
            NorraRo.frmShowMess msg = new frmShowMess("Connect Host Error,Check NetWork Please.", errMess);
            msg.ShowDialog();
            msg.Dispose();
            System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Has three modes: with TestPhone a click fakes an incoming call; in normal mode it
        /// minimizes the window unless a drag just moved it; in debug mode it checks the text typed
        /// into the hidden txtTest.
        /// </summary>
        private void lbMini_Click(object sender, System.EventArgs e)
        {
            if (CNN.boolConfig("TestPhone"))
            {
                DateTime getdate = MainLib.GetServerDateTime();
                // Builds text in the modem's caller-ID format. CheckForCall turns each "RING" into
                // a separator, so "RINGNMBR=" becomes an ordinary "NMBR=" entry. The number is the
                // year followed by the hour, minute and second without zero padding, so its length
                // varies: hour 9, minute 5 and second 7 add "957" after the year digits.
                string S = "\r\nRING\r\n\r\nDATE=" + getdate.Month.ToString().Trim() + getdate.Day.ToString().Trim() + "\r\n\r\nTIME=" + getdate.Hour.ToString().Trim() + getdate.Minute.ToString().Trim() + "\r\n\r\nRINGNMBR=" + DateTime.Now.Year.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + "\r\n\r\nNAME=TestPhone\r\n";
                CheckForCall(S, 1);
            }
            else
            {
                if (!isDebug)
                {
                    if (!isDrag)
                    {
                        WindowState = FormWindowState.Minimized;
                        isDrag = false;
                    }
                }
                else
                {
                    // Entering the passphrase plus the suffix in the hidden box and then clicking
                    // lbMini resets the box and, on the host after a boss login, opens the
                    // back-office order form.
                    if (txtTest.Text == CNN.UserPass + "4111")
                    {
                        // The box is emptied and hidden and debug mode is switched off before the
                        // host and boss checks, so a failed check still needs the key chord again.
                        txtTest.Text = "";
                        txtTest.Visible = false;
                        isDebug = false;
                        if (!CNN.isHost) return;
                        if (!LoginLib.BossLogin())
                        {
                            MessageBox.Show("You can not access this area!");
                            return;
                        }
                        frmManOrder cf = new frmManOrder();
                        cf.MdiParent = this;
                        cf.Show();
                    }
                }

            }
        }

        /// <summary>
        /// Begins the work thread that moves old paid orders to the history tables (on the host
        /// only); timer1 marks lbMini when it is done.
        /// </summary>
        public void AutoPostHistory()
        {
            if (CNN.isHost && CNN.AutoPostHistory)
            {
                // Set before the thread starts so that timer1's first tick cannot see a false left
                // over from an earlier run; timer1_Tick waits for this flag to drop.
                CNN.AutoPostWorking = true;
                timer1.Enabled = true;
                new System.Threading.Thread(new System.Threading.ThreadStart(GlobalFunctions.AutoPostHistory)).Start();
            }
        }

        /// <summary>
        /// The timers that print the queue (preprintdata) run where UsePrintQueue and
        /// PrinterStation fill it.
        /// </summary>
        private void StartPrintQueue()
        {
            // Both timers take the same setting. They work the same preprintdata queue, wwwPOSPrt
            // on MySQL and PrintQuete on SQLite or MySQL, and each skips while a page has PageTag
            // 2.
            wwwPOSPrt.Enabled = PrintQuete.Enabled = CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation");
        }
        /// <summary>
        /// The order of the steps matters: settings must be loaded before ForWBT and anything else
        /// that reads CNN.config; CNN.rootForm is set before any child form is built; and the
        /// database must be ready before initapplication loads tables. The Starter form stays up
        /// until near the end.
        /// </summary>
        private void frmMaster_Load(object sender, System.EventArgs e)
        {
            Starter loginForm = new Starter();
            loginForm.Show();
            // Must run first because ForWBT, Starterup and all layout below read CNN settings.
            CNN.getsettinginfo();
            CNN.rootForm = this;
            ForWBT();
            // Starterup may call Application.Exit, but the load goes on to the end because Exit
            // only ends the message loop later.
            Starterup();
            this.Width = CNN.WinFormWidth;
            this.Height = CNN.WinFormHeight;
            // lbMini sits in the top-right corner; lbTime is placed 14 px from the right edge and
            // 1 px above the bottom, and ExtMenu 200 px to its left on the same row.
            lbMini.Left = this.Width - lbMini.Width;
            lbMini.Top = 0;

            ExtMenu.Left = 15;
            ExtMenu.Top = this.Height - ExtMenu.Height;

            palExtMenu.Top = this.Height - palExtMenu.Height - 14;

            lbTime.Left = CNN.WinFormWidth - 14 - lbTime.Width;
            lbTime.Top = CNN.WinFormHeight - lbTime.Height - 1;
            ExtMenu.Left = lbTime.Left - 200;

            palExtMenu.Left = this.Width - palExtMenu.Width - 15;
            // showStyle uses PosStyle to pick the skin, and the images below are loaded from its
            // StylePath folder.
            PosStyle = CNN.PosStyle;
            showStyle();
            lbMini.Image = Image.FromFile(StylePath + "frmRight.gif");
            ExtMenu.Image = Image.FromFile(StylePath + "frmBottom.gif");
            ExtMenu.Top = lbTime.Top;
            lbTime.Image = Image.FromFile(StylePath + "frmBottom.gif");

            ExtMenu.Visible = false;

            CNN.initSoldOut();

            // The SQLite-side setup is tried first; if it throws, the MySQL setup is tried, and if
            // that also fails ConfigError shows the message and exits.
            try
            {
                CNN.InitDatabaseLite();
            }
            catch
            {
                try
                {
                    CNN.InitDatabase();
                }
                catch (Exception ex)
                {
                    ConfigError(ex.Message);
                }
            }
            // In TestPhone mode txtTest is shown near the right edge so that a number can be typed
            // and Enter fakes a call with it.
            if (CNN.boolConfig("TestPhone"))
            {
                txtTest.Left = this.Width - txtTest.Width - 15;
                txtTest.Visible = true;
            }

            // Only a host that is not a secondary client runs the kitchen print timer and the
            // print queues; with NetOrderDb set, the watcher runs every 30 s instead of every 60
            // s.
            if (CNN.isHost && !CNN.WBTClient) {
                if (CNN.config("NetOrderDb").Trim().Length > 0)
                {
                    printerwatcher.Interval = 30000; //30秒
                }
                printerwatcher.Enabled = CNN.boolConfig("PrinterStation");
                StartPrintQueue();
            }
            AutoPostHistory();

            // The customer display port is set with the system "mode" command. A display type
            // above zero gets 2400 baud and two escape sequences (ESC is char 27); type 0 only
            // sets the port. Any failure is ignored so that a missing display does not stop
            // startup.
            string wsport = CNN.config("customerdisplayport");
            if (wsport.Length > 0)
            {
                try
                {
                    if (CNN.intConfig("customerdisplayType") > 0)
                    {
                        CNN.Execute("mode " + wsport + ":2400,n,8,1", 1);
                        CNN.putPortStr(wsport, ((char)+(char)0x1b) + "@" + '\f');
                        CNN.putPortStr(wsport, ((char)+(char)0x1b) + "s0");
                    }
                    else
                    {
                        CNN.Execute("mode " + wsport + ":96,n,8,1", 1);
                    }
                }
                catch
                {
                }
            }

            // With IsBarCode off the scan box is hidden; otherwise it takes focus, and
            // ShowTime_Tick keeps giving focus back to it unless scanning is paused.
            if (!CNN.boolConfig("IsBarCode"))
            {
                txtBarcodeScan.Visible = false;
            }
            else
            {
                txtBarcodeScan.Focus();
            }

            try
            {
                // The highest stored phone-info id is read before the forms are built.
                CNN.maxPhoneInfoId = CNN.getCurrentMaxPhoneInfoId();
                initapplication();

                // DefaultLoadPage chooses the first child form: 6 quick order, 5 customer order, 4
                // monitor, 0 the shared order form, 2 the shared table form with auto refresh, 1
                // open orders, and any other value the home form. For 5 and 6 a non-empty
                // CustOrderTableID switches the order type from 2 to 1 and binds the form to that
                // table.
                if (CNN.DefaultLoadPage == 6)
                {
                    CNN.OrderType = 2;
                    NorraRo.frmCustQuickOrder custorder = new frmCustQuickOrder();
                    if (CNN.config("CustOrderTableID") != "")
                    {
                        CNN.OrderType = 1;
                        custorder.OrderType = 1;
                        custorder.TablesID = CNN.config("CustOrderTableID");
                    }
                    custorder.MdiParent = this;
                    custorder.Show();
                    custorder.Activate();
                    custorder.BringToFront();
                }
                else
                    if (CNN.DefaultLoadPage == 5)
                    {
                        CNN.OrderType = 2;
                        NorraRo.frmCustOrder custorder = new frmCustOrder();
                        if (CNN.config("CustOrderTableID") != "")
                        {
                            CNN.OrderType = 1;
                            custorder.OrderType = 1;
                            custorder.TablesID = CNN.config("CustOrderTableID");

                        }
                        custorder.MdiParent = this;
                        custorder.Show();
                        custorder.Activate();
                        custorder.BringToFront();
                    }
                    else
                        if (CNN.DefaultLoadPage == 4)
                        {
                            NorraRo.frmMonitor custorder = new frmMonitor();
                            custorder.MdiParent = this;
                            custorder.Show();
                            custorder.Activate();
                            custorder.BringToFront();
                        }
                        else
                        {
                            if (CNN.DefaultLoadPage == 0)
                            {
                                CNN.OrderForm.Show();
                                CNN.OrderForm.Activate();
                                CNN.OrderForm.BringToFront();
                            }
                            else
                                if (CNN.DefaultLoadPage == 2)
                                {
                                    CNN.OrderType = 1;
                                    CNN.TableForm.Show();
                                    CNN.TableForm.Activate();
                                    CNN.TableForm.BringToFront();
                                    CNN.TableAutoRefresh = true;
                                }
                                else
                                    if (CNN.DefaultLoadPage == 1)
                                    {
                                        frmOpenOrder fom = new frmOpenOrder();
                                        fom.MdiParent = this;
                                        fom.Show();
                                    }
                                    else
                                    {
                                        CNN.HomeForm.Show();
                                        CNN.HomeForm.Activate();
                                        CNN.HomeForm.BringToFront();
                                    }

                            // Caller-ID polling is enabled only on this branch, so pages 4, 5 and
                            // 6 leave tmrReadCommPort off.
                            tmrReadCommPort.Enabled = CNN.CallIDflag;
                        }

            }
            catch (Exception ex)
            {
                // Any error while building the forms or opening the first page ends the program
                // through ConfigError.
                ConfigError("Message:" + ex.Message);
            }

            loginForm.Dispose();

            // On a host with NetOrderDb set, "1" is passed to CNN.setNetOrderOnOff.
            if (CNN.isHost && CNN.config("NetOrderDb").Trim().Length > 0)
            {
                CNN.setNetOrderOnOff("1");
            }

            // With WakeUpPrinter on, a test is sent to every printer in CNN.printertb by its
            // pname.
            if (CNN.boolConfig("WakeUpPrinter"))
            {
                for (int i = 0; i < CNN.printertb.Rows.Count; i++)
                {
                    CNN.TestPrinter(CNN.printertb.Rows[i]["pname"].ToString());
                }
            }

            CNN.getLastPrinterTime();
            loginForm.Dispose();

        }



        /// <summary>
        /// Copies the running executable into dir/bin, creating the folder if needed. An old copy
        /// is deleted first because File.Copy without the overwrite flag throws when the target
        /// exists.
        /// </summary>
        private static void InitHostFile(string dir)
        {
            string bin = Path.Combine(dir, "bin");
            if (!Directory.Exists(bin)) Directory.CreateDirectory(bin);

            string currAsm = Assembly.GetExecutingAssembly().Location;
            string hoptAsm = bin + "/" + Assembly.GetExecutingAssembly().GetName().Name + ".exe";

            if (File.Exists(hoptAsm)) File.Delete(hoptAsm);
            File.Copy(currAsm, hoptAsm);


        }

        private void StartWebHost()
        {
        }

        /// <summary>
        /// Table data is loaded only if empty; room data comes from MySQL or SQLite depending on
        /// DirectAccessMysqlNotNeedSqliteMenu. The three shared forms are then built with this
        /// window as MDI parent and stored in CNN, where printerwatcher_Tick and BarcodeScanPay
        /// rebuild them if they get disposed. Finally the caller-ID modems and the scale port are
        /// opened.
        /// </summary>
        private void initapplication()
        {
            if (CNN.tbdatatable.Rows.Count == 0) MainLib.loadTBtable();
            if (CNN.roomdatatable.Rows.Count == 0)
            {
                if (CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    MainLib.loadSPtable();
                }
                else { 
                    MainLibLite.loadSPtable();
                }
            }

            CNN.TableForm = new frmtableSelect();
            CNN.TableForm.MdiParent = this;
            CNN.TableForm.MainLoadTable = true;
            CNN.TableForm.initdatabase();
            CNN.TableForm.loadNTable();
            // Auto refresh starts off and is turned on only when DefaultLoadPage is 2.
            CNN.TableAutoRefresh = false;

            CNN.OrderForm = new frmSetOrder();
            CNN.OrderForm.MdiParent = this;
            CNN.OrderForm.MainLoadOrder = true;
            CNN.OrderForm.setNFCTerminalPay();
            CNN.OrderForm.Activate();
            CNN.OrderForm.ButtonLangue();
            CNN.OrderForm.wScreenPayType();

            CNN.HomeForm = new frmMainMenu();
            CNN.HomeForm.MdiParent = this;
            CNN.HomeForm.Activate();

            // Each modem gets 8 data bits, no parity and one stop bit at the configured baud rate.
            // Each port is opened in its own try, so a port that fails is logged and the rest
            // still open; the outer catch covers failures before the loop, such as building the
            // array.
            if (CNN.CallIDflag)
            {
                try
                {
                    m_CommPorts = new ComHandler[CNN.ComPorts.Length];
                    for (int i = 0; i <= m_CommPorts.Length - 1; i++)
                    {
                        m_CommPorts[i] = new ComHandler();
                        m_CommPorts[i].Port = "COM" + CNN.ComPorts[i].ToString();
                        m_CommPorts[i].BaudRate = CNN.CallerModemBaudRate;
                        m_CommPorts[i].DataBit = 8;
                        m_CommPorts[i].BufferSize = CNN.CallerModemBufferSize;
                        m_CommPorts[i].Parity = ComHandler.DataParity.Parity_None;
                        m_CommPorts[i].StopBit = ComHandler.DataStopBit.StopBit_1;
                        try
                        {
                            m_CommPorts[i].Open();
                            m_CommPorts[i].ClearInputBuffer();
                            // The modem init string ends with a carriage return, which makes the
                            // modem act on it.
                            m_CommPorts[i].Write(ASCIIEncoding.ASCII.GetBytes(CNN.ModemInitString + '\r'));
                        }
                        catch (Exception ex)
                        {

                            GlobalFunctions.WriteDebugLog(string.Format("Error: when open {0}", m_CommPorts[i].Port));
                            GlobalFunctions.WriteDebugLog(string.Format("Error Detail: {0}", ex.StackTrace));
                        }

                    }
                }

                catch (Exception)
                {
                    GlobalFunctions.WriteDebugLog("Error: could not open one or more COM port. Please correct the config.");
                }
            }

            // The scale port is opened only when isScale is on and ScaleComPort is above zero;
            // tmrReadCommPort_Tick checks the same two settings before it polls.
            if (CNN.boolConfig("isScale") && CNN.intConfig("ScaleComPort")>0)
            {
                initScaleComPort();
            }
        }

        /// <summary>
        /// Uses the modem's 8N1 settings and buffer size, with the scale's own baud rate. Every
        /// error is swallowed, so a failed open leaves the handler in place but closed, and the
        /// exceptions this causes are caught later in ScaleReadPort.
        /// </summary>
        private void initScaleComPort()
        {
            try
            {
                m_ScaleCommPort = new ComHandler();
                m_ScaleCommPort.Port = "COM" + CNN.intConfig("ScaleComPort");
                m_ScaleCommPort.BaudRate = CNN.ScaleComBaudRate;
                m_ScaleCommPort.DataBit = 8;
                m_ScaleCommPort.BufferSize = CNN.CallerModemBufferSize;
                m_ScaleCommPort.Parity = ComHandler.DataParity.Parity_None;
                m_ScaleCommPort.StopBit = ComHandler.DataStopBit.StopBit_1;
                try
                {
                    m_ScaleCommPort.Open();
                    m_ScaleCommPort.ClearInputBuffer();
                    m_ScaleCommPort.Write(ASCIIEncoding.ASCII.GetBytes(CNN.ScaleInitString + '\r'));
                }
                catch
                {
                }



            }

            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends the modem init string again and waits 100 ms, only when caller ID is on. Write
        /// errors are ignored.
        /// </summary>
        private void openComPort(ref ComHandler pComPort, int pIndex)
        {
            if (CNN.CallIDflag)
            {
                try
                {
                    try
                    {
                        pComPort.Write(ASCIIEncoding.ASCII.GetBytes(CNN.ModemInitString + '\r'));
                    }
                    catch
                    {
                    }
                    CNN.Delay(100);

                }
                catch (Exception)
                {
                }
            }
        }
        /// <summary>
        /// Reads one byte at a time until Read(1) returns -1 and builds up the text. Because the
        /// handling sits in finally, bytes read before an exception are still processed. The text
        /// goes to CheckForCall only if NMBR, DDN or NAME appears after its first character, since
        /// IndexOf must return more than 0.
        /// </summary>
        private void ReadPort(ComHandler port, int Line)
        {
            string s = "";
            try
            {
                s = string.Empty;
                while (port.Read(1) != -1)
                {
                    s = s + Convert.ToChar(port.InputStream[0]);

                }
            }
            catch
            {
            }
            finally
            {
                if (s != "")
                {
                    // The buffer is cleared only when something was read, so the next tick starts
                    // with fresh modem output.
                    port.ClearInputBuffer();
                    if (s.IndexOf("NMBR") > 0 || s.IndexOf("DDN") > 0 || s.IndexOf("NAME")>0)
                    {
                        CheckForCall(s, Line);
                    }
                }
            }
        }
        //! function for parse and check the input from comport
        private void CheckForCall(string strInput, int Line)
        {
            // While POS ordering is off, incoming calls are dropped and the new-call flag is
            // cleared.
            if(!CNN.POSOrder){
                CNN.HasNewCall = false;
                return;
            }

            string strPhoneNumber = "";
            string strName = "";
            // With GetErrorCallID the raw modem text is shown in a modal box before parsing, and
            // parsing waits until the box is closed.
            if (CNN.boolConfig("GetErrorCallID"))
            {
                frmShowMess windows = new frmShowMess(" Message Call ID: " + strInput, true);
                windows.ShowDialog();
                windows.Dispose();
            }

            // Line breaks and "RING" both become "^" so that each "KEY=value" ends up in its own
            // piece. "\r\nRING\r\n\r\nNMBR=15551234567\r\n\r\nNAME=TEST\r\n" splits into
            // "NMBR=15551234567" and "NAME=TEST".
            strInput = strInput.Replace("\r\n", "^").Replace("RING", "^");
            string[] callInfo = strInput.Split("^".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);

            if (callInfo.Length > 0)
            {
                for (int i = 0; i <= callInfo.Length - 1; i++)
                {

                    // Empty parts are removed, so "NAME=" with no value gives one part and is
                    // skipped. Keys other than NAME, NMBR and DDN, such as DATE and TIME, fall to
                    // default. A later NAME or number replaces an earlier one.
                    string[] getinof = callInfo[i].Split("=".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (getinof.Length > 1)
                    {
                        switch (getinof[0].Trim())
                        {
                            case "NAME":
                                strName = getinof[1].Trim();
                                break;
                            case "DDN":
                            case "NMBR":
                                // Non-numeric values are ignored. A number longer than 10 digits
                                // that starts with 1 keeps only the 10 digits after the 1:
                                // "15551234567" becomes "5551234567"; longer ones lose their tail
                                // digits.
                                if (Common.Globals.IsNumeric(getinof[1].Trim()))
                                {
                                    strPhoneNumber = getinof[1].Trim();

                                    if (strPhoneNumber.Length > 10)
                                    {
                                        if (strPhoneNumber.Substring(0, 1) == "1")
                                        {
                                            strPhoneNumber = strPhoneNumber.Substring(1, 10);
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }

                }
            }
            if (strPhoneNumber != string.Empty)
            {
                clsCallerInfo ci = new clsCallerInfo();
                CallerData cd = new CallerData();
                // Seven-digit local numbers get the current area code put in front: with area code
                // "555", "5551234" becomes "5555551234".
                if (strPhoneNumber.Length == 7)
                {
                    strPhoneNumber = CNN.currentAreaCode + strPhoneNumber;
                }
                cd.PhoneNumber = strPhoneNumber;
                cd.Name = strName;
                cd.Line = Line;
                // The caller is stored and the call logged before the popup appears; HasNewCall
                // tells other code that a new call has arrived.
                ci.InsertNewCaller(cd);
                ci.AddNewPhoneCall(cd);
                CNN.HasNewCall = true;
                if (!CNN.boolConfig("NoShowCallMessage"))
                {
                    frmcall = new frmCallMess();
                    // The popup opens at the main window's top-left corner.
                    frmcall.Location = new System.Drawing.Point(this.Left, this.Top);
                    frmcall.strNumber = strPhoneNumber;
                    frmcall.strName = strName;
                    frmcall.Line = Line;
                    frmcall.Show();
                }
                strPhoneNumber = string.Empty;
                strName = string.Empty;
            }
            else
            {
                if (strPhoneNumber != string.Empty)
                {
                    try
                    {
                        clsCallerInfo ci = new clsCallerInfo();
                        CallerData cd = new CallerData();
                        cd.PhoneNumber = strPhoneNumber;
                        cd.Name = strName;
                        cd.Line = Line;
                        ci.InsertNewCaller(cd);
                        ci.AddNewPhoneCall(cd);
                        CNN.HasNewCall = true;
                        if (!CNN.boolConfig("NoShowCallMessage"))
                        {
                            frmcall = new frmCallMess();
                            frmcall.Location = new System.Drawing.Point(this.Left, this.Top);
                            frmcall.strNumber = strPhoneNumber;
                            frmcall.strName = strName;
                            frmcall.Line = Line;
                            frmcall.Show();
                        }
                        strPhoneNumber = string.Empty;
                        strName = string.Empty;
                    }
                    catch (Exception ex)
                    {
                        frmShowMess msg = new frmShowMess(ex.ToString(), true);
                        msg.ShowDialog();
                        msg.Dispose();
                    }
                }

            }
        }

        /// <summary>
        /// Disables itself before opening the login dialog so that it does not fire again while the
        /// dialog is modal. If login fails, the same dialog is shown again without blocking.
        /// </summary>
        private void LoginPass_Tick(object sender, System.EventArgs e)
        {

            if (loginTag > 1)
            {
                LoginPass.Enabled = false;
                frmLogin l = new frmLogin();
                l.ShowDialog();
                if (l.statu)
                {
                    l.Dispose();
                }
                else
                {
                    l.Show();
                }
            }

            loginTag++;
        }

        /// <summary>
        /// Runs every 500 ms. Each modem port is read in turn and reports its calls as line i + 1;
        /// the scale is polled on every tick, and the weight it returns is dropped here because
        /// ScaleReadPort also stores it through CNN.SetScaleWeight.
        /// </summary>
        private void tmrReadCommPort_Tick(object sender, System.EventArgs e)
        {
            if (m_CommPorts != null)
            {
                for (int i = 0; i <= m_CommPorts.Length - 1; i++)
                {
                    if (CNN.CallIDflag)
                    {
                        ReadPort(m_CommPorts[i],i+1);
                    }
                }
            }

            if (CNN.boolConfig("isScale") && CNN.intConfig("ScaleComPort") > 0)
            {
                ScaleReadPort();
            }
        }

        /// <summary>
        /// Sends the scale init string to ask for a reading, then reads one byte at a time. Only
        /// digits (48 to 57) and '.' (46) are kept. Once the text read so far contains ScaleUnit
        /// after its first character, the kept characters are parsed: for "ST,+001.250kg" with unit
        /// "kg", "001.250" gives 1.25 and "1.25" is returned. If the unit never arrives or any step
        /// throws, "" is returned and the stored weight is unchanged.
        /// </summary>
        public static string ScaleReadPort()
        {
            //检查电子秤重量
            string retWeight = "";
            string s = "";
            string w = "";
            try
            {
                s = string.Empty;
                w = string.Empty;
                m_ScaleCommPort.Write(ASCIIEncoding.ASCII.GetBytes(CNN.ScaleInitString + '\r'));
                while (m_ScaleCommPort.Read(1) != -1)
                {
                    s = s + Convert.ToChar(m_ScaleCommPort.InputStream[0]);
                    int n = m_ScaleCommPort.InputStream[0];
                    if ((n >= 48 && n <= 57) || n == 46)
                    {
                        w = w + Convert.ToChar(m_ScaleCommPort.InputStream[0]); 
                    }

                    if (s.IndexOf(CNN.config("ScaleUnit"))>0)
                    {
                        double dWeight = 0;
                        dWeight = Convert.ToDouble(w);
                        CNN.SetScaleWeight(dWeight);
                        retWeight = dWeight.ToString();
                        break;
                    }
                }
            }
            catch
            {
            }
            



            return retWeight;

           
        }
        /// <summary>
        /// Ticks every second while history posting runs. When the worker clears AutoPostWorking,
        /// lbMini turns light green and the timer stops.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!CNN.AutoPostWorking)
            {
                lbMini.ForeColor = Color.LightGreen;
                timer1.Enabled = false;
            }
        }

        /// <summary>
        /// KeyPreview lets the window see keys before its child controls. Shift (16), Alt (18),
        /// Ctrl (17), Left (37) and Down (40) set their flags. F12 (123), F6 (117), Right (39) and
        /// F5 (116) leave the flags alone so that they can end a chord. Any other key clears all
        /// flags.
        /// </summary>
        private void frmMaster_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyValue == 16 || e.KeyValue == 17 || e.KeyValue == 18 || e.KeyValue == 37 || e.KeyValue == 40)
            {
                if (e.KeyValue == 16)
                { KeyValuePre = 1; }

                if (e.KeyValue == 18)
                { KeyValueNext = 2; }

                if (e.KeyValue == 17)
                { KeyValueNext3 = 3; }

                if (e.KeyValue == 37)
                { KeyValueNext4 = 4; }

                if (e.KeyValue == 40)
                { KeyValueNext5 = 5; }
            }
            else
            {
                if (e.KeyValue == 123 || e.KeyValue == 117 || e.KeyValue == 39 || e.KeyValue == 116)
                { }
                else
                {
                    KeyValuePre = 0;
                    KeyValueNext = 0;
                    KeyValueNext3 = 0;
                    KeyValueNext4 = 0;
                    KeyValueNext5 = 0;
                }
            }
            // Shift+Alt+Ctrl then F5, or all five flag keys then Right, turns on debug mode:
            // txtTest shrinks to 1 px, masks its input and takes focus, and lbTime turns orange as
            // the only visible sign.
            if ((e.KeyValue == 39 && KeyValuePre == 1 && KeyValueNext == 2 && KeyValueNext3 == 3 && KeyValueNext4 == 4 && KeyValueNext5 == 5) || (e.KeyValue == 116 && KeyValuePre == 1 && KeyValueNext == 2 && KeyValueNext3 == 3))
            {
                KeyValuePre = 0;
                isDebug = true;
                txtTest.PasswordChar = '*';
                txtTest.Width = 1;
                txtTest.Text = "";
                txtTest.Visible = true;
                txtTest.Focus();
                lbTime.ForeColor = Color.Orange;
            }
            else
                if ((e.KeyValue == 123 || e.KeyValue == 117) && KeyValuePre == 1 && KeyValueNext == 2 && KeyValueNext3 == 3)
                {
                    //后台设置
                    KeyValuePre = 0;
                    // Shift+Alt+Ctrl then F12 or F6 opens the back-office form, but only on the
                    // host, with IfNeedExtFunction on, and after a boss login.
                    if (!CNN.isHost) return;

                    if (!CNN.boolConfig("IfNeedExtFunction")) return;

                    if (!LoginLib.BossLogin())
                    {
                        MessageBox.Show("You can not access this area!");
                        return;
                    }

                    frmManOrder cf = new frmManOrder();
                    cf.MdiParent = this;
                    cf.Show();
                }
                else {
                    // The cash-drawer hotkey name, such as one starting with "F", must be longer
                    // than one character; its key code is the HotKeyValue entry at the same index
                    // as the matching HotKeyName. No match leaves 0, which disables the hotkey.
                    string hotkeyname = CNN.config("HotKeyOpenCashrawer").Trim();
                    if (hotkeyname.Length > 1 && hotkeyname.IndexOf("F") != -1) {
                        int hotkeyvalue = 0;
                        for (int i = 0; i < CNN.HotKeyName.Length; i++) {
                            if (hotkeyname == CNN.HotKeyName[i]) hotkeyvalue = CNN.HotKeyValue[i];
                        }
                        if (hotkeyvalue != 0 && e.KeyValue == hotkeyvalue) {
                            
                            // With OpenCashdrawerNoPassword the drawer opens at once. Otherwise
                            // either any waiter login is accepted, or a waiter whose second login
                            // value is 0 or 3, or else a super login is needed. Each path logs the
                            // opening before the drawer is opened.
                            if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
                            {
                                if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
                                {
                                    int[] cashierinf = new int[2];
                                    cashierinf = LoginLib.WaiterLogin();
                                    // A -1 in either value returned by the waiter login ends the
                                    // handler without opening the drawer.
                                    if (cashierinf[1] == -1 || cashierinf[0] == -1) return;
                                    CNN.cashierOpenlog(cashierinf[0], 0, 0, 0);
                                }
                                else if (CNN.boolConfig("CashierAndManagerForCashPay"))
                                {
                                    int[] cashierinf = new int[2];
                                    cashierinf = LoginLib.WaiterLogin();
                                    if (cashierinf[1] == -1 || cashierinf[0] == -1) return;
                                    if (cashierinf[1] != 0 && cashierinf[1] != 3) return;
                                    CNN.cashierOpenlog(cashierinf[0], 0, 0, 0);
                                }
                                else
                                {
                                    if (!LoginLib.SuperLogin())
                                    {
                                        return;
                                    }
                                    CNN.cashierOpenlog(0, 0, 0, 0);
                                }
                            }
                            CNN.opencashdrawer();
                        }
              
                    }
                }
        }

        private void lbMini_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The press point is kept in the window's client coordinates, so the move handler can
            // measure how far the cursor has moved against the window.
            Point tmpMouse = this.PointToClient(Cursor.Position);
            mouseX = tmpMouse.X;
            mouseY = tmpMouse.Y;
        }

        private void lbMini_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The window moves by the cursor's offset from the press point. Because the window
            // moves with the cursor, the cursor stays near the press point in client coordinates,
            // so each move only adds the small change since the last event.
            if (mouseX > 0 && mouseY > 0)
            {
                isDrag = true;
                Point tmpMouse = this.PointToClient(Cursor.Position);
                this.Left += tmpMouse.X - mouseX;
                this.Top += tmpMouse.Y - mouseY;
            }
        }
        private void lbMini_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseX > 0 && mouseY > 0)
            {
                mouseX = 0;
                mouseY = 0;
                isDrag = false;
            }
        }
        private void btRefreah_Click(object sender, EventArgs e)
        {
            ExtMenu_Click(sender, e);

        }
        /// <summary>
        /// A failed URL, for example one Uri cannot parse, is shown in a message box and the panel
        /// stays as it was; an empty OnlineSupportURL hides the panel. The refresh and close
        /// buttons appear only after the page finishes loading.
        /// </summary>
        private void ExtMenu_Click(object sender, EventArgs e)
        {
            if (CNN.config("OnlineSupportURL").Length > 0)
            {
                try
                {
                    webBrowser1.Url = new Uri(CNN.config("OnlineSupportURL"));
                    btRefreah.Text = CNN.funcLang("Refresh");
                    label1.Text = CNN.funcLang("Online Support");
                    palExtMenu.Visible = true;
                }
                catch (Exception ex)
                {
                    frmShowMess msg = new frmShowMess(ex.Message, true);
                    msg.ShowDialog();
                    msg.Dispose();
                }
            }
            else
            {
                palExtMenu.Visible = false;
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            btRefreah.Visible = true;
            btExthide.Visible = true;
        }

        private void btExthide_Click(object sender, EventArgs e)
        {
            palExtMenu.Visible = false;
        }

        /// <summary>
        /// Fires once: it hides the support panel and switches itself off.
        /// </summary>
        private void timerHideExtMenu_Tick(object sender, EventArgs e)
        {
            palExtMenu.Visible = false;
            timerHideExtMenu.Enabled = false;
        }
        /// <summary>
        /// Decrypts two embedded strings into dates; CNN.wsPosday is the number of whole days
        /// between them. The program exits if the server time is earlier than the first date, or
        /// more than two hours ahead of the Windows clock: with local 10:00 and server 12:30, 12:30
        /// is later than 12:00, so it exits. A server clock behind the local one is not checked.
        /// </summary>
        private void Starterup()
        {
            string tmpConfig = "1xEV9H4jvS/r9JMD6ucTmLhzqeaPZKNK";
            isStart = isStart + 1;
            tmpConfig = mydes.Decrypt(tmpConfig);
            CNN.appendtime = mydes.Decrypt(sTime);
            CNN.wsPosday = (Convert.ToDateTime(CNN.appendtime)-Convert.ToDateTime(tmpConfig)).Days;
            DateTime tmpWeb = Convert.ToDateTime(tmpConfig);
            DateTime tmpsql = MainLib.GetServerDateTime();
            CNN.sysTimeChg = false;
            if (DateTime.Compare(tmpWeb, tmpsql) > 0)
            {
                CNN.sysTimeChg = true;
                MessageBox.Show("Error! System time has been changed!!("+tmpsql.ToString()+")", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Application.Exit();
            }
            else
            {
                DateTime tmpcurrent = System.DateTime.Now;
                if (DateTime.Compare(tmpsql, tmpcurrent.AddHours(2)) > 0)
                {
                    CNN.sysTimeChg = true;
                    MessageBox.Show("Error! System time has been changed!\r\n"
                                    + "DataBase System Time:" + tmpsql.ToShortDateString() + " " + tmpsql.ToLongTimeString()
                                    + "\r\n" + "Windows System Time:" + tmpcurrent.ToShortDateString() + " " + tmpcurrent.ToLongTimeString() 
                                    , Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Application.Exit();
                }
            }
            // These calls still run after a failed check, because Application.Exit returns to this
            // method.
            CNN.clearCheckTable();
            GlobalFunctions.SetClientStatus();
        }
        /// <summary>
        /// The timer stops itself while it works so that a slow print run cannot re-enter. It
        /// prints every unfinished order that has detail lines whose print time has passed, and
        /// then marks those details as finished, and the order once no timed detail is left.
        /// </summary>
        private void printerwatcher_Tick(object sender, System.EventArgs e)
        {
            // Secondary clients never print, so each due line is printed by a single copy.
            if (CNN.WBTClient) return;
            printerwatcher.Enabled = false;
            MyDBC mydbc = null;
            try
            {
            // Server time is used for every comparison, so a wrong local clock does not change
            // which lines are due.
            DateTime nowtime = MainLib.GetServerDateTime();
            DataTable mydatatb = new DataTable();
            DataTable orderidtb = new DataTable();
            DataTable Hanyitb = new DataTable();
            DataTable throughordercookingcommentstb = new DataTable();
            // Joins orders with their details and groups by OrderID, which gives one row for each
            // unfinished order that has at least one unfinished detail whose print time has
            // passed.
            string strSql = @"select orders.* ,orderdetails.printtime,orderdetails.finished as detailsfinished from orders,  orderdetails";
            strSql = strSql + " where  orderdetails.printtime<" + CNN.GetDateStr(nowtime);
            strSql += " and orders.finished=false and  orderdetails.finished=false and orders.OrderID =orderdetails.OrderID";
            strSql += " group by OrderID";
            mydbc = new MyDBC();
            mydbc.TableFill(mydbc.Mysqlconn, strSql, ref orderidtb);


            // Printers are woken once before the batch, and only when something is due.
            if (orderidtb.Rows.Count > 0) CNN.WakeUp2Printers();

            int OrderID = 0;
            for (int i = 0; i <= orderidtb.Rows.Count - 1; i++)
            {

                DataRow drow = orderidtb.Rows[i];
                OrderID = Convert.ToInt32(drow["OrderID"]);
                strSql = @"select * from  orderdetails where OrderID="
                    + OrderID + " and  orderdetails.printtime<" + CNN.GetDateStr(nowtime) + " and finished =false order by  indexs";
                mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);


                strSql = "select *  from specialdetails where  oid=" + OrderID;
                mydbc.TableFill(mydbc.Mysqlconn, strSql, ref throughordercookingcommentstb);


                // Filtering by OrderID keeps only this order's detail rows, whatever mydatatb
                // still holds from earlier passes of the loop.
                DataRow[] xdrow = mydatatb.Select("OrderID=" + OrderID);
                // ESCModePrinter picks the driverless printer path; otherwise PrintImplement
                // prints the order.
                if (CNN.boolConfig("ESCModePrinter"))
                {
                    PrintNoDriver aa = new PrintNoDriver(xdrow, drow, throughordercookingcommentstb, OrderID);
                    aa.prDoc();
                }
                else
                {
                    PrintImplement PrintOrder = new PrintImplement(xdrow, drow, throughordercookingcommentstb, OrderID);
                    PrintOrder.prDoc();
                }


                // The printed details are marked finished and their print time is cleared after
                // printing, so the same lines are not printed again on the next tick.
                strSql = "update   orderdetails   set printtime = null,finished = 1  where OrderID="
                                     + OrderID + " and  orderdetails.printtime<" + CNN.GetDateStr(nowtime);
                mydbc.UpdateDB(mydbc.Mysqlconn, strSql, null);

                // The order is marked finished only when none of its details is still unfinished
                // with a print time; details without a print time do not keep it open.
                strSql = "update orders set finished = true where orders.OrderID=" + OrderID
                    + " and not exists (select 1 from orderdetails where orderdetails.OrderID=" + OrderID
                    + " and orderdetails.finished=false and orderdetails.printtime is not null)";
                mydbc.UpdateDB(mydbc.Mysqlconn, strSql, null);

                // For net orders with a customer name, the host value is taken after its first
                // ':'. It must have '.' at index 4 and at the fifth-from-last place, contain
                // exactly four dots, and split into five or more pieces whose fourth has at least
                // 8 characters. "abcd.e.f.12345678.wxyz" passes and a credit receipt is printed.
                if (CNN.config("NetOrderDb").Trim().Length > 0)
                {

                    strSql = " SELECT  orders.custname,orders.host   FROM  orders  where  OrderID = "
                    + OrderID + " and  custname<>'' and  host like 'Net%' ";
                    DataTable ordertb = new DataTable();
                    mydbc.TableFill(mydbc.Mysqlconn, strSql, ref ordertb);
                    if (ordertb.Rows.Count > 0) {
                        if (ordertb.Rows[0]["custname"].ToString().Trim() != "") {
                            string ip = ordertb.Rows[0]["host"].ToString().Trim();
                            int pos = ip.IndexOf(":");
                            if (pos != -1)
                            {
                                if (ip.Length > pos + 1)
                                {
                                    ip = ip.Substring(pos + 1);
                                    if (ip.Length >= 5)
                                    {
                                        if (ip.Substring(4, 1) == "." && ip.Substring(ip.Length - 5, 1) == "." && ip.Replace(".", "").Length == (ip.Length - 4))
                                        {
                                            string[] getdots = ip.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                            if (getdots.Length >= 5)
                                            {
                                                if (getdots[3].Length >= 8)
                                                {
                                                    PrintImplement PrintOrder = new PrintImplement(xdrow, drow, throughordercookingcommentstb, OrderID);
                                                    PrintOrder.printNetOrderCreditReceipt();
                                                }
                                            }

                                        }
                                    }


                                }
                            }
                        }
                    }


                }
            }
            }
            finally
            {
            // The timer is switched back on and the connection closed even when the print run
            // throws; the exception still passes on after this block, so the form checks below
            // then do not run.
            printerwatcher.Enabled = true;
            if (mydbc != null)
            {
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            }
            mydbc = null;
            }

            // The shared forms are rebuilt if they have been closed, so code that uses
            // CNN.HomeForm or CNN.OrderForm always finds a live form.
            if (CNN.HomeForm.IsDisposed)
            {
                CNN.HomeForm = new frmMainMenu();
                CNN.HomeForm.MdiParent = this;
            }
            if (CNN.OrderForm.IsDisposed)
            {
                CNN.OrderForm = new frmSetOrder();
                CNN.OrderForm.MdiParent = this;
            }


        }

        /// <summary>
        /// Runs once a second. It keeps focus in the scan box, advances the counters and the clock,
        /// does the one-time map setup, and clears memory on a schedule.
        /// </summary>
        private void ShowTime_Tick(object sender, System.EventArgs e)
        {
            if (CNN.boolConfig("IsBarCode") & !CNN.pauseBarCodeScan)
            {
                txtBarcodeScan.Focus();
            }

            ConnectCount = ConnectCount + 1;
            netOrderTime = netOrderTime + 1;
            freeTimeCount = freeTimeCount + 1;
            // The idle counter is capped at the system idle time in seconds: with 45000 ms idle it
            // cannot pass 45, so any user input pulls it back down.
            if (freeTimeCount > Convert.ToInt32(CNN.getIdleTick() / 1000)) {
                freeTimeCount = Convert.ToInt32(CNN.getIdleTick() / 1000);
            }

            if (netOrderTime >= 59) netOrderTime = 0;
            if (countcollect == 0 || ConnectCount == 0)
            {
                if (ConnectCount > 14) ConnectCount = 0;
            }
            // With UseLocalTime the clock follows Windows time; otherwise CNN.ServerDateTime is
            // moved forward one second per tick from its last value.
            if (CNN.UseLocalTime)
            {
                CNN.ServerDateTime = DateTime.Now; 
            }
            else
            {
                CNN.ServerDateTime = CNN.ServerDateTime.AddSeconds(1);
            }
            showDT = CNN.ServerDateTime;
            if (CNN.boolConfig("12HoursFormat"))
            {
                lbTime.Text = CNN.GetDateTimeStr12(showDT);
            }
            else
            {
                lbTime.Text = showDT.ToShortDateString() + " " + showDT.ToLongTimeString();
            }

            // lbTime is AutoSize, so its width follows the text and its left edge is worked out
            // again to keep it 14 px from the right.
            lbTime.Left = CNN.WinFormWidth - 14 - lbTime.Width;

            if (InitMap < 1) InitMap = InitMap + 1;
            if (InitMap == 1)
            {
                if (CNN.config("MapRouter") == "0" && CNN.DistanceDcharge.Trim().Length > 2)
                {
                    InitMapPoint();
                }
                InitMap = 6;
            }
            else
            {
                InitMap = 6;
            }

            // The first memory clear happens on the sixth tick, about 6 s after start, which sets
            // the counter to 10. Later clears need 3630, about an hour after a reset, plus more
            // than 120 s idle, and the order form must be neither editing nor in its phone dialog.
            countcollect = countcollect + 1;
            if (countcollect >= 6 && countcollect < 10)
            {
                countcollect = 10;
                freeTimeCount=0;
                CNN.ClearMemory();
            }
            if ((countcollect >= 3630  && freeTimeCount>120 )
                && !CNN.OrderForm.EditSuatu 
                && !CNN.OrderForm.PhoneDialog
                )
            { 
                countcollect = 10; freeTimeCount = 0;
                CNN.ClearMemory();
            }

        }

        /// <summary>
        /// The panel turns blue when a drag enters it, and a copy drop is allowed only when text is
        /// offered.
        /// </summary>
        private void panel1_DragEnter(object sender, DragEventArgs e)
        {
            panel1.BackColor = Color.Blue;
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Dropping moves label2 into panel1's controls.
        /// </summary>
        private void panel1_DragDrop(object sender, DragEventArgs e)
        {
            panel1.Controls.Add(this.label2);

        }

        /// <summary>
        /// The press point is kept in label2's own coordinates together with its position, so a
        /// drop outside panel1 can send it back.
        /// </summary>
        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            mouseX = e.X;
            mouseY = e.Y;
            oldLeft = label2.Left;
            oldTop = label2.Top;
        }

        private void label2_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseX > 0 && mouseY > 0)
            {
                label2.Left = label2.Left + (e.X - mouseX);
                label2.Top = label2.Top + (e.Y - mouseY);
            }
        }
        /// <summary>
        /// If label2's top-left corner ends strictly inside panel1's bounds, it snaps to panel1's
        /// top-left corner; otherwise it goes back to where the drag began.
        /// </summary>
        private void label2_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (mouseX > 0 && mouseY > 0)
            {
                mouseX = 0;
                mouseY = 0;
            }
            if (label2.Left > panel1.Left && label2.Left < panel1.Left + panel1.Width
                && label2.Top > panel1.Top && label2.Top < panel1.Top + panel1.Height
                )
            {
                label2.Left = panel1.Left;
                label2.Top = panel1.Top;

            }
            else
            {
                label2.Left = oldLeft;
                label2.Top = oldTop;
            }
        }

        /// <summary>
        /// Enter outside debug mode fakes a call with the typed number. The empty NAME entry is
        /// dropped while parsing, so the caller has no name.
        /// </summary>
        private void txtTest_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !isDebug)
            {
                DateTime getdate = MainLib.GetServerDateTime();
                string S = "\r\nRING\r\n\r\nDATE=" + getdate.Month.ToString().Trim() + getdate.Day.ToString().Trim() + "\r\n\r\nTIME=" + getdate.Hour.ToString().Trim() + getdate.Minute.ToString().Trim() + "\r\n\r\nRINGNMBR=" + txtTest.Text + "\r\n\r\nNAME=\r\n";
                CheckForCall(S, 1);
            }
        }

        /// <summary>
        /// Runs every 15 s. It does nothing on secondary clients, when POS ordering is off, or when
        /// CreditAPI is 1.
        /// </summary>
        private void wwwPOSPrt_Tick(object sender, EventArgs e)
        {
            if (CNN.WBTClient) return;
            if( !CNN.POSOrder){
                return;
            }
            if (CNN.CreditAPI == 1)
            {
                return;
            }

            MyDBC mydbc = new MyDBC();
            DateTime nowtime = MainLib.GetServerDateTime();
            string strSql = "";
            int cnt = 0;
            // Rows stamped before the date from GetDateStrNoTime are purged, and so are pages
            // already printed (PageTag 1).
            strSql = "delete from  preprintdata where TimStamp < "
                + CNN.GetDateStrNoTime(nowtime);
            mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
            strSql = "delete from  preprintdata where PageTag = 1";
            mydbc.UpdateDB(mydbc.Mysqlconn, strSql);

            strSql = "select count(*) as recc from  preprintdata  where PageTag = 2";
            cnt = 0;
            // A page with PageTag 2 is still printing, so no new page starts until it is done.
            mydbc.readfill(mydbc.Mysqlconn, ref cnt, strSql);
            if (cnt == 0)
            {
                // The queued row with the lowest id decides which page comes next; all rows with
                // its PrintPageID are then loaded together.
                strSql = "select *   from  preprintdata  where PageTag = 0 order by id limit 0,1";
                cnt = 0;
                DataTable mydatatb = new DataTable();
                mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);
                if (mydatatb.Rows.Count > 0)
                {
                    // The page id is escaped with SqlText before it goes into the SQL string.
                    strSql = "select * from  preprintdata  where PageTag = 0 and PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                    mydatatb = new DataTable();
                    mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);
                    if (mydatatb.Rows.Count > 0)
                    {
                        // The page is marked 2 before printing so that the other queue timer skips
                        // it while it prints.
                        strSql = "update   preprintdata  set  PageTag = 2 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                        mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
                        try
                        {
                            PrintOrder(mydatatb);
                        }
                        catch (Exception ex)
                        {
                            GlobalFunctions.TestLog("Print Page Error..." + ex.Message);
                        }
                        // The page is marked printed even when printing threw, so a failed page is
                        // logged and not tried again.
                        strSql = "update   preprintdata  set  PageTag = 1 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                        mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
                    }
                }
                mydatatb = null;
            }

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Spreads a payment over "|"-separated order ids in TodaysID and OrderID order. Each order
        /// gets what it still owes, up to what is left of the payment; orders then fully paid are
        /// flagged and taken out of orderntable. It returns false for an empty list or if any
        /// update failed.
        /// </summary>
        private bool updateOrderData(double pAmount, string OrderList)
        {
            MyDBC mydbc = new MyDBC();

            bool success = true;
            string sSql = "";
            DataTable mOrdertb = new DataTable();

            string[] OrderIds = OrderList.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (OrderIds.Length > 0)
            {
                //串成  select * from orders where
                sSql = "SELECT orders.*, customer.*  FROM orders LEFT JOIN customer ON orders.customerid= customer.customerid where ";
                for (int i = 0; i <= OrderIds.Length - 1; i++)
                {
                    if (i != 0) sSql += " or ";
                    int orderIdValue;
                    // An id that does not parse becomes 0: "12|x|15" gives orderid =12 or orderid
                    // =0 or orderid =15.
                    if (!int.TryParse(OrderIds[i].Trim(), out orderIdValue)) orderIdValue = 0;
                    sSql = sSql + " orderid =" + orderIdValue;
                }
                sSql += "  order by orders.TodaysID,orders.OrderID";
                mydbc.TableFill(mydbc.Mysqlconn, sSql, ref mOrdertb);
                // A column added with a default value fills the rows already loaded with that
                // value, so the Pre columns read as 0 below.
                DataColumn PreDis = new DataColumn("PreDiscount", typeof(double));
                PreDis.DefaultValue = 0;

                DataColumn PreTip = new DataColumn("PreGratuity", typeof(double));
                PreTip.DefaultValue = 0;

                DataColumn prePay = new DataColumn("PrePayAmount", typeof(double));
                prePay.DefaultValue = 0;

                mOrdertb.Columns.Add(PreDis);
                mOrdertb.Columns.Add(PreTip);
                mOrdertb.Columns.Add(prePay);
                mOrdertb.PrimaryKey = new DataColumn[1] { mOrdertb.Columns["OrderID"] };
            }
            else {
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
                return false;
            }

            DataRow[] selRows = mOrdertb.Select();
            double PrePayAmount = 0;
            foreach (DataRow r0 in selRows)
            {
                int ordersInd = Convert.ToInt32(r0["OrderID"]);
                // Amount due = subtotal + Tax - Discount + dcharge + gratuity + PreGratuity +
                // othercharge - paidamount.
                PrePayAmount = Convert.ToDouble(r0["subtotal"])
                                    + Convert.ToDouble(r0["Tax"])
                                    - Convert.ToDouble(r0["Discount"])
                                    + Convert.ToDouble(r0["dcharge"])
                                    + Convert.ToDouble(r0["gratuity"])
                                    + Convert.ToDouble(r0["PreGratuity"])
                                    + Convert.ToDouble(r0["othercharge"])
                                    - Convert.ToDouble(r0["paidamount"]);

                // Each order takes at most what is left: with 50 paid and orders owing 30 and 40,
                // the first gets 30 and the second the remaining 20.
                if (pAmount< PrePayAmount) PrePayAmount = pAmount;
                
                sSql = "update orders set taxable = true  , Tax ="
                        + r0["Tax"].ToString()
                         + ",Gratuity = Gratuity+"
                        + r0["PreGratuity"].ToString()
                         + ",discount = discount+"
                        + r0["PreDiscount"].ToString()
                        + " , paidamount=paidamount+"
                        + PrePayAmount.ToString()
                         + ",OtherCharge ="
                        + r0["othercharge"].ToString()
                        + "  where OrderID= " + ordersInd;
                // What is left shrinks by each share; once it reaches zero, later orders get 0
                // added.
                pAmount -= PrePayAmount;
                try {
                    mydbc.UpdateDB(mydbc.Mysqlconn, sSql);
                    DataTable tmpPayordertb;
                    sSql = "select * from orders where  OrderID= " + ordersInd;
                    tmpPayordertb = new DataTable();
                    mydbc.TableFill(mydbc.Mysqlconn, sSql, ref tmpPayordertb);
                    DataRow rows = tmpPayordertb.Rows[0];

                    // The order is re-read after the update and counts as paid when paidamount is
                    // more than the total minus 0.01, so a cent of rounding is allowed: 19.995
                    // paid against 20.00 counts as paid.
                    if (Convert.ToDouble(rows["paidamount"]) > (Convert.ToDouble( rows["subtotal"])
                                      + Convert.ToDouble(rows["Tax"])
                                       - Convert.ToDouble(rows["Discount"])
                                       + Convert.ToDouble(rows["dcharge"])
                                       + Convert.ToDouble(rows["Gratuity"])
                                       + Convert.ToDouble(rows["othercharge"])
                                        - 0.01))
                    {
                        rows["paystatus"] = true;
                        rows.AcceptChanges();

                        sSql = "update orders set paystatus=true where OrderID=" + ordersInd;
                        mydbc.UpdateDB(mydbc.Mysqlconn, sSql);

                        sSql = "delete from orderntable where OrderID=" + ordersInd;
                        mydbc.UpdateDB(mydbc.Mysqlconn, sSql);
                    }
                } catch (Exception ex) {
                    GlobalFunctions.TestLog("Update Order Error..." + ex.Message);
                    GlobalFunctions.TestLog("Update Order Error..." + sSql);

                    frmShowMess msg1 = new frmShowMess("Update Order Error..." + ex.Message, true);
                    msg1.ShowDialog();
                    msg1.Dispose();
                    success = false;

                }


                // Every order is unlocked whether or not its update worked.
                GlobalFunctions.UnLockOrder(ordersInd);
            }


            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            return success;
        }


        private void PrintCreditReceipt(int InvoiceID,string CreditHolder)
        {
            UnionPayPrint printpayReceipt = new UnionPayPrint();
            printpayReceipt.printPreCreditReceipt(InvoiceID, CreditHolder);
        }
        /// <summary>
        /// The page rows are copied into PrePrtDataTB for the print handlers. The second "|" field
        /// of PrintPageID is the row index in CNN.printertb: "abc|2|xyz" gives 2, and with only two
        /// printers (rows 0 and 1) the page is dropped. A missing field throws, which the queue
        /// timers catch and log.
        /// </summary>
        private void PrintOrder(System.Data.DataTable mydatatb) {

            PrePrtDataTB.Clear();
            if (mydatatb.Rows.Count == 0) return;
            PrePrtDataTB = mydatatb.Copy();
            
            //产生一个标志 PrintPageID{yyyyMMddHHmmssmm + pIndex + randompx}
            string[] PrintPageIDPara = mydatatb.Rows[0]["PrintPageID"].ToString().Trim().Split("|".ToCharArray());

            int pIndex =  System.Convert.ToInt32(PrintPageIDPara[1]);
            if (pIndex > CNN.printertb.Rows.Count - 1) return;

            // In ESC mode the rows go raw to the printer's port. Otherwise a PrintDocument is
            // aimed at the printer's pname and printed only if that printer is valid.
            // StandardPrintController prints without a progress dialog, and Print raises
            // PrintPage, which reads PrePrtDataTB.
            if (CNN.boolConfig("ESCModePrinter"))
            {
                wwwPrintDocument2b_PrintPage(CNN.printertb.Rows[pIndex]["PrinterPort"].ToString());
            }
            else { 
                PrintDocument wwwPrintDocument1 = new PrintDocument();

                wwwPrintDocument1.PrinterSettings.PrinterName = CNN.printertb.Rows[pIndex]["pname"].ToString();
                if (wwwPrintDocument1.PrinterSettings.IsValid)
                {
                    System.Drawing.Printing.PageSettings tmpPageSet = new System.Drawing.Printing.PageSettings();
                    tmpPageSet.Margins.Left = 0;
                    // With this setting the printer beeps first and a fresh page setup is applied,
                    // whose left margin was set to 0.
                    if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                    {
                        CNN.PrinterBeep(CNN.printertb.Rows[pIndex]["PrinterPort"].ToString()); 
                        wwwPrintDocument1.DefaultPageSettings = tmpPageSet;
                    }
                    wwwPrintDocument1.DocumentName = "Printer" + pIndex.ToString();
                    wwwPrintDocument1.PrintController = new StandardPrintController();
                    wwwPrintDocument1.PrintPage += new PrintPageEventHandler(this.wwwPOS_PrintPage);
                    wwwPrintDocument1.Print();
                }
            }
        }


        /// <summary>
        /// The marker lines "Print Start." and "Print End." are skipped; every other row becomes a
        /// print line with its own font, size, style and layout, laid out in PrintAreaWidth.
        /// </summary>
        private void wwwPOS_PrintPage(object sender, PrintPageEventArgs e)
        {
            DataTable pdata = Common.PrintModule.getTbPrint();

            foreach (DataRow dr in PrePrtDataTB.Rows)
            {
                if (dr["PrintLine"].ToString().Trim() == "Print Start." || dr["PrintLine"].ToString().Trim() == "Print End.")
                {
                    continue;
                }
                Common.PrintModule.AddData(
                    ref pdata, dr["PrintLine"].ToString(),
                    dr["FontName"].ToString(),
                    Convert.ToInt32(dr["FontSize"]),
                    Convert.ToInt32(dr["FontStyle"]),
                    dr["PrintStyle"].ToString()
                    );
            }
            Common.PrintModule.PrintData(sender, e, pdata, CNN.intConfig("PrintAreaWidth"));
        }
        /// <summary>
        /// 使用ESC打印
        /// </summary>
        private void wwwPrintDocument2b_PrintPage(string PrinterPort)
        {
            if (PrinterPort.Trim().Length == 0) return;

            DataTable pdata = Common.PrintModule.getTbPrint();

            foreach (DataRow dr in PrePrtDataTB.Rows)
            {
                if (dr["PrintLine"].ToString().Trim() == "Print Start." || dr["PrintLine"].ToString().Trim() == "Print End.")
                {
                    continue;
                }
                Common.PrintModule.AddData(
                    ref pdata, dr["PrintLine"].ToString(),
                    dr["FontName"].ToString(),
                    Convert.ToInt32(dr["FontSize"]),
                    Convert.ToInt32(dr["FontStyle"]),
                    dr["PrintStyle"].ToString()
                    );
            }

            CNN.PrintData(PrinterPort, pdata);
        }

        /// <summary>
        /// 直接打印，不需要驱动程序
        /// </summary>
        /// <param name="mydatatb"></param>
        private void DirectPrint(System.Data.DataTable mydatatb) {
            // Sends each line straight to the printer's port, skipping the marker lines. Lines of
            // size 16 and up are wrapped in one command string before and another after. The paper
            // is cut at the end, and an unknown printer index or empty port prints nothing.
            PrePrtDataTB.Clear();
            if (mydatatb.Rows.Count == 0) return;
            PrePrtDataTB = mydatatb.Copy();


            string[] PrintPageIDPara = mydatatb.Rows[0]["PrintPageID"].ToString().Trim().Split("|".ToCharArray());
            int pIndex = System.Convert.ToInt32(PrintPageIDPara[1]);
            if (pIndex > CNN.printertb.Rows.Count - 1) return;
            string pPort = CNN.printertb.Rows[pIndex]["PrinterPort"].ToString().Trim();
            if (pPort.Length == 0) return;
            foreach (DataRow dr in PrePrtDataTB.Rows)
            {
                if (dr["PrintLine"].ToString().Trim() == "Print Start." || dr["PrintLine"].ToString().Trim() == "Print End.")
                {
                    continue;
                }

                if (Convert.ToInt32(dr["FontSize"]) >= 16) CNN.SendPortComm(pPort, "28,33,12");
                CNN.PrintComm(pPort, dr["PrintLine"].ToString());
                CNN.PrinterLF(pPort);
                if (Convert.ToInt32(dr["FontSize"]) >= 16) CNN.SendPortComm(pPort, "28,33,0");

            }
            CNN.PrinterCut(pPort);

        }
        private void SyncCustomer_Tick(object sender, EventArgs e)
        {
        }
        #region "队列方式"
        /// <summary>
        /// Doubles single quotes and, for MySQL, first doubles backslashes as well: "a'b\c" becomes
        /// "a''b\\c".
        /// </summary>
        private static string SqlText(string value, bool mysql)
        {
            if (mysql) value = value.Replace("\\", "\\\\");
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Runs every 17 s and follows the same PageTag steps as wwwPOSPrt (purge, wait while a
        /// page has tag 2, mark 2, print, mark 1). It uses the SQLite queue unless
        /// DirectAccessMysqlNotNeedSqliteMenu points it at MySQL, and it has no CreditAPI check.
        /// </summary>
        private void PrintQuete_Tick(object sender, EventArgs e)
        {
            if (CNN.WBTClient) return;
            if (!CNN.POSOrder)
            {
                return;
            }
            DateTime nowtime = MainLib.GetServerDateTime();
            string strSql = "";
            int cnt = 0;


            // SQLite does not need backslashes doubled, so SqlText is called with false on this
            // branch.
            if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                MyDBLite mydbc = new MyDBLite();
                //删除当天以前的数据
                strSql = "delete from  preprintdata where TimStamp < "
                    + CNN.GetDateStrNoTime(nowtime);
                mydbc.UpdateDB(mydbc.Sqliteconn, strSql);
                //删除已经打印过的信息
                strSql = "delete from  preprintdata where PageTag = 1";
                mydbc.UpdateDB(mydbc.Sqliteconn, strSql);


                strSql = "select * from  preprintdata  where PageTag = 2";
                DataTable mydatatb = new DataTable();
                mydbc.TableFill(mydbc.Sqliteconn, strSql, ref mydatatb);
                // Any row with PageTag 2 means a page is still printing, and this tick starts
                // nothing.
                cnt = mydatatb.Rows.Count;
                if (cnt == 0)
                {
                    // Only the first queued row is read, to learn which PrintPageID comes next.
                    strSql = "select id,PrintPageID,PrintLine,FontName,FontStyle,FontSize,PrintStyle,xPos,PrintControl,IFColor,PageTag   from  preprintdata  where PageTag = 0 order by id limit 0,1";

                    cnt = 0;
                    mydatatb = new DataTable();
                    mydbc.TableFill(mydbc.Sqliteconn, strSql, ref mydatatb);
                    if (mydatatb.Rows.Count > 0)
                    {
                        strSql = "select id,PrintPageID,PrintLine,FontName,FontStyle,FontSize,PrintStyle,xPos,PrintControl,IFColor,PageTag from  preprintdata  where PageTag = 0 and PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), false) + "' ";
                        mydatatb = new DataTable();
                        mydbc.TableFill(mydbc.Sqliteconn, strSql, ref mydatatb);
                        if (mydatatb.Rows.Count > 0)
                        {
                            // Marking the page 2 before printing keeps wwwPOSPrt and the next tick
                            // from picking it up at the same time.
                            strSql = "update   preprintdata  set  PageTag = 2 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), false) + "' ";
                            mydbc.UpdateDB(mydbc.Sqliteconn, strSql);
                            //打印
                            try
                            {
                                PrintOrder(mydatatb);
                            }
                            catch (Exception ex)
                            {
                                GlobalFunctions.TestLog("Print Page Error..." + ex.Message);
                            }
                            strSql = "update   preprintdata  set  PageTag = 1 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), false) + "' ";
                            mydbc.UpdateDB(mydbc.Sqliteconn, strSql);
                        }
                    }
                    mydatatb = null;
                }

                mydbc.Sqliteconn.Close();
                mydbc.Sqliteconn.Dispose();
                mydbc = null;
            }
            else
            {
                // Same steps against MySQL, with backslashes escaped as well.
                MyDBC mydbc = new MyDBC();
                //删除当天以前的数据
                strSql = "delete from  preprintdata where TimStamp < "
                    + CNN.GetDateStrNoTime(nowtime);
                mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
                //删除已经打印过的信息
                strSql = "delete from  preprintdata where PageTag = 1";
                mydbc.UpdateDB(mydbc.Mysqlconn, strSql);


                strSql = "select * from  preprintdata  where PageTag = 2";
                DataTable mydatatb = new DataTable();
                mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);

                cnt = mydatatb.Rows.Count;
                if (cnt == 0)
                {
                    strSql = "select id,PrintPageID,PrintLine,FontName,FontStyle,FontSize,PrintStyle,xPos,PrintControl,IFColor,PageTag   from  preprintdata  where PageTag = 0 order by id limit 0,1";

                    cnt = 0;
                    mydatatb = new DataTable();
                    mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);
                    if (mydatatb.Rows.Count > 0)
                    {

                        strSql = "select id,PrintPageID,PrintLine,FontName,FontStyle,FontSize,PrintStyle,xPos,PrintControl,IFColor,PageTag from  preprintdata  where PageTag = 0 and PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                        mydatatb = new DataTable();
                        mydbc.TableFill(mydbc.Mysqlconn, strSql, ref mydatatb);
                        if (mydatatb.Rows.Count > 0)
                        {
                            strSql = "update   preprintdata  set  PageTag = 2 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                            mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
                            //打印
                            try
                            {
                                PrintOrder(mydatatb);
                            }
                            catch (Exception ex)
                            {
                                GlobalFunctions.TestLog("Print Page Error..." + ex.Message);
                            }
                            strSql = "update   preprintdata  set  PageTag = 1 where  PrintPageID = '" + SqlText(mydatatb.Rows[0]["PrintPageID"].ToString().Trim(), true) + "' ";
                            mydbc.UpdateDB(mydbc.Mysqlconn, strSql);
                        }
                    }
                    mydatatb = null;
                }


                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
            }


            

            
        }

        
        #endregion

        private void lbTime_Click(object sender, EventArgs e)
        {

        }

        private void tmrNetOrder_Tick(object sender, EventArgs e)
        {
            if (!toNetOrder && CNN.config("NetOrderDb").Trim().Length > 0) { 
            }
        }

        private void frmMaster_MouseDown(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// When Enter arrives, text that is not exactly six characters is cleared so the next scan
        /// starts empty; six-character text has already been handled in TextChanged.
        /// </summary>
        private void txtBarcodeScan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Enter)
            {
                if (CNN.boolConfig("IsBarCode"))
                {
                    string orderCode = txtBarcodeScan.Text.Trim();
                    if (orderCode.Length != 6) txtBarcodeScan.Text = "";
                }
            }
        }

        /// <summary>
        /// Fires on every character; at six characters the box is cleared, and its TextChanged with
        /// empty text does nothing. The text must read back as the same zero-padded six digits:
        /// "000123" gives 123, which pads back to "000123" and is used, while "+00123" also parses
        /// as 123 but fails the check. Text that is not a number, or "000000", gives 0 and is
        /// ignored.
        /// </summary>
        private void txtBarcodeScan_TextChanged(object sender, EventArgs e)
        {
            if (CNN.boolConfig("IsBarCode"))
            {
                string TodaysIDstr = txtBarcodeScan.Text.Trim();
                if (TodaysIDstr.Length == 6)
                {
                    txtBarcodeScan.Text = "";
                    int TodaysID = 0;
                    try { 
                        TodaysID = Convert.ToInt32(TodaysIDstr);
                        string FormatTodaysID = "000000" + TodaysID.ToString().Trim();
                        int dpos = FormatTodaysID.Length;
                        FormatTodaysID = FormatTodaysID.Substring(dpos - 6);
                        if (FormatTodaysID != TodaysIDstr) return;
                    }
                    catch {
                        TodaysID = 0; 
                    }
                    if (TodaysID > 0) {
                        BarcodeScanPay(TodaysID);
                    }
                }
            }
        }
        /// <summary>
        /// The order is looked up by its daily number, and an order already paid only clears the
        /// box. Otherwise it is opened in the shared order form for payment, or through the split
        /// list when it has been split.
        /// </summary>
        private void BarcodeScanPay(int TodaysID)
        {
            int OrderID = -1;
            bool Check = false;
            
            if (CNN.IsExistAndPaid(TodaysID, ref OrderID))
            {
                txtBarcodeScan.Text = "";
                return;

            }
            bool exclusion = false;
            // Check comes back true when the order cannot be found. The lock is released right
            // after the lookup because only the order id is needed here.
            DataTable orderinfo = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref exclusion, ref Check);
            if (Check)
            {
                GlobalFunctions.TestLog("#" + TodaysID + "The order is not found.");
                txtBarcodeScan.Text = ""; 
                frmShowMess msg = new frmShowMess("The order is not found.", 5); 
                msg.ShowDialog();
                msg.Dispose();
                return;
            }

            GlobalFunctions.UnLockOrder(OrderID);


            #region onlyForPrint
               
                DataTable ordertb = new DataTable();
                CNN.GetOrderDetailInfo(OrderID, ref ordertb);

                int tablesplittag = 0;
                int tablesplitid = 0;
                if (ordertb.Rows.Count > 0)
                {
                    // The split values are read from the last detail row; a split id above zero
                    // splits the order automatically first.
                    tablesplittag = Convert.ToInt32(ordertb.Rows[ordertb.Rows.Count - 1]["SplitTag"]);
                    tablesplitid = Convert.ToInt32(ordertb.Rows[ordertb.Rows.Count - 1]["SplitID"]);
                }
                if (tablesplitid > 0)
                {
                    CNN.AutoSplitOrder(OrderID, ordertb);
                }
                // With SplitOrderPopupList on, a split order shows the list of its parts, starting
                // from the order it was split from, and the part picked there is opened for
                // payment.
                if (
                    (tablesplittag > 0 || CNN.SplitMode(OrderID) == "0")
                    && CNN.boolConfig("SplitOrderPopupList")
                )
                {
                    int orderidFrom = OrderID;
                    string ins = CNN.SplitFrom(OrderID);
                    if (ins != "") orderidFrom = Convert.ToInt32(ins);
                    NorraRo.frmSplitList cf = new frmSplitList(orderidFrom);
                    cf.ShowDialog();

                    GlobalFunctions.UnLockOrder(OrderID);

                    if (cf.status)
                    {
                        int newOrderID = cf.OrderID;
                        GlobalFunctions.UnLockOrder(newOrderID);
                        cf.Dispose();
                        if (CNN.OrderForm.IsDisposed)
                        {
                            CNN.OrderForm = new frmSetOrder();
                            CNN.OrderForm.MdiParent = CNN.rootForm;
                        }
                        CNN.OrderForm.OrderID = newOrderID;
                        CNN.OrderForm.isPayOrder = true;
                        CNN.OrderForm.isHomeCashPay = true;
                        CNN.OrderForm.ComeFromManageeOrder = false;
                        CNN.OrderForm.ReLoad = true;
                        CNN.OrderForm.Show();
                        CNN.OrderForm.Activate();
                        CNN.OrderForm.BringToFront();
                    }
                    else
                    {
                        cf.Dispose();
                    }
                }
                else
                {
                    // An order that is not split opens directly in pay mode. The shared order form
                    // is rebuilt under CNN.rootForm if it was closed.
                    if (CNN.OrderForm.IsDisposed)
                    {
                        CNN.OrderForm = new frmSetOrder();
                        CNN.OrderForm.MdiParent = CNN.rootForm;
                    }
                    CNN.OrderForm.OrderID = OrderID;
                    CNN.OrderForm.isPayOrder = true;
                    CNN.OrderForm.isHomeCashPay = true;
                    CNN.OrderForm.ComeFromManageeOrder = false;
                    CNN.OrderForm.ReLoad = true;
                    CNN.OrderForm.Show();
                    CNN.OrderForm.reActive();
                    CNN.OrderForm.BringToFront();
                }

            #endregion
         }
    }

}

/*
 * Builds a report window from a date range and hands the drawing of report lines to subclasses,
 * then prints, exports or opens the cash drawer for whatever lines ended up in ListBox1. A range
 * comes either from the business-day logic in btToday_Click or from the two calendars and optional
 * clock times in the period panel. GetReport(DateTime, DateTime) turns that range into the quoted
 * strings st and et, sets isHistory, and calls the virtual GetReport() that subclasses override.
 * Printing reads ListBox1 directly: ESC mode goes through a subclass port hook, and otherwise
 * PrintDocument jobs draw the lines in chunks whose start travels through pst or the document
 * name. On load the layout is sized first, then baseDataLoad runs, then the Today report, then the
 * list font is set.
 */
namespace NorraRo
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// Base report screen. Subclasses fill ListBox1 by overriding GetReport and supply the print
	/// handlers; this class handles the period, layout, printing, export and cash drawer.
	/// </summary>
	public class frmReport : Form
	{
		private IContainer components;
		protected Button btPeriod;
		protected Button btToday;
		internal GroupBox GroupBox2;
		internal Label lbTimeE;
		internal Label lbTimeS;
		internal Button bnTimeE;
		internal Button bnTimeS;
		internal Label Label3;
		internal Label Label2;
		internal Button btCancel;
		internal Button btConfirm;
		private MonthCalendar obtime2;
		private MonthCalendar obtime1;
		public GroupBox GroupBox1;
		public ListBox ListBox1;
		public Button btPrint;
		public Button btClose;
		/// <summary>
		/// Set by GetReport(DateTime, DateTime) from the start string, and public so subclasses and
		/// callers can read it while building or showing the report.
		/// </summary>
		public bool isHistory = false;
		private GroupBox groupBox3;
		public NumericUpDown numericUpDown1;
		private CheckBox checkBox1;
		private Label label1;
		private Label label4;
		protected Button BtLang;
		internal Button btExport;
		protected Button btCashdrawer;

		/// <summary>
		/// Start bound in the form 'yyyy-MM-dd H:mm:ss' with the single quotes included, rebuilt
		/// before every subclass GetReport() call.
		/// </summary>
		protected string st;
		/// <summary>
		/// End bound in the same quoted form as st; the day it carries is exclusive of the business
		/// day before it.
		/// </summary>
		protected string et;
		/// <summary>
		/// Holds the eight-character clock result; empty means the hour comes from CNN.iStartHour.
		/// Nothing in this class resets it, so once picked it also applies to later Today reports.
		/// </summary>
		protected string TIME_START = string.Empty;
		protected string TIME_END = string.Empty;
		/// <summary>
		/// The range last passed to GetReport(DateTime, DateTime); endDate is one day after the
		/// last covered calendar day.
		/// </summary>
		protected DateTime startDate;
		protected DateTime endDate;
		public string Fontname = "Consolas";

		/// <summary>
		/// Lines per block for the PrintDocument1_PrintPage_1 paging scheme.
		/// </summary>
		public int prePageNum = 780;
		/// <summary>
		/// Zero-based block index, advanced by PrintDocument1_PrintPage_1_1 after each block it
		/// draws.
		/// </summary>
		public int pst = 0;

		public  frmReport()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Sets the base form's captions through CNN.funcLang; subclass captions are handled
		/// separately in setlang2.
		/// </summary>
		public  void setLang()
		{
			this.btCashdrawer.Text = CNN.funcLang("Open Cashdrawer");
			this.btToday.Text = CNN.funcLang("Today Report");
			this.btPeriod.Text = CNN.funcLang("Choose A Period");
			this.GroupBox2.Text = CNN.funcLang("Choose A Period");
			this.btPrint.Text = CNN.funcLang("Print");
			this.btClose.Text = CNN.funcLang("Close");
			this.btConfirm.Text = CNN.funcLang("Confirm");
			this.btCancel.Text = CNN.funcLang("Cancel");
			this.bnTimeS.Text = CNN.funcLang("Time Start");
			this.bnTimeE.Text = CNN.funcLang("Time End");
			this.Label2.Text = CNN.funcLang("From");
			this.Label3.Text = CNN.funcLang("To");
			this.label4.Text = CNN.funcLang("Font size");
			this.label1.Text = CNN.funcLang("Font Style");
			this.checkBox1.Text = CNN.funcLang("Bold");
			this.groupBox3.Text = CNN.funcLang("Print Font Setting");
			this.btExport.Text = CNN.funcLang("Export");
			this.BtLang.Text = CNN.funcLang("English/中文");
		}

		/// <summary>
		/// The form is closed before CNN.ClearMemory runs, so the memory call happens after this
		/// form's close processing.
		/// </summary>
		private  void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
			CNN.ClearMemory();
		}

		/// <summary>
		/// Hides the period panel and, on portrait screens, moves the list back up into the panel's
		/// place before computing the business-day range.
		/// </summary>
		private  void btToday_Click(object sender, EventArgs e)
		{
			GroupBox2.Visible = false;
			if (CNN.WinFormWidth < CNN.WinFormHeight)
			{
				GroupBox1.Top = GroupBox2.Top;
				GroupBox1.Left = GroupBox2.Left;

				GroupBox1.Height = CNN.WinFormHeight - GroupBox1.Top - 25;
				ListBox1.Height = GroupBox1.Height - 20;
			}
			this.ListBox1.Items.Clear();
			int iStartHour = CNN.iStartHour;
			DateTime dt = MainLib.GetServerDateTime();
			// The business day starts at iStartHour rather than midnight. With iStartHour 6 and
			// server time 03:00 on the 10th, the report covers the 9th 6:00 to the 10th 6:00. At
			// 07:00 it covers the 10th to the 11th.
			if (dt.Hour >= iStartHour)
			{
				startDate = dt.Date;
				endDate = dt.Date.AddDays(1.0);
			}
			else
			{
				startDate = dt.Date.AddDays(-1.0);
				endDate = dt.Date;
			}
			this.GetReport(startDate, endDate);
		}

		/// <summary>
		/// Month and day are padded to two digits by checking the string length, so month 3 becomes
		/// 03 and 11 stays 11. The hour is not padded: iStartHour 6 on day 5 of month 3 gives
		/// 'yyyy-03-05 6:00:00'.
		/// </summary>
		private  void GetReport(DateTime startdate, DateTime enddate)
		{
			int iStartHour = CNN.iStartHour;
			if (this.TIME_START == string.Empty)
			{
				this.st = "'" + startdate.Year.ToString() + "-" + ((startdate.Month.ToString().Length == 1) ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) + "-" + ((startdate.Day.ToString().Length == 1) ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + iStartHour + ":00:00'";
			}
			else
			{
				// TIME_START holds hour (0-1), minutes (2-3), seconds (4-5) and an AM/PM marker
				// (6-7). Convert turns the 12-hour value into 24-hour form, so "083000PM" gives
				// 20:30:00.
				this.st = "'" + startdate.Year.ToString() + "-" + ((startdate.Month.ToString().Length == 1) ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) + "-" + ((startdate.Day.ToString().Length == 1) ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + Convert.ToDateTime(this.TIME_START.Substring(0, 2) + " " + this.TIME_START.Substring(6, 2)).Hour + ":" + this.TIME_START.Substring(2, 2) + ":" + this.TIME_START.Substring(4, 2) + "'";
			}
			// Without an end time, et uses the day passed in, which is already the day after the
			// last covered day for both Today and period reports.
			if (this.TIME_END == string.Empty)
			{
				this.et = "'" + enddate.Year.ToString() + "-" + ((enddate.Month.ToString().Length == 1) ? "0" + enddate.Month.ToString() : enddate.Month.ToString()) + "-" + ((enddate.Day.ToString().Length == 1) ? "0" + enddate.Day.ToString() : enddate.Day.ToString()) + " " + iStartHour + ":00:00'";
			}
			else
			{
				// With an explicit end time, the end date is the calendar day itself, not the
				// following day passed in by btConfirm_Click.
				enddate = this.obtime2.SelectionStart;
				this.et = "'" + enddate.Year.ToString() + "-" + ((enddate.Month.ToString().Length == 1) ? "0" + enddate.Month.ToString() : enddate.Month.ToString()) + "-" + ((enddate.Day.ToString().Length == 1) ? "0" + enddate.Day.ToString() : enddate.Day.ToString()) + " " + Convert.ToDateTime(this.TIME_END.Substring(0, 2) + " " + this.TIME_END.Substring(6, 2)).Hour + ":" + this.TIME_END.Substring(2, 2) + ":" + this.TIME_END.Substring(4, 2) + "'";
			}
			// isHistory changes only when one of these settings is on. Otherwise it keeps its
			// previous value.
			if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder")) isHistory = CNN.isHistoryDate(this.st.Replace("'", ""));
			// The subclass report reads st, et and isHistory set above.
			this.GetReport();
			// Cleared so a later clock pick starts empty.
			CNN.TimeString = string.Empty;
		}

		/// <summary>
		/// Empty here; subclasses override it to fill ListBox1 from st and et. BtLang_Click also
		/// calls it directly, reusing the last range without recomputing it.
		/// </summary>
		protected  virtual void GetReport()
		{
	
		}

		/// <summary>
		/// Hook run once from Load, before the first report is built.
		/// </summary>
		protected  virtual void baseDataLoad()
		{
		}

		/// <summary>
		/// Sizes the form 15 pixels smaller than the configured window in both directions, then
		/// lays out the controls before anything is loaded.
		/// </summary>
		private  void frmReport_Load(object sender, EventArgs e)
		{
			this.Width = CNN.WinFormWidth - 15;
			this.Height = CNN.WinFormHeight - 15;
			// Portrait screens stack the list where the period panel sits. btPeriod_Click moves it
			// below the panel when that panel is shown.
			if (CNN.WinFormWidth < CNN.WinFormHeight)
			{
				GroupBox1.Top = GroupBox2.Top;
				GroupBox1.Left = GroupBox2.Left;

				GroupBox1.Height = CNN.WinFormHeight - GroupBox1.Top - 25;
				ListBox1.Height = GroupBox1.Height - 20;

				// On portrait screens Close moves to the top-right corner with a 25 pixel margin,
				// and Print sits 15 pixels below it.
				btClose.Left = CNN.WinFormWidth - btClose.Width - 25;
				btClose.Top = 15;

				btPrint.Left = btClose.Left;
				btPrint.Top = btClose.Top + btClose.Height + 15;
			}	
			// On screens wider than 1024 the list is fixed at 600 pixels, with its group box 16
			// pixels wider to leave room for the frame.
			if (CNN.WinFormWidth > 1024)
			{
				GroupBox1.Width = 600 + 16;
				ListBox1.Width = 600;
			}

			// Subclass data loads first because btToday_Click runs the report right after.
			this.baseDataLoad();
			this.btToday_Click(sender, e);
			btExport.Visible = CNN.boolConfig("ReportExport");
			// The configured print font overrides Consolas for both the list and the printouts.
			if (CNN.config("ReportPrintFont").Length > 0) Fontname = CNN.config("ReportPrintFont");
			ListBox1.Font = new Font(Fontname, 12);

		}

		/// <summary>
		/// Override hook for one-job printing from btPrint_Click when split printing is not used.
		/// </summary>
		protected virtual void PrintDocument2_PrintPage(object sender, PrintPageEventArgs e)
		{
      
		}

		/// <summary>
		/// Override hook for ESC-mode printing; it receives the report printer's port string.
		/// </summary>
		protected virtual void PrintDocument2a_PrintPage(string PrinterPort)
		{
		
		}

		/// <summary>
		/// Opens the clock dialog modally and copies its TimeS into CNN.TimeString. An empty result
		/// leaves the previous start time and label alone. The label shows hours, minutes and the
		/// AM/PM marker, and drops the seconds.
		/// </summary>
		private  void bnTimeS_Click(object sender, EventArgs e)
		{
			FrmClock clock = new FrmClock();
			clock.ShowDialog();
			CNN.TimeString = clock.TimeS;
			if (CNN.TimeString != string.Empty)
			{
				this.TIME_START = CNN.TimeString;
				Label label = this.lbTimeS;
				string[] textArray1 = new string[] { this.TIME_START.Substring(0, 2), ":", this.TIME_START.Substring(2, 2), " ", this.TIME_START.Substring(6, 2) };
				label.Text = string.Concat(textArray1);
			}
		}

		/// <summary>
		/// Same as bnTimeS_Click but for the end time, which GetReport pairs with the second
		/// calendar's day.
		/// </summary>
		private  void bnTimeE_Click(object sender, EventArgs e)
		{
			FrmClock clock = new FrmClock();
			clock.ShowDialog();
			CNN.TimeString = clock.TimeS;
			if (CNN.TimeString != string.Empty)
			{
				this.TIME_END = CNN.TimeString;
				Label label = this.lbTimeE;
				string[] textArray1 = new string[] { this.TIME_END.Substring(0, 2), ":", this.TIME_END.Substring(2, 2), " ", this.TIME_END.Substring(6, 2) };
				label.Text = string.Concat(textArray1);
			}
		}

		public  void PrintDocument1_PrintPage_1(object sender, PrintPageEventArgs e)
		{
			// pst is the page index shared with PrintDocument1_PrintPage_1_1, which advances it.
			// It must be reset before the first page.
			pst = 0;
			PrintDocument1_PrintPage_1_1(sender, e);
			// The first block prints in this job, and each further block of prePageNum lines gets
			// its own print job. With 1700 lines and 780 per page, 1700/780 = 2, so the loop runs
			// k = 1..2 and prints lines 780-1559 and 1560-1699.
			int prePagetemp =Convert.ToInt32(ListBox1.Items.Count/prePageNum);
			prePagetemp = prePagetemp + 1;
			for (int k = 1; k < prePagetemp; k++)
			{
				// Stops early once the next block would start past the end of the list.
				if (pst*prePageNum > ListBox1.Items.Count)
					return;
				// Each further block is its own new PrintDocument, and its handler draws the block
				// at pst and then advances pst.
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				pd.PrinterSettings.Collate = false;
				pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1_1);

				pd.Print();  
			}
		}

		/// <summary>
		/// Draws one block of up to prePageNum lines from the top margin at x 0, stepping down by
		/// the font's line height. The font size comes from numericUpDown1, with bold when
		/// checkBox1 is ticked. Each call produces a single page, since HasMorePages is left false.
		/// </summary>
		public  void PrintDocument1_PrintPage_1_1(object sender, PrintPageEventArgs e)
		{
			int iSize = Convert.ToInt32(numericUpDown1.Value);
			Font fnt = new Font(Fontname, iSize);
			if (checkBox1.Checked) fnt = new Font(Fontname, iSize, FontStyle.Bold);
			float top = e.MarginBounds.Top;
			float left = 0f;
			// Prints lines pst*prePageNum up to the next prePageNum, clamped to the list count.
			int j = pst*prePageNum + prePageNum;
			if ( j > ListBox1.Items.Count) j = ListBox1.Items.Count;

			for (int i = pst*prePageNum; i < j; i++)
			{
				e.Graphics.DrawString(this.ListBox1.Items[i].ToString(), fnt, Brushes.Black, left, top);
				top += fnt.GetHeight(e.Graphics);
			}

			e.Graphics.DrawString(" ", fnt, Brushes.Black, left, top);
			pst ++;
		}

		/// <summary>
		/// Handler for split printing: it draws one chunk starting at the index carried in
		/// DocumentName, using the same font settings as the other print handlers.
		/// </summary>
		public  void PrintDocument1_PrintPage_3(object sender, PrintPageEventArgs e)
		{
			int iSize = Convert.ToInt32(numericUpDown1.Value);
			// Lines per chunk shrink as the font grows. Size 10 gives 60 lines, and the minimum
			// size 4 gives 150.
			int t = Convert.ToInt32(600 / iSize);
			// DocumentName carries the first line index of this chunk, set in btPrint_Click. A
			// name that is empty or not a number starts at 0.
			string no = ((System.Drawing.Printing.PrintDocument)sender).DocumentName.Trim();
			int noi = 0;
			if (no.Trim().Length > 0)
			{
				try
				{
					noi = int.Parse(no);
				}
				catch { }
			}

			Font fnt = new Font(Fontname, iSize);
			if (checkBox1.Checked) fnt = new Font(Fontname, iSize, FontStyle.Bold);
			float top = e.MarginBounds.Top;
			float left = 0f;
			// Stops at the list end or after t lines. With noi 60, t 60 and 130 items, it draws
			// items 60 to 119.
			for (int i = noi; ((i < ListBox1.Items.Count)&&(i< noi + t)); i++)
			{
				e.Graphics.DrawString(this.ListBox1.Items[i].ToString(), fnt, Brushes.Black, left, top);
				top += fnt.GetHeight(e.Graphics);
			}
			e.Graphics.DrawString(" ", fnt, Brushes.Black, left, top);
			top += fnt.GetHeight(e.Graphics);
		}

		/// <summary>
		/// Puts every list line into the print table in GulimChe size 10 and sends the whole table
		/// to the port in one CNN.PrintData call.
		/// </summary>
		public  void PrintDocument1a_PrintPage_1(string PrinterPort)
		{
			// A blank port means no printer is configured, so nothing is sent.
			if (PrinterPort.Trim().Length == 0) return;

			DataTable tbPrint = Common.PrintModule.getTbPrint();

			for (int i = 0; i <= ListBox1.Items.Count - 1; i++)
			{
				Common.PrintModule.AddData(ref tbPrint, this.ListBox1.Items[i].ToString(), "GulimChe", 10);
			}

			CNN.PrintData(PrinterPort, tbPrint);

		}

		/// <summary>
		/// Chooses between three paths: raw port output in ESC mode, chunked jobs when split
		/// printing applies, or one job through the subclass handler.
		/// </summary>
		private  void btPrint_Click(object sender, EventArgs e)
		{
			if (CNN.boolConfig("ESCModePrinter"))
			{
				// Receipt-printer mode sends raw data to the port in the printertb row picked by
				// CNN.reportprinter.
				this.PrintDocument2a_PrintPage(CNN.printertb.Rows[CNN.reportprinter]["PrinterPort"].ToString());
			}
			else
			{
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				pd.PrinterSettings.Collate = false;

				int iSize = Convert.ToInt32(numericUpDown1.Value);
				// This must match the chunk size in PrintDocument1_PrintPage_3, or chunks overlap
				// or leave gaps.
				int t = Convert.ToInt32(600 / iSize);

				// Splitting only happens when the list is longer than one chunk and the setting is
				// on. At size 10, t is 60, so 130 lines give jobs starting at 0, 60 and 120.
				if (ListBox1.Items.Count > t && CNN.boolConfig("SplitPrintForReportShowList"))
				{
					for (int i = 0; i < ListBox1.Items.Count; i = i + t)
					{
						// Each job passes its start index to PrintDocument1_PrintPage_3 through
						// DocumentName.
						pd.DocumentName = i.ToString();
						pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_3);
						pd.Print();
					}
				}
				else
				{
					pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument2_PrintPage);
					pd.Print();
				}

			}
		}

		private void InitializeComponent()
		{
			this.btPeriod = new System.Windows.Forms.Button();
			this.btToday = new System.Windows.Forms.Button();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.lbTimeE = new System.Windows.Forms.Label();
			this.lbTimeS = new System.Windows.Forms.Label();
			this.bnTimeE = new System.Windows.Forms.Button();
			this.bnTimeS = new System.Windows.Forms.Button();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.btCancel = new System.Windows.Forms.Button();
			this.btConfirm = new System.Windows.Forms.Button();
			this.obtime2 = new System.Windows.Forms.MonthCalendar();
			this.obtime1 = new System.Windows.Forms.MonthCalendar();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.ListBox1 = new System.Windows.Forms.ListBox();
			this.btPrint = new System.Windows.Forms.Button();
			this.btClose = new System.Windows.Forms.Button();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.BtLang = new System.Windows.Forms.Button();
			this.btExport = new System.Windows.Forms.Button();
			this.btCashdrawer = new System.Windows.Forms.Button();
			this.GroupBox2.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// btPeriod
			// 
			this.btPeriod.BackColor = System.Drawing.Color.BurlyWood;
			this.btPeriod.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btPeriod.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btPeriod.Location = new System.Drawing.Point(24, 124);
			this.btPeriod.Name = "btPeriod";
			this.btPeriod.Size = new System.Drawing.Size(261, 86);
			this.btPeriod.TabIndex = 9;
			this.btPeriod.Text = "選擇區段";
			this.btPeriod.UseVisualStyleBackColor = false;
			this.btPeriod.Click += new System.EventHandler(this.btPeriod_Click);
			// 
			// btToday
			// 
			this.btToday.BackColor = System.Drawing.Color.BurlyWood;
			this.btToday.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btToday.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btToday.Location = new System.Drawing.Point(24, 23);
			this.btToday.Name = "btToday";
			this.btToday.Size = new System.Drawing.Size(261, 86);
			this.btToday.TabIndex = 8;
			this.btToday.Text = "今日報表";
			this.btToday.UseVisualStyleBackColor = false;
			this.btToday.Click += new System.EventHandler(this.btToday_Click);
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.lbTimeE);
			this.GroupBox2.Controls.Add(this.lbTimeS);
			this.GroupBox2.Controls.Add(this.bnTimeE);
			this.GroupBox2.Controls.Add(this.bnTimeS);
			this.GroupBox2.Controls.Add(this.Label3);
			this.GroupBox2.Controls.Add(this.Label2);
			this.GroupBox2.Controls.Add(this.btCancel);
			this.GroupBox2.Controls.Add(this.btConfirm);
			this.GroupBox2.Controls.Add(this.obtime2);
			this.GroupBox2.Controls.Add(this.obtime1);
			this.GroupBox2.Location = new System.Drawing.Point(21, 220);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(451, 452);
			this.GroupBox2.TabIndex = 10;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Choose A Period";
			this.GroupBox2.Visible = false;
			// 
			// lbTimeE
			// 
			this.lbTimeE.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTimeE.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbTimeE.Location = new System.Drawing.Point(277, 347);
			this.lbTimeE.Name = "lbTimeE";
			this.lbTimeE.Size = new System.Drawing.Size(120, 25);
			this.lbTimeE.TabIndex = 12;
			this.lbTimeE.Text = "06:00 AM";
			// 
			// lbTimeS
			// 
			this.lbTimeS.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbTimeS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbTimeS.Location = new System.Drawing.Point(277, 103);
			this.lbTimeS.Name = "lbTimeS";
			this.lbTimeS.Size = new System.Drawing.Size(120, 24);
			this.lbTimeS.TabIndex = 11;
			this.lbTimeS.Text = "06:00 AM";
			// 
			// bnTimeE
			// 
			this.bnTimeE.BackColor = System.Drawing.Color.BurlyWood;
			this.bnTimeE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnTimeE.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnTimeE.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnTimeE.Location = new System.Drawing.Point(281, 377);
			this.bnTimeE.Name = "bnTimeE";
			this.bnTimeE.Size = new System.Drawing.Size(163, 48);
			this.bnTimeE.TabIndex = 10;
			this.bnTimeE.Text = "結束時間";
			this.bnTimeE.UseVisualStyleBackColor = false;
			this.bnTimeE.Click += new System.EventHandler(this.bnTimeE_Click);
			// 
			// bnTimeS
			// 
			this.bnTimeS.BackColor = System.Drawing.Color.BurlyWood;
			this.bnTimeS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnTimeS.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnTimeS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnTimeS.Location = new System.Drawing.Point(281, 40);
			this.bnTimeS.Name = "bnTimeS";
			this.bnTimeS.Size = new System.Drawing.Size(163, 48);
			this.bnTimeS.TabIndex = 9;
			this.bnTimeS.Text = "開始時間";
			this.bnTimeS.UseVisualStyleBackColor = false;
			this.bnTimeS.Click += new System.EventHandler(this.bnTimeS_Click);
			// 
			// Label3
			// 
			this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label3.Location = new System.Drawing.Point(29, 227);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(120, 16);
			this.Label3.TabIndex = 8;
			this.Label3.Text = "To";
			// 
			// Label2
			// 
			this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Label2.Location = new System.Drawing.Point(29, 17);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(120, 21);
			this.Label2.TabIndex = 7;
			this.Label2.Text = "From";
			// 
			// btCancel
			// 
			this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
			this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCancel.Location = new System.Drawing.Point(300, 237);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(115, 87);
			this.btCancel.TabIndex = 6;
			this.btCancel.Text = "取消";
			this.btCancel.UseVisualStyleBackColor = false;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btConfirm
			// 
			this.btConfirm.BackColor = System.Drawing.Color.BurlyWood;
			this.btConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btConfirm.Location = new System.Drawing.Point(300, 136);
			this.btConfirm.Name = "btConfirm";
			this.btConfirm.Size = new System.Drawing.Size(115, 86);
			this.btConfirm.TabIndex = 2;
			this.btConfirm.Text = "確認";
			this.btConfirm.UseVisualStyleBackColor = false;
			this.btConfirm.Click += new System.EventHandler(this.btConfirm_Click);
			// 
			// obtime2
			// 
			this.obtime2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.obtime2.Location = new System.Drawing.Point(19, 246);
			this.obtime2.Name = "obtime2";
			this.obtime2.TabIndex = 1;
			// 
			// obtime1
			// 
			this.obtime1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.obtime1.Location = new System.Drawing.Point(19, 38);
			this.obtime1.Name = "obtime1";
			this.obtime1.TabIndex = 0;
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.ListBox1);
			this.GroupBox1.Location = new System.Drawing.Point(478, 12);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(516, 414);
			this.GroupBox1.TabIndex = 11;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Report";
			// 
			// ListBox1
			// 
			this.ListBox1.Font = new System.Drawing.Font("GulimChe", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ListBox1.ItemHeight = 16;
			this.ListBox1.Location = new System.Drawing.Point(7, 20);
			this.ListBox1.Name = "ListBox1";
			this.ListBox1.ScrollAlwaysVisible = true;
			this.ListBox1.Size = new System.Drawing.Size(500, 372);
			this.ListBox1.TabIndex = 5;
			// 
			// btPrint
			// 
			this.btPrint.BackColor = System.Drawing.Color.BurlyWood;
			this.btPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btPrint.Location = new System.Drawing.Point(478, 528);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(157, 86);
			this.btPrint.TabIndex = 12;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = false;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btClose
			// 
			this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btClose.Location = new System.Drawing.Point(837, 528);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(157, 86);
			this.btClose.TabIndex = 13;
			this.btClose.Text = "關閉";
			this.btClose.UseVisualStyleBackColor = false;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.checkBox1);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.numericUpDown1);
			this.groupBox3.Location = new System.Drawing.Point(291, 23);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(181, 100);
			this.groupBox3.TabIndex = 14;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Print Font Setting";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 31);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(59, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "Font Size";
			// 
			// checkBox1
			// 
			this.checkBox1.AutoSize = true;
			this.checkBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.checkBox1.Location = new System.Drawing.Point(89, 53);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(86, 33);
			this.checkBox1.TabIndex = 2;
			this.checkBox1.Text = "Bold";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(87, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "Font Style";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericUpDown1.Location = new System.Drawing.Point(8, 53);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(72, 35);
			this.numericUpDown1.TabIndex = 0;
			this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// BtLang
			// 
			this.BtLang.BackColor = System.Drawing.Color.BurlyWood;
			this.BtLang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BtLang.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.BtLang.Location = new System.Drawing.Point(291, 134);
			this.BtLang.Name = "BtLang";
			this.BtLang.Size = new System.Drawing.Size(90, 68);
			this.BtLang.TabIndex = 15;
			this.BtLang.Text = "Eng&lish/中文";
			this.BtLang.UseVisualStyleBackColor = false;
			this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
			// 
			// btExport
			// 
			this.btExport.BackColor = System.Drawing.Color.BurlyWood;
			this.btExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btExport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btExport.Location = new System.Drawing.Point(338, 208);
			this.btExport.Name = "btExport";
			this.btExport.Size = new System.Drawing.Size(80, 40);
			this.btExport.TabIndex = 21;
			this.btExport.Text = "Export";
			this.btExport.UseVisualStyleBackColor = false;
			this.btExport.Visible = false;
			this.btExport.Click += new System.EventHandler(this.btExport_Click);
			// 
			// btCashdrawer
			// 
			this.btCashdrawer.BackColor = System.Drawing.Color.BurlyWood;
			this.btCashdrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btCashdrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btCashdrawer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btCashdrawer.Location = new System.Drawing.Point(387, 134);
			this.btCashdrawer.Name = "btCashdrawer";
			this.btCashdrawer.Size = new System.Drawing.Size(85, 68);
			this.btCashdrawer.TabIndex = 22;
			this.btCashdrawer.Text = "Ope&n Cashdrawer";
			this.btCashdrawer.UseVisualStyleBackColor = false;
			this.btCashdrawer.Click += new System.EventHandler(this.btCashdrawer_Click);
			// 
			// frmReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1016, 741);
			this.ControlBox = false;
			this.Controls.Add(this.btCashdrawer);
			this.Controls.Add(this.btExport);
			this.Controls.Add(this.BtLang);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.btPeriod);
			this.Controls.Add(this.btToday);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmReport";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmReport_Load);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Only hides the panel; the list, the picked times and the range stay as they were.
		/// </summary>
		private void btCancel_Click(object sender, EventArgs e)
		{
			this.GroupBox2.Visible = false;
		}

		/// <summary>
		/// The end calendar day gets one day added so that it is covered up to the start hour of
		/// the next day. Picking the 5th to the 7th with iStartHour 6 gives the 5th 6:00 to the 8th
		/// 6:00.
		/// </summary>
		private void btConfirm_Click(object sender, EventArgs e)
		{
			
			this.ListBox1.Items.Clear();
			startDate = obtime1.SelectionStart;
			endDate = obtime2.SelectionStart.AddDays(1.0);
			GetReport(startDate, endDate);
			
		}

		/// <summary>
		/// Shows the period panel and, on portrait screens, pushes the list below it and shrinks it
		/// to fit the remaining height.
		/// </summary>
		private void btPeriod_Click(object sender, EventArgs e)
		{
			
			this.GroupBox2.Visible = true;
			if (CNN.WinFormWidth < CNN.WinFormHeight)
			{
				GroupBox1.Top = GroupBox2.Top + GroupBox2.Height;
				GroupBox1.Left = GroupBox2.Left;

				GroupBox1.Height = CNN.WinFormHeight - GroupBox1.Top - 25;
				ListBox1.Height = GroupBox1.Height - 20;
			}
		}

		/// <summary>
		/// In three-language mode CNN.turn3Lang switches the language; otherwise enLang is flipped
		/// between two languages. The base captions and then the subclass captions are refreshed.
		/// </summary>
		private void BtLang_Click(object sender, EventArgs e)
		{
			if (CNN.Lang3)
			{
				CNN.turn3Lang();
			} else
			{
				CNN.enLang = !CNN.enLang; 
			}
			this.setLang();
			this.setlang2();
			// The report is rebuilt only when the list has more than one line, so its text follows
			// the new language.
			if (ListBox1.Items.Count > 1) this.GetReport();

		}

		/// <summary>
		/// Override hook for subclass captions, run after setLang on each language switch.
		/// </summary>
		public virtual void setlang2()
		{

		}
		/// <summary>
		/// Builds the default file name from "Report" plus the local time as yyyyMMddHHmmss and
		/// ".txt", and joins the list lines with CRLF.
		/// </summary>
		private void btExport_Click(object sender, EventArgs e)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("Report{0}", DateTime.Now.ToString("yyyyMMddHHmmss"));
			string exportdilepath = sb.ToString()+".txt";

			SaveFileDialog savefile = new SaveFileDialog();
			savefile.AddExtension = false;
			savefile.CheckFileExists = false;
			savefile.CheckPathExists = false;
			savefile.FileName = exportdilepath;
			// The dialog opens at the root of the drive the program runs from.
			savefile.InitialDirectory = System.Windows.Forms.Application.ExecutablePath.Substring(0, 2) + "\\";
			string data = "";
			for (int i = 0; i <= ListBox1.Items.Count - 1; i++)
			{
				data = data + this.ListBox1.Items[i].ToString() + "\r\n";
			}
			string sfilename;
			// Nothing is written when the report is empty or only whitespace.
			if (data.Trim() != "")
			{

				if (savefile.ShowDialog() == DialogResult.OK)
				{
					sfilename = savefile.FileName;
					// The success message appears only if CNN.WriteFile3 does not throw; an
					// exception ends the export with no message.
					try
					{
						CNN.WriteFile3(sfilename, data);
						MessageBox.Show(sfilename + " Save Success.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
 
					}
					catch
					{ }
				}
			}
			else
			{
				MessageBox.Show("No Data to Export!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			
		}

		/// <summary>
		/// Picks a check by configuration order: no password, then waiter password, then cashier or
		/// manager, and otherwise the manager login. The first matching setting wins.
		/// </summary>
		private void btCashdrawer_Click(object sender, EventArgs e)
		{

			if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
			{
				if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
				{
					int[] r2 = new int[2];
					r2 = LoginLib.WaiterLogin();
					// A -1 in either slot means the login did not complete, so the drawer stays
					// shut.
					if (r2[1] == -1 || r2[0] == -1) return;
					// The opening is logged under the id returned by the waiter login.
					CNN.cashierOpenlog(r2[0], 0, 0, 0);
				}
				else if (CNN.boolConfig("CashierAndManagerForCashPay"))
				{
					int[] r2 = new int[2];
					r2 = LoginLib.WaiterLogin();
					if (r2[1] == -1 || r2[0] == -1) return;
					// In this mode only logins whose second value is 0 or 3 may open the drawer.
					if (r2[1] != 0 && r2[1] != 3) return;
					CNN.cashierOpenlog(r2[0], 0, 0, 0);
				}
				else
				{
					// isLogin is reset before the manager prompt.
					CNN.isLogin = false;
					if (!LoginLib.SuperLogin())
					{
						return;
					}
					// With the manager login, the opening is logged under CNN.adminID.
					CNN.cashierOpenlog(CNN.adminID, 0, 0, 0);
				}
			}

			// Reached directly when OpenCashdrawerNoPassword is set. Otherwise it is reached only
			// after a successful login that has been logged.
			CNN.opencashdrawer();

		}


	}
}

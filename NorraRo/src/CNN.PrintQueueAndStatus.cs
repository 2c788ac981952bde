using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Helpers that callers use on CNN and no other piece declares: the print queue and printer
    /// status, menu-list text, daily order numbers and small order updates.
    /// </summary>
    public sealed partial class CNN
    {
        /// <summary>
        /// Runs one statement on the main database with its values as parameters @p0, @p1, ...
        /// and returns the first column of the first row (null when there is none).
        /// </summary>
        internal static object ExecParam(string sql, params object[] values)
        {
            MyDBC mydbc = new MyDBC();
            try
            {
                MySqlCommand cmd = new MySqlCommand(sql, mydbc.Mysqlconn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
            finally
            {
                mydbc.Mysqlconn.Close();
            }
        }

        public static void PrintDateToDB(DataTable tb, string SessID, int printer, DateTime printtime)
        {
            MyDBC mydbc = new MyDBC();
            PrintDataToQueue(mydbc.Mysqlconn, tb, SessID, printer, printtime);
            mydbc.Mysqlconn.Close();
        }

        public static void PrintDateToDBLite(DataTable tb, string SessID, int printer, DateTime printtime)
        {
            MyDBLite mydbc = new MyDBLite();
            PrintDataToQueue(mydbc.Sqliteconn, tb, SessID, printer, printtime);
            mydbc.Sqliteconn.Close();
        }

        /// <summary>
        /// Queues one page for the print timers of frmMaster: every line of tb becomes a
        /// preprintdata row of the page "time|printer row|session", all in one transaction, so a
        /// timer never takes half a page.
        /// </summary>
        static void PrintDataToQueue(IDbConnection conn, DataTable tb, string SessID, int printer, DateTime printtime)
        {
            string[] names = { "PrintPageID", "PrintTime", "PrintLine", "FontName", "FontStyle", "FontSize", "PrintStyle", "xPos", "PrintControl", "IFColor" };
            string pageID = printtime.ToString("yyyyMMddHHmmssff") + "|" + printer + "|" + SessID;
            IDbTransaction trans = conn.BeginTransaction();
            foreach (DataRow dr in tb.Rows)
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandText = "insert into preprintdata (" + string.Join(",", names) + ",PageTag) values (@" + string.Join(",@", names) + ",0)";
                for (int i = 0; i < names.Length; i++)
                {
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@" + names[i];
                    p.Value = i == 0 ? pageID : i == 1 ? (object)printtime : dr[names[i]];
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
            trans.Commit();
        }

        /// <summary>
        /// caculateorderfee with the order discount taken off the taxed amounts first, spread over
        /// them in proportion, as CommonBase.CNN.caculateorderfeeEx does.
        /// </summary>
        public static double caculateorderfeeEx(DataView orderdetailview, double discount, ref double sum, ref double taxamount)
        {
            double selectedTax = caculateorderfee(orderdetailview, ref sum, ref taxamount);
            double rate = sum > 0 ? Math.Min(discount, sum) / sum : 0;
            taxamount = Math.Round(taxamount * (1 - rate) + 0.0001, 2);
            return Math.Round(selectedTax * (1 - rate) + 0.0001, 2);
        }

        public static double caculateorderfee(DataRow[] rows, ref double sum, ref double taxamount)
        {
            return caculateorderfee(RowsView(rows), ref sum, ref taxamount);
        }

        public static double caculateorderfeeEx(DataRow[] rows, double discount, ref double sum, ref double taxamount)
        {
            return caculateorderfeeEx(RowsView(rows), discount, ref sum, ref taxamount);
        }

        static DataView RowsView(DataRow[] rows)
        {
            DataTable t = rows.Length > 0 ? rows[0].Table.Clone() : new DataTable();
            foreach (DataRow r in rows) t.ImportRow(r);
            return t.DefaultView;
        }

        /// <summary>
        /// Prints the lines of a print table straight to a printer port (ESC mode), large fonts
        /// in double size, and cuts the paper.
        /// </summary>
        public static void PrintData(string PrinterPort, DataTable tb)
        {
            foreach (DataRow dr in tb.Rows)
            {
                bool big = Convert.ToInt32(dr["FontSize"]) >= 16;
                if (big) SendPortComm(PrinterPort, "28,33,12");
                PrintComm(PrinterPort, dr["PrintLine"].ToString());
                PrinterLF(PrinterPort);
                if (big) SendPortComm(PrinterPort, "28,33,0");
            }
            PrinterCut(PrinterPort);
        }

        public static void PrintStr(string PrinterPort, string text)
        {
            foreach (string line in text.Split('\n'))
            {
                PrintComm(PrinterPort, line.TrimEnd('\r'));
                PrinterLF(PrinterPort);
            }
            PrinterCut(PrinterPort);
        }

        public static void PrinterLF(string PrinterPort)
        {
            SendPortComm(PrinterPort, "10");
        }

        public static void PrinterCut(string PrinterPort)
        {
            SendPortComm(PrinterPort, "29,86,66,0");
        }

        /// <summary>
        /// 1 while some station prints on the port (printerstatus), else 0.
        /// </summary>
        public static int ReadPrintStatus(string PrinterPort)
        {
            object status = ExecParam("select Status from printerstatus where PrinterPort=@p0", PrinterPort);
            return status == null || status is DBNull ? 0 : Convert.ToInt32(status);
        }

        public static void setPrintStatus(string PrinterPort, int status)
        {
            ExecParam("delete from printerstatus where PrinterPort=@p0; insert into printerstatus (PrinterPort,Status,Clients,ClientIP) values (@p0,@p1,@p2,@p3)",
                PrinterPort, status, System.Net.Dns.GetHostName(), GetClientIp());
        }

        /// <summary>
        /// Sends the printer its initialise command (ESC @), which wakes it without printing.
        /// </summary>
        public static void TestPrinter(string PrinterName)
        {
            SendBytesToPrinter(PrinterName, new byte[] { 27, 64 }, 2);
        }

        public static void setLastPrinterTime()
        {
            lastPrintTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
        }

        public static DateTime getLastPrinterTime()
        {
            return Convert.ToDateTime(lastPrintTime);
        }

        /// <summary>
        /// Wakes every printer that has had no job for five minutes, so it is ready when the
        /// order is sent.
        /// </summary>
        public static void WakeUp2Printers()
        {
            if (DateTime.Now.Subtract(getLastPrinterTime()).TotalMinutes < 5) return;
            setLastPrinterTime();
            for (int i = 0; i < printertb.Rows.Count; i++) TestPrinter(printertb.Rows[i]["pname"].ToString());
        }

        public static byte[] Txt2Byte(string str)
        {
            return Array.ConvertAll(str.ToCharArray(), c => (byte)c);
        }

        public static string strRep(string str, int count)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < count; i++) sb.Append(str);
            return sb.ToString();
        }

        /// <summary>
        /// The separator line of printed tickets: dashes across the print width at font size 10.
        /// </summary>
        public static string getPrtLine()
        {
            return strRep("-", GlobalFunctions.Cmm(10));
        }

        /// <summary>
        /// Draws the text as a Code 39 barcode at ypos, 25 pixels high.
        /// </summary>
        public static void drawBarCode(Graphics e, string code, float ypos)
        {
            string chars = "0123456789*";
            string[] bars = { "000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100", "010010100" };
            float x = 10;
            foreach (char c in "*" + code + "*")
            {
                string p = bars[chars.IndexOf(c)];
                for (int i = 0; i < 9; i++)
                {
                    float w = p[i] == '1' ? 3 : 1;
                    if (i % 2 == 0) e.FillRectangle(Brushes.Black, x, ypos, w, 25);
                    x += w;
                }
                x += 1;
            }
        }

        /// <summary>
        /// Replaces the full words of the fullword table by their short forms ("Pineapple" gives
        /// "Pinea").
        /// </summary>
        public static string ShowShortStr(string str)
        {
            foreach (string pair in fullword)
            {
                int i = pair.IndexOf('|');
                str = str.Replace(pair.Substring(i + 1), pair.Substring(0, i));
            }
            return str;
        }

        public static string PrintShortStr(string str)
        {
            return ShowShortStr(str);
        }

        public static string MiniDishName(string str, int length)
        {
            return str.Length > length ? str.Substring(0, Math.Max(length, 0)) : str;
        }

        /// <summary>
        /// Breaks text into lines no wider than width pixels in the font, joined by CRLF.
        /// </summary>
        public static string showMenuStr(string str, Font fnt, int width)
        {
            string result = "", line = "";
            foreach (char c in str)
            {
                if (c == '\n')
                {
                    result += line + c;
                    line = "";
                    continue;
                }
                if (line.Length > 0 && TextRenderer.MeasureText(line + c, fnt).Width > width)
                {
                    result += line + GlobalConstants.CRLF;
                    line = "";
                }
                line += c;
            }
            return result + line;
        }

        public static string showMenuLine(string str, Font fnt, int width)
        {
            return showMenuStr(str.Trim(), fnt, width);
        }

        /// <summary>
        /// The lines under a dish (its specials), each starting on a new line; lines gets their
        /// number.
        /// </summary>
        public static string showMenuSecondLine(string str, Font fnt, ref int lines, int width)
        {
            lines = 0;
            if (str.Trim().Length == 0) return "";
            string s = showMenuStr(str.Trim(), fnt, width);
            lines = s.Split('\n').Length;
            return GlobalConstants.CRLF + s;
        }

        /// <summary>
        /// Great-circle distance in miles between two points given in degrees.
        /// </summary>
        public static double CalcDistance(double lat1, double long1, double lat2, double long2)
        {
            double r = Math.PI / 180;
            double a = Math.Pow(Math.Sin((lat2 - lat1) * r / 2), 2) + Math.Cos(lat1 * r) * Math.Cos(lat2 * r) * Math.Pow(Math.Sin((long2 - long1) * r / 2), 2);
            return 2 * 3958.8 * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>
        /// Milliseconds since the last keyboard or mouse input.
        /// </summary>
        public static long getIdleTick()
        {
            // No user32 here: idle time is not tracked.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return 0;
            Temp.LASTINPUTINFO lii = new Temp.LASTINPUTINFO();
            lii.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(lii);
            if (!GetLastInputInfo(ref lii)) return 0;
            return Environment.TickCount - lii.dwTime;
        }

        public static void DeleteTmpFiles(string FileName)
        {
            if (System.IO.File.Exists(FileName)) System.IO.File.Delete(FileName);
        }

        /// <summary>
        /// Draws the signature the card terminal captured for an invoice (credittransinfomps,
        /// points "x,y^x,y^...~" where "0,65535" lifts the pen) at half size.
        /// </summary>
        public static bool getSigPict(string InvoiceID, ref Bitmap bm)
        {
            object sig = ExecParam("select SigCapture from credittransinfomps where InvoiceID=@p0", InvoiceID);
            if (sig == null || sig is DBNull || sig.ToString().Trim().Length == 0) return false;
            string[] points = sig.ToString().Trim().TrimEnd('~').Split('^');
            int w = 2, h = 2;
            foreach (string p in points)
            {
                string[] xy = p.Split(',');
                if (xy.Length < 2 || xy[1].Trim() == "65535") continue;
                w = Math.Max(w, Convert.ToInt32(xy[0]) / 2 + 1);
                h = Math.Max(h, Convert.ToInt32(xy[1]) / 2 + 1);
            }
            bm = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bm))
            {
                g.Clear(Color.White);
                Point last = Point.Empty;
                bool down = false;
                foreach (string p in points)
                {
                    string[] xy = p.Split(',');
                    if (xy.Length < 2) continue;
                    if (xy[1].Trim() == "65535")
                    {
                        down = false;
                        continue;
                    }
                    Point pt = new Point(Convert.ToInt32(xy[0]) / 2, Convert.ToInt32(xy[1]) / 2);
                    if (down) g.DrawLine(Pens.Black, last, pt);
                    last = pt;
                    down = true;
                }
            }
            return true;
        }

        /// <summary>
        /// Undoes the net-order site's digit shift of a card number part: each digit was moved on
        /// by month + day of the order.
        /// </summary>
        public static string dcAccnoMid(string str, int month, int day)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in str)
                sb.Append(char.IsDigit(c) ? (char)('0' + (c - '0' + 10 - (month + day) % 10) % 10) : c);
            return sb.ToString();
        }

        /// <summary>
        /// Tells the net-order site whether this restaurant takes online orders ("1") or not ("0").
        /// </summary>
        public static void setNetOrderOnOff(string onoff)
        {
            netOrderOnline = onoff == "1";
            try
            {
                new System.Net.WebClient().DownloadString(netOrderLink + "/netorder/manage/set_tag.php?db=" + config("NetOrderDb").Trim() + "&ol=" + onoff);
            }
            catch (System.Net.WebException ex)
            {
                GlobalFunctions.TestLog("setNetOrderOnOff: " + ex.Message);
            }
        }

        public static void setPayNetOrder(string OrderID)
        {
            ExecParam("update orders set paystatus=1 where OrderID=@p0", OrderID);
        }

        public static void setOrderUnpaid(int OrderID)
        {
            ExecParam("update orders set paystatus=0 where OrderID=@p0", OrderID);
        }

        public static bool isScheduleOrder(int OrderID)
        {
            return Convert.ToInt32(ExecParam("select count(*) from orderdetails where OrderID=@p0 and printtime>now()", OrderID)) > 0;
        }

        /// <summary>
        /// Finds today's order with that daily number (the latest if several); true when it is
        /// already paid.
        /// </summary>
        public static bool IsExistAndPaid(int TodaysID, ref int OrderID)
        {
            object id = ExecParam("select OrderID from orders where TodaysID=@p0 and " + GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " order by OrderID desc limit 1", TodaysID);
            if (id == null) return false;
            OrderID = Convert.ToInt32(id);
            return Convert.ToInt32(ExecParam("select paystatus from orders where OrderID=@p0", OrderID)) != 0;
        }

        /// <summary>
        /// The tables this station is taking an order at are free again.
        /// </summary>
        public static void clearCheckTable()
        {
            ExecParam("delete from checktables where host=@p0", System.Net.Dns.GetHostName());
        }

        /// <summary>
        /// Reserves the next daily order number for this station, above today's orders and the
        /// numbers the other stations hold, so it can be shown before the order is saved.
        /// </summary>
        public static int getPreTodaysID(string host, int OrderType)
        {
            ClearPreTodaysID(host);
            int id = Math.Max(Convert.ToInt32(ExecParam("select ifnull(max(TodaysID),0) from orders where " + GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders())),
                Convert.ToInt32(ExecParam("select ifnull(max(id),0) from getnewid where idtype='PreTodaysID'")));
            id = setTodaysID(id + 1);
            ExecParam("insert ignore into getnewid (id,idtype,host) values (@p0,'PreTodaysID',@p1)", id, host);
            return id;
        }

        public static int getSubTodaysID(string host, int OrderType)
        {
            return getPreTodaysID(host, OrderType);
        }

        public static void ClearPreTodaysID(string host)
        {
            ExecParam("delete from getnewid where idtype='PreTodaysID' and host=@p0", host);
        }

        /// <summary>
        /// Moves the lines of each SplitID of an order into a new order of its own, as the pay
        /// screen does, and shares the discount, delivery charge and tip out over the parts.
        /// ordertb holds the order's lines.
        /// </summary>
        public static void AutoSplitOrder(int OrderID, DataTable ordertb)
        {
            DataTable order = new DataTable();
            GlobalFunctions.GetOrdersFromDB("select * from orders where OrderID=" + OrderID, ref order);
            if (order.Rows.Count == 0) return;
            DataRow o = order.Rows[0];
            int ordertype = Convert.ToInt32(o["OrderType"]);
            string tables = o["tables"].ToString().Trim();
            int newOrderID = 0, preSplitID = 0, splitIndex = 1;
            foreach (DataRow dr in ordertb.Select("SplitID > 0", "SplitID"))
            {
                if (preSplitID != Convert.ToInt32(dr["SplitID"]))
                {
                    preSplitID = Convert.ToInt32(dr["SplitID"]);
                    if (boolConfig("PreTodaysID")) PreTodaysID = getSubTodaysID(System.Net.Dns.GetHostName(), ordertype);
                    CreateNewOrder(ref newOrderID, ordertype, tables, Convert.ToInt32(o["WaiterID"]), Convert.ToInt32(o["customerid"]));
                    splitIndex = 1;
                    ExecParam("insert into splitinfor(OrderID,NewID,SplitMode) values (@p0,@p1,0)", OrderID, newOrderID);
                    if (ordertype == GlobalConstants.ORDER_TYPE_DINE_IN && tables != "") ExecParam("insert into orderntable(OrderID,tbID,status) values (@p0,@p1,0)", newOrderID, tables);
                }
                int indexs = Convert.ToInt32(dr["indexs"]);
                ExecParam("update orderdetails set OrderID=@p0,indexs=@p1,SplitID=0 where OrderID=@p2 and indexs=@p3", newOrderID, splitIndex, OrderID, indexs);
                ExecParam("update specialdetails set oid=@p0,DishIDindex=@p1 where oid=@p2 and DishIDindex=@p3", newOrderID, splitIndex, OrderID, indexs);
                splitIndex++;
            }
            DataTable parts = SplitSubOrder(OrderID);
            int[] orderIDs = new int[parts.Rows.Count + 1];
            orderIDs[0] = OrderID;
            for (int i = 0; i < parts.Rows.Count; i++) orderIDs[i + 1] = Convert.ToInt32(parts.Rows[i]["newID"]);
            double subTotal = Convert.ToDouble(o["SubTotal"]), dcharge = Convert.ToDouble(o["dcharge"]);
            double tipRate = Convert.ToDouble(o["tipRateBeforePay"]), gratuity = Convert.ToDouble(o["Gratuity"]);
            if (tipRate < 0.01 && gratuity > 0) tipRate = gratuity / (subTotal + dcharge) * 100;
            foreach (int id in orderIDs)
            {
                DataTable details = new DataTable();
                GetOrderDetailInfo(id, ref details);
                double sum = 0, tax = 0;
                caculateorderfee(details.DefaultView, ref sum, ref tax);
                double share = ordertype == GlobalConstants.ORDER_TYPE_DELIVERY ? dcharge / orderIDs.Length : 0;
                ExecParam("update orders set Subtotal=@p0,Tax=@p1,taxable=@p2,Discount=@p3,dcharge=@p4,tipRateBeforePay=@p5,Gratuity=@p6,finished=@p7,CustName=@p8,numperson=1 where OrderID=@p9",
                    sum, tax, o["taxable"], Convert.ToDouble(o["Discount"]) * (subTotal == 0 ? 0 : sum / subTotal),
                    share, tipRate, (sum + share) * tipRate / 100, o["finished"],
                    GetBoolean(o["CustName"]) ? "1" : "", id);
            }
        }
    }
}

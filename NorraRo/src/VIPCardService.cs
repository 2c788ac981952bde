using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace NorraRo
{

    public class VIPCardService
    {
        /// <summary>
        /// Value bundle of a card number, point amounts and an update flag; the constructor assigns
        /// each field from the argument in the same position.
        /// </summary>
        public struct VipPoint
        {
            public string CardNo;
            public int DelPoint;
            public int AddPoint;
            public int TotalValue;
            public int PointValue;
            public bool IsUpdate;

            public VipPoint(string cardNo, int delP, int AddP, int tValue, int pValue, bool isUpdate)
            {
                CardNo = cardNo;
                DelPoint = delP;
                AddPoint = AddP;
                TotalValue = tValue;
                PointValue = pValue;
                IsUpdate = isUpdate;
            }    
        }
        
        /// <summary>
        /// The only per-instance state; every table and flag below is static and shared by all
        /// instances.
        /// </summary>
        private string _VIPCardNumber;
        public string VIPCardNumber
        {
            get { return _VIPCardNumber; }
            set { _VIPCardNumber = value; }
        }

        /// <summary>
        /// Each table gets its primary key from LoadTable: card points by CardNo, point setup by
        /// PRate, discount setup by Rate, payment types by PType, thresholds by PRange, event types
        /// by EventType, events by EventID, and the joined card view by CardNo.
        /// </summary>
        public static DataTable VIPCardPTable = new DataTable();
        public static DataTable VIPCardPTypeTable = new DataTable();
        public static DataTable VIPTable = new DataTable();
        public static DataTable VIPCardDiscTypeTable = new DataTable();
        public static DataTable VIPCardPaymentTypeTable = new DataTable();
        public static DataTable VIPCardPayThresholdTable = new DataTable();
        public static DataTable VIPEventTypeTable = new DataTable();
        public static DataTable VIPEventTable = new DataTable();
        /// <summary>
        /// Fixed nine-slot arrays filled by the Load*String methods from the first nine rows; slots
        /// past the row count keep whatever they held before, which starts as empty strings.
        /// </summary>
        public static object[] CardTypeString = { "", "", "", "", "", "", "", "", "" };
        public static object[] PointValueString = { "", "", "", "", "", "", "", "", "" };
        public static object[] EventTypeString = { "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// SetPaymentTypeFlag can only set these to true; SaveAllPaySetting writes their current
        /// values back as payment types 1 and 2.
        /// </summary>
        public static bool IsDiscount = false;
        public static bool IsPoint = false;

        /// <summary>
        /// Copies each row's RateEnName into the slot with the same index. Rows past the ninth are
        /// skipped by the length check. With 12 rows, slots 0-8 are filled; with 3 rows, only slots
        /// 0-2 change.
        /// </summary>
        public static void LoadCardTypeString()
        {
            object[] CardTypeStringTemp;
            for (int i = 0; i <= VIPCardDiscTypeTable.Rows.Count - 1; ++i)
            {
                if (i < CardTypeString.Length)
                {
                    if (VIPCardDiscTypeTable.Rows[i]["RateEnName"] == null)
                    {
                        break;
                    }
                    else
                    {
                        CardTypeStringTemp = new object[] { VIPCardDiscTypeTable.Rows[i]["RateEnName"].ToString() };
                        // The value is wrapped in a one-element array so that ConstrainedCopy can
                        // place it at slot i.
                        Array.ConstrainedCopy(CardTypeStringTemp, 0, CardTypeString, i, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Works like LoadCardTypeString, but copies PointCent from the point setup rows and has no
        /// early stop.
        /// </summary>
        public static void LoadPointValueString()
        {
            object[] PointValueStringTemp;
            for (int i = 0; i <= VIPCardPTypeTable.Rows.Count - 1; ++i)
            {
                if (i < PointValueString.Length)
                {                    
                    PointValueStringTemp = new object[] { VIPCardPTypeTable.Rows[i]["PointCent"].ToString() };
                    Array.ConstrainedCopy(PointValueStringTemp, 0, PointValueString, i, 1);                    
                 }
            }
        }

        /// <summary>
        /// Reads payment types 1 and 2 through Rows.Find, which needs the PType key that LoadTable
        /// sets. Instance must therefore load vippaymenttypesetup before calling this method.
        /// </summary>
        public static void SetPaymentTypeFlag()
        {
            DataRow tempRow = null;
            try
            {
                tempRow = VIPCardPaymentTypeTable.Rows.Find(1);
                // A missing type-1 row returns here, so the type-2 row is never checked and
                // IsPoint keeps its earlier value.
                if ( tempRow == null)
                        return;
                if ( Convert.ToInt32(tempRow["PTypeEnabled"]) == 1 )
                    IsDiscount = true;  //1 is discount
            }
            catch (Exception e)
            {
                // Any failure on the first lookup also skips the second lookup.
                return;
            }

            try
            {
                tempRow = VIPCardPaymentTypeTable.Rows.Find(2);
                if (tempRow == null)
                    return;
                if (Convert.ToInt32(tempRow["PTypeEnabled"]) == 1)
                    IsPoint = true;  //2 is point
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Works like LoadCardTypeString, but copies EventName1 from the event type rows.
        /// </summary>
        public static void LoadEventTypeString()
        {
            object[] EventTypeStringTemp;
            for (int i = 0; i <= VIPEventTypeTable.Rows.Count - 1; ++i)
            {
                if (i < EventTypeString.Length)
                {
                    if (VIPEventTypeTable.Rows[i]["EventName1"] == null)
                    {
                        break;
                    }
                    else
                    {
                        EventTypeStringTemp = new object[] { VIPEventTypeTable.Rows[i]["EventName1"].ToString() };
                        Array.ConstrainedCopy(EventTypeStringTemp, 0, EventTypeString, i, 1);
                    }
                }
            }
        }
 
        /// <summary>
        /// These guards make Instance load each group only once per process. IsPointInstance is set
        /// only when points are enabled, so a later instance created with points enabled still
        /// loads that group.
        /// </summary>
        private static bool IsInstance = false;
        private static bool IsPointInstance = false;

        /// <summary>
        /// The order of calls matters: each Load*String call and SetPaymentTypeFlag read a table
        /// that must already be loaded and keyed just above them.
        /// </summary>
        public static void Instance(bool IsPointEnabled)
        {
            string sql = "";
            if (IsPointInstance == false)
            {
                if (IsPointEnabled == true)
                {
                    sql = "select * from vipcardpoint";
                    LoadTable(sql, ref VIPCardPTable, "CardNo");

                    sql = "select * from vipcardpointsetup";
                    LoadTable(sql, ref VIPCardPTypeTable, "PRate");

                    sql = "select * from vippaymentthreshold";
                    LoadTable(sql, ref VIPCardPayThresholdTable, "PRange");

                    sql = "select * from vippaymenttypesetup";
                    LoadTable(sql, ref VIPCardPaymentTypeTable, "PType");

                    SetPaymentTypeFlag();

                    LoadPointValueString();

                    //load event type
                    sql = "select * from vipeventtype";
                    LoadTable(sql, ref VIPEventTypeTable, "EventType");

                    //load event type string
                    LoadEventTypeString();

                    //load event
                    sql = "select * from vipevent";
                    LoadTable(sql, ref VIPEventTable, "EventID");

                    IsPointInstance = true;                 
                }
            }
                        
            if (IsInstance == false)
            {
                // Joins cards to customers, point balances and point setup, and keeps only cards
                // that are not voided and whose expire time is in the future or equals the fixed
                // sentinel timestamp. The inner joins drop any card that has no vipcardpoint row.
                // When the VIPPointSetting config value is 1, TotalPoint is point divided by
                // pointcent: 500 points at pointcent 100 gives 5. With any other value, TotalPoint
                // is the raw point.
                sql = "select *, vipcard.CustomerID, vipcardpoint.point" 
                    +(CNN.intConfig("VIPPointSetting")==1?"/vipcardpointsetup.pointcent":"")
                    +" as TotalPoint from vipcard, customer, vipcardpoint, vipcardpointsetup "
                    + "where vipcard.CustomerID = customer.CustomerID and vipcardpoint.CardNo = vipcard.CardNo"
                    + " and vipcardpoint.PRate = vipcardpointsetup.PRate and (expiretime>now() or expiretime=timestamp('1980-01-01'))"
                    + " and void = 0";
                // This group loads even when points are disabled, because the card view and the
                // discount types are needed in both cases.
                LoadTable(sql, ref VIPTable, "CardNo");

                sql = "select * from vipcardsetup";
                LoadTable(sql, ref VIPCardDiscTypeTable, "Rate");
                LoadCardTypeString();

     
                IsInstance = true;
            }         
        }

        /// <summary>
        /// Fills dt through MyDBC on a fresh connection, then sets the named column as the sole
        /// primary key so that Rows.Find works on it. The connection is closed and disposed before
        /// returning.
        /// </summary>
        private static void LoadTable(string sql, ref DataTable dt, string pk)
        {
            MyDBC myDbC = new MyDBC();
            myDbC.TableFill(myDbC.Mysqlconn, sql, ref dt);
            dt.PrimaryKey = new DataColumn[] { dt.Columns[pk] };
            myDbC.Mysqlconn.Close();
            myDbC.Mysqlconn.Dispose();
            myDbC = null;
        }

        /// <summary>
        /// A null value becomes an empty string; otherwise MySqlHelper.EscapeString escapes the
        /// text for use inside a single-quoted SQL literal.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        //IsPointEnabled to enable/disable the vip point functions.
        public VIPCardService(bool IsPointEnabled)
        {
            Instance(IsPointEnabled);
        }

        /// <summary>
        /// Runs the select through DBFill on the cached table, then reloads that table with its
        /// CardNo key. AddCardPType calls this right after adding a row to the cache, without
        /// sending any SQL of its own for that row.
        /// </summary>
        public void SaveAllVIPPoint()
        {
            string sql = "select * from vipcardpoint";
            DBFill(sql, ref VIPCardPTable);
            LoadVIPPoint();
        }

        public void LoadVIPPoint()
        {
            string sql = "";
            sql = "select * from vipcardpoint";
            LoadTable(sql, ref VIPCardPTable, "CardNo");
        }

        /// <summary>
        /// Ignores negative rates and null or empty card numbers. A card not yet in the cache is
        /// added as a new row with 0 points. An existing card gets a direct UPDATE instead, which
        /// sets the new rate and resets its balance to 0. Any exception shows a message box and
        /// nothing is rethrown.
        /// </summary>
        public void AddCardPType(String CardNo, int PRate)
        {
            if (PRate < 0 || CardNo == null || CardNo == "")
            {
                return;
            }
            DataRow tempRow = VIPCardPTable.NewRow();
            tempRow["CardNo"] = (CardNo == null) ? "" : CardNo;
            tempRow["PRate"] = PRate;
            tempRow["Point"] = 0;

            // Checks the cache, not the database, for an existing row.
            DataRow[] dtRows = VIPCardPTable.Select("CardNo ='"+CardNo+"'");

            try
            {                
                if ( dtRows.Length == 0)
                    VIPCardPTable.Rows.Add(tempRow);
                else
                {
                    String updatesql = "update vipcardpoint set PRate="+PRate+",Point=0 where CardNo ='"+SqlEscape(CardNo)+"'";
                    MyDBC myDbC = new MyDBC();
                    myDbC.UpdateDB(myDbC.Mysqlconn, updatesql, null);
                    myDbC.Mysqlconn.Close();
                    myDbC.Mysqlconn.Dispose();
                    myDbC = null;
                }

                // Refreshes the cache in both branches so that later Find calls see the change.
                SaveAllVIPPoint();
            }
            catch(Exception e)
            {
                MessageBox.Show("Can not Create new card point rate");
            }
        }

        /// <summary>
        /// Writes only the rate; the point balance stays unchanged. After the update the cache is
        /// refreshed.
        /// </summary>
        public void SetCardPType(String VIPCardNum, int PRate)
        {
            if (VIPCardNum == null || VIPCardNum == "")
            {
                return;
            }
            if (PRate < 0 || PRate == -1)
            {
                return;
            }
            String sql;
            sql = "update vipcardpoint set PRate = " + PRate + " where CardNo = '" + SqlEscape(VIPCardNum) + "'";
            UpdateDB(sql);
            SaveAllVIPPoint();
        }

        /// <summary>
        /// Replaces the balance rather than adding to it; negative values are ignored.
        /// </summary>
        public void SetCardPoint(String VIPCardNum, int Point)
        {
            if (VIPCardNum == null || VIPCardNum == "")
            {
                return ;
            }
            if (Point < 0)
                return;

            String sql;
            sql = "update vipcardpoint set Point = " + Point + " where CardNo = '" + SqlEscape(VIPCardNum) + "'";
            UpdateDB(sql);
            SaveAllVIPPoint();
        }

        /// <summary>
        /// Reads the cached balance. It returns 0 for an empty number, an unknown card or any
        /// exception, so 0 can't tell a missing card from an empty balance; use GetCardexist for
        /// that.
        /// </summary>
        public int GetCardPoint(String VIPCardNum)
        {
            try
            {
                if (VIPCardNum == "")
                    return 0;
                DataRow tempRow = VIPCardPTable.Rows.Find(VIPCardNum);
                if ( tempRow == null)
                    return 0;
                return Convert.ToInt32(tempRow["Point"]);
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Checks the vipcardpoint cache, not the joined card view, and returns 1 if the card is
        /// present and 0 otherwise.
        /// </summary>
        public int GetCardexist(String VIPCardNum)
        {
            try
            {
                if (VIPCardNum == "")
                    return 0;
                DataRow tempRow = VIPCardPTable.Rows.Find(VIPCardNum);
                if (tempRow == null)
                    return 0;
                return 1;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        public void SaveAllVIPPointPType()
        {
            string sql = "select * from vipcardpointsetup";
            DBFill(sql, ref VIPCardPTypeTable);
            LoadVIPPointPType();
        }

        public void LoadVIPPointPType()
        {
            string sql = "";
            sql = "select * from vipcardpointsetup";
            LoadTable(sql, ref VIPCardPTypeTable, "PRate");

            LoadPointValueString();
        }

        /// <summary>
        /// Reverse lookup from PointCent to the first matching PRate, or -1 if none matches. With
        /// setup rows (PRate 0, 100) and (1, 50), an input of 50 returns 1.
        /// </summary>
        public int GetVipPointRate(int PointValue)
        {
            DataRow[] dtRows = VIPCardPTypeTable.Select("PointCent = " + PointValue);
            if (dtRows.Length == 0 || dtRows[0] == null)
            {
                return -1;
            }
            else
            {
                int PR = Convert.ToInt32(dtRows[0]["PRate"]);
                return PR;
            }

        }

        /// <summary>
        /// Looks up the PointCent of a rate by its key; it returns 0 for a negative rate, an
        /// unknown rate or any failure.
        /// </summary>
        public int GetTypePointCent(int PRate)
        {
            try
            {
                if (PRate < 0)
                    return 0;
                DataRow tempRow = VIPCardPTypeTable.Rows.Find(PRate);
                if ( tempRow == null)
                    return 0;
                return Convert.ToInt32(tempRow["PointCent"]);
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Point values of 0 are ignored. The new PRate is one more than the PRate of the last row
        /// in table order, or 0 if the table is empty: a last PRate of 3 gives 4. If that number
        /// already exists, Rows.Add breaks the key constraint and a message box is shown.
        /// </summary>
        public void AddVIPPointType(int Point)
        {

            if (Point == 0)
            {
                return;
            }

            DataRow tempRow = VIPCardPTypeTable.NewRow();
            tempRow["PointCent"] = Point;
            if (VIPCardPTypeTable.Rows.Count == 0)
            {
                tempRow["PRate"] = 0;
            }
            else
            {
                tempRow["PRate"] = Convert.ToInt32(VIPCardPTypeTable.Rows[VIPCardPTypeTable.Rows.Count - 1]["PRate"]) + 1;
            }
            try
            {
                VIPCardPTypeTable.Rows.Add(tempRow);
                SaveAllVIPPointPType();
            }
            catch (Exception e)
            {
                MessageBox.Show("Can not Create new card point type");
            }
        }

        /// <summary>
        /// Card point rows that still hold this PRate no longer match the join that builds
        /// VIPTable, the next time VIPTable is loaded.
        /// </summary>
        public void DelVIPPointType(int PRate)
        {
            String sql;
            sql = "delete from vipcardpointsetup where PRate = " + PRate;
            UpdateDB(sql);
            SaveAllVIPPointPType();
        }

        public void SaveAllVIPDiscType()
        {
            string sql = "select * from vipcardsetup";
            DBFill(sql, ref VIPCardDiscTypeTable);
            LoadVIPDiscType();
        }

        public void LoadVIPDiscType()
        {
            string sql = "";
            sql = "select * from vipcardsetup";
            LoadTable(sql, ref VIPCardDiscTypeTable, "Rate");

            LoadCardTypeString();

        }

        /// <summary>
        /// Matches with LIKE in DataTable expression syntax, after doubling any quotes. It takes
        /// the first match and returns 0 if none is found. A null name throws, because Replace is
        /// called on it.
        /// </summary>
        public int GetVipCardPercentage(string RateEnName)
        {
            DataRow[] dtRows = VIPCardDiscTypeTable.Select("RateEnName like '" + RateEnName.Replace("'", "''") + "'");
            if (dtRows.Length == 0 || dtRows[0] == null)
            {
                return 0;
            }
            else
            {
                int PC = Convert.ToInt32(dtRows[0]["Percentage"]);
                return PC;
            }
        }

        /// <summary>
        /// Returns 0 when nothing matches, which is also the Rate that AddVIPDiscType gives the
        /// first type ever added.
        /// </summary>
        public int GetVipCardRate(string RateEnName)
        {
            DataRow[] dtRows = VIPCardDiscTypeTable.Select("RateEnName like '" + RateEnName.Replace("'", "''") + "'");
            if (dtRows.Length == 0 || dtRows[0] == null)
            {
                return 0;
            }
            else
            {
                int RC = Convert.ToInt32(dtRows[0]["Rate"]);
                return RC;
            }
        }

        public string GetVipCardCnName(string RateEnName)
        {
            DataRow[] dtRows = VIPCardDiscTypeTable.Select("RateEnName like '" + RateEnName.Replace("'", "''") + "'");
            if (dtRows.Length == 0)
            {
                return "";
            }
            else
            {
                string RateCNName = Convert.ToString(dtRows[0]["RateCnName"]);
                return RateCNName;
            }
        }

        /// <summary>
        /// Allocates the Rate number the same way AddVIPPointType allocates PRate, from the last
        /// row plus one, and has the same failure on a duplicate key.
        /// </summary>
        public void AddVIPDiscType(int Percentage, string RateEnName, string RateCnName)
        {

            DataRow tempRow = VIPCardDiscTypeTable.NewRow();
            tempRow["Percentage"] = Percentage;
            tempRow["RateEnName"] = RateEnName;
            tempRow["RateCnName"] = RateCnName;
            if (VIPCardDiscTypeTable.Rows.Count == 0)
            {
                tempRow["Rate"] = 0;
            }
            else
            {
                tempRow["Rate"] = Convert.ToInt32(VIPCardDiscTypeTable.Rows[VIPCardDiscTypeTable.Rows.Count - 1]["Rate"]) + 1;
            }
            try
            {
                VIPCardDiscTypeTable.Rows.Add(tempRow);
                SaveAllVIPDiscType();
            }
            catch (Exception e)
            {
                MessageBox.Show("Can not Create new card type");
            }
        }

        public void DelVIPDiscType(int Rate)
        {
            String sql;
            sql = "delete from vipcardsetup where Rate = " + Rate;
            UpdateDB(sql);
            SaveAllVIPDiscType();
        }

        /// <summary>
        /// Must stay identical to the card query in Instance, because both build VIPTable and the
        /// lookups expect the same columns.
        /// </summary>
        public void SaveAllVIPCard()
        {
            string sql = "select *, vipcard.CustomerID, vipcardpoint.point"
                + (CNN.intConfig("VIPPointSetting") == 1 ? "/vipcardpointsetup.pointcent" : "")
                + " as TotalPoint from vipcard, customer, vipcardpoint, vipcardpointsetup "
                + "where vipcard.CustomerID = customer.CustomerID and vipcardpoint.CardNo = vipcard.CardNo"
                + " and vipcardpoint.PRate = vipcardpointsetup.PRate and (expiretime>now() or expiretime=timestamp('1980-01-01'))"
                + " and void = 0";
            LoadTable(sql, ref VIPTable, "CardNo");
        }

        /// <summary>
        /// Returns the live cached row, so changes to it change the cache. IsCardLoad is true only
        /// when a row is found; an empty number, a miss or an exception gives null and false.
        /// </summary>
        public DataRow LoadVipCard(String CardNum, ref bool IsCardLoad)
        {
            IsCardLoad = false;
            if (CardNum == "")
            {
                return null;
            }
            else
            {
                try
                {                    
                    DataRow tempRow = VIPTable.Rows.Find(CardNum);
                    if (tempRow != null)
                    {
                        IsCardLoad = true;
                        return tempRow;
                    }
                }
                catch (Exception e)
                {
                    return null;
                }
                return null;
            }
        }

        /// <summary>
        /// Checks the joined card view, so a voided card, an expired card or a card without a point
        /// row counts as absent. GetCardexist checks point rows instead.
        /// </summary>
        public bool IsCardExist(String CardNo)
        {
            bool exist = false;
            try
            {
                if (CardNo == "")
                    return false;
                DataRow tempRow = VIPTable.Rows.Find(CardNo);
                if (tempRow == null)
                {
                    return false;
                }
                exist = true;
            }
            catch (Exception e)
            {
                return exist;
            }
            return exist;
        }

        /// <summary>
        /// The void = 0 condition makes a repeated void do nothing. The reload drops the card from
        /// VIPTable, because its query keeps only unvoided cards.
        /// </summary>
        public void VoidVipCard(string VIPCardNum)
        {
            if (VIPCardNum == null || VIPCardNum == "")
            {
                return;
            }
            String sql;
            sql = "update vipcard set void = 1 where CardNo = '" + SqlEscape(VIPCardNum) + "' and void =0";
            UpdateDB(sql);
            SaveAllVIPCard();
        }

        /// <summary>
        /// Resolves the card to its PRate and then the PRate to its PointCent; a miss at either
        /// step gives 0. A card on rate 1 whose setup row has PointCent 50 returns 50.
        /// </summary>
        public int GetCardPointCent(String VIPCardNum)
        {
            int PC = 0;
            try
            {
                if (VIPCardNum == "")
                    return 0;
                DataRow tempRow = VIPCardPTable.Rows.Find(VIPCardNum);
                if (tempRow == null)
                {
                    return 0;
                }
                int pR = Convert.ToInt32(tempRow["PRate"]);
                PC = GetTypePointCent(pR);
                return PC;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns 0 both for a miss and for a card that really is on PRate 0.
        /// </summary>
        public int GetCardPointRate(String VIPCardNum)
        {
            int RC = -1;
            try
            {
                if (VIPCardNum == "")
                    return 0;
                DataRow tempRow = VIPCardPTable.Rows.Find(VIPCardNum);
                if (tempRow == null)
                {
                    return 0;
                }
                RC = Convert.ToInt32(tempRow["PRate"]);
                return RC;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Reads the discount type name from the joined card view, not from the discount setup
        /// table.
        /// </summary>
        public string GetVipCardType(String VIPCardNum)
        {
            string Type = "";
            try
            {
                if (VIPCardNum == "")
                    return "";
                DataRow tempRow = VIPTable.Rows.Find(VIPCardNum);
                if ( tempRow == null )
                    return "";
                Type = Convert.ToString(tempRow["rateenname"]);
                return Type;
            }
            catch (Exception e)
            {
                return "";
            }
        }

        public int GetVipCardDisc(String VIPCardNum)
        {
            int Discount = 0;
            try
            {
                if (VIPCardNum == "")
                    return 0;
                DataRow tempRow = VIPTable.Rows.Find(VIPCardNum);
                if( tempRow == null )
                    return 0;
                Discount = Convert.ToInt32(tempRow["Percentage"]);
                return Discount;
            }
            catch (Exception e)
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes CardType into both RateEnName and RateCnName, then reloads the card view.
        /// </summary>
        public void SetVipCardType(string VIPCardNum, int Rate, string CardType, int Percent)
        {
            if (VIPCardNum == null || VIPCardNum == "")
            {
                return;
            }

            String sql;
            sql = "update vipcard set rate = " + Rate + ", RateEnName = '" + SqlEscape(CardType) + "', RateCnName = '" + SqlEscape(CardType) + "', Percentage = " + Percent + " where CardNo = '" + SqlEscape(VIPCardNum) + "'";
            UpdateDB(sql);
            SaveAllVIPCard();
        }

        /// <summary>
        /// Runs two separate statements, so a failure in the second leaves the first in place. Only
        /// VIPTable is reloaded, so GetCardPoint returns the old balance until the point cache is
        /// reloaded.
        /// </summary>
        public void SaveVipCardPoint(string VIPCardNum, int Point, int Percentage)
        {
            if (VIPCardNum == null || VIPCardNum == "")
            {
                return;
            }

            String sql;
            sql = "update vipcardpoint set point = " + Point + " where CardNo = '" + SqlEscape(VIPCardNum) + "'";
            UpdateDB(sql);
            sql = "update vipcard set Percentage = " + Percentage + " where CardNo = '" + SqlEscape(VIPCardNum) + "'";
            UpdateDB(sql);
            SaveAllVIPCard();
        }


        //Add, set, remove vip card payment method
        public void SetPaySetting(int PType, bool IsEnabled)
        {
            //Ptype is payment type,1-discount,2-point

            int temp = 0;
            if (IsEnabled == true)
                temp = 1;

            // Looks for the type in the cache. If it is absent, a row is added to the cache and an
            // INSERT is built; otherwise the row is edited and an UPDATE is built. The enabled
            // flag is stored as 0 or 1. The static IsDiscount and IsPoint flags are left as they
            // are.
            DataRow[] dtRows = VIPCardPaymentTypeTable.Select(" ptype = " + PType);
            string sql = "";
            if (dtRows.Length == 0)
            {
                DataRow tempRow = VIPCardPaymentTypeTable.NewRow();
                tempRow["ptype"] = PType;
                tempRow["PTypeEnabled"] = temp;
                VIPCardPaymentTypeTable.Rows.Add(tempRow);
                sql = "insert into vippaymenttypesetup (ptype,PTypeEnabled) values(" + PType + "," + temp + ")";
            }
            else
            {
                dtRows[0]["PTypeEnabled"] = (Object)temp;
                sql = "update vippaymenttypesetup set  PTypeEnabled =" + temp + " where ptype = " + PType;
            }
            // Marks the cached edits as unchanged before the SQL is sent.
            VIPCardPaymentTypeTable.AcceptChanges();
            UpdateDB(sql);
        }

        /// <summary>
        /// Writes the current static flags as rows for payment types 1 and 2, inserting or updating
        /// each.
        /// </summary>
        public void SaveAllPaySetting()
        {
            SetPaySetting(1, IsDiscount);
            SetPaySetting(2, IsPoint);
        }

        public void SaveAllVIPRangeThreshold()
        {
            string sql = "select * from vippaymentthreshold";
            DBFill(sql, ref VIPCardPayThresholdTable);
            LoadVIPRangeThreshold();
        }

        public void LoadVIPRangeThreshold()
        {
            string sql = "";
            sql = "select * from vippaymentthreshold";
            LoadTable(sql, ref VIPCardPayThresholdTable, "PRange");
        }

        /// <summary>
        /// Point values of 0 are ignored, and min and max are stored without checks. The PRange
        /// number is one more than the last row's, like AddVIPPointType, with the same failure on a
        /// duplicate key.
        /// </summary>
        public void AddVIPRangeThreshold(Int32 MinValue, Int32 MaxValue, Int32 Point)
        {
            if (Point == 0)
            {
                return;
            }

            DataRow tempRow = VIPCardPayThresholdTable.NewRow();
            tempRow["MinValue"] = MinValue;
            tempRow["MaxValue"] = MaxValue;
            tempRow["PointAdd"] = Point;
            if (VIPCardPayThresholdTable.Rows.Count == 0)
            {
                tempRow["PRange"] = 0;
            }
            else
            {
                tempRow["PRange"] = Convert.ToInt32(VIPCardPayThresholdTable.Rows[VIPCardPayThresholdTable.Rows.Count - 1]["PRange"]) + 1;
            }
            try
            {
                VIPCardPayThresholdTable.Rows.Add(tempRow);
                SaveAllVIPRangeThreshold();
            }
            catch (Exception e)
            {
                MessageBox.Show("Can not Create New Payment Range for Adding Point");
            }
        }

        public void DelVIPRangeThreshold(int PRangeIndex)
        {
            String sql;
            sql = "delete from vippaymentthreshold where PRange = " + PRangeIndex;
            UpdateDB(sql);
            SaveAllVIPRangeThreshold();
        }

        /// <summary>
        /// Queries the database directly, not the cache. The amount is cut to an int, so 75.8
        /// becomes 75. The query takes the largest PointAdd over all ranges that contain it, with
        /// both ends inclusive: ranges 0-99 giving 1 and 50-199 giving 3 yield 3. When nothing
        /// matches, MAX returns a NULL row; converting it throws, the catch swallows it, and the
        /// result is 0.
        /// </summary>
        public int GetVIPRangePoint(double amount)
        {
            int point = 0;
            try
            {
                String sql = "";
                int amt = (int) amount;
                sql = "select max(pointadd) as MaxPointAdd from vippaymentthreshold where `minvalue` <="
                    + amt
                    + " and `maxvalue`>=" + amt;
                DataTable tempTb = new DataTable();
                // A fresh table keyed on the single aggregate column, so that LoadTable can set a
                // primary key.
                LoadTable(sql, ref tempTb, "MaxPointAdd");
                if (tempTb.Rows.Count == 1)
                {
                    DataRow dr = tempTb.Rows[0];
                    point = Convert.ToInt32(dr["MaxPointAdd"]);
                }
            }
            catch
            {

            }
            return point;

        }

        public void SaveAllVIPEvent()
        {
            string sql = "select * from vipevent";
            DBFill(sql, ref VIPEventTable);
            LoadVIPEvent();
        }

        public void LoadVIPEvent()
        {
            string sql = "";
            sql = "select * from vipevent";
            LoadTable(sql, ref VIPEventTable, "EventID");
        }

        public void DelVIPEvent(int EventID)
        {
            String sql;
            sql = "delete from vipevent where EventId = " + EventID;
            UpdateDB(sql);
            SaveAllVIPEvent();
        }

        /// <summary>
        /// LIKE lookup of an event type by name in the cache; it returns 0 for an empty name or no
        /// match.
        /// </summary>
        public int GetVipEventType(String EventName)
        {
            if (EventName == "")
            {
                return 0;
            }
            DataRow[] dtRows = VIPEventTypeTable.Select("EventName1 like '" + EventName + "'");
            if (dtRows.Length == 0 || dtRows[0] == null)
            {
                return 0;
            }
            else
            {
                int ET = Convert.ToInt32(dtRows[0]["EventType"]);
                return ET;
            }
        }

        /// <summary>
        /// A CustomerID of -1 is ignored. EventDate is parsed with Convert.ToDateTime under the
        /// current culture, and a parse failure is not caught. The date is rebuilt as
        /// year-month-day without zero padding before it goes into the INSERT.
        /// </summary>
        public void AddVIPEvent(int CustomerID, int EventType, String EventDesc, String EventDate)
        {
            if (CustomerID == -1)
            {
                return;
            }
            DateTime date1 = Convert.ToDateTime(EventDate);
            String sql1;
            String sql;
            sql1 = date1.Year.ToString() + "-" + date1.Month.ToString() + "-" + date1.Day.ToString();
            sql = "insert into vipevent(customerid, eventtype, eventdate, eventdesc) values ('"
                + CustomerID + "','"
                + EventType + "','"
                + sql1 + "','"
                + SqlEscape(EventDesc) + "')";
            UpdateDB(sql);
            SaveAllVIPEvent();
        }

        /// <summary>
        /// An empty statement is skipped. Each call opens its own MyDBC connection and closes and
        /// disposes it afterwards.
        /// </summary>
        public void UpdateDB(string sql)
        {
            if (sql == "")
            {
                return;
            }
            MyDBC myDbC = new MyDBC();
            myDbC.UpdateDB(myDbC.Mysqlconn, sql, null);
            myDbC.Mysqlconn.Close();
            myDbC.Mysqlconn.Dispose();
            myDbC = null;
        }

        /// <summary>
        /// An empty statement is skipped. The table is passed to MyDBC.dbfill on a fresh
        /// connection, which is then closed and disposed.
        /// </summary>
        public void DBFill(String sql, ref DataTable dt)
        {
            if (sql == "")
            {
                return;
            }
            MyDBC myDbC = new MyDBC();
            myDbC.dbfill(myDbC.Mysqlconn, sql, dt);
            myDbC.Mysqlconn.Close();
            myDbC.Mysqlconn.Dispose();
            myDbC = null;
        }


    }
}

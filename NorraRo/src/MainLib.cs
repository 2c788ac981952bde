/*
 * Brings the MySQL schema up to date at startup and loads its tables into the shared DataTables
 * kept on CNN. Every method makes its own MyDBC, runs its statements on that object's Mysqlconn,
 * then closes and disposes the connection. The schema methods read SHOW COLUMNS or SHOW TABLES
 * into a list, test each entry by substring, and issue ALTER or CREATE only for what is absent.
 * FixOrderDetails depends on AutoFixDB having added SplitTag, and FixCustomer's new columns go
 * after dcharge, which AutoFixDB also adds. The loaders fill CNN tables through ref parameters and
 * set their primary keys, and the menu and special loaders also link their tables in CNN.dsMenu
 * and CNN.dsSpecial with foreign keys. GetServerDateTime caches the server clock in CNN flags and
 * supplies the business day for AutoFixDB and the hour for category visibility.
 */
using System;
using System.Data;
using System.Windows;
using MySql.Data.MySqlClient;
using System.Management;
using System.Collections;
namespace NorraRo
{
    /// <summary>
    /// Every member shown is static and the class keeps no fields of its own, so all shared state
    /// goes through CNN, GlobalConstants and the database.
    /// </summary>
    class MainLib
    {
        /// <summary>
        /// Adds the split phone columns to customer and fills them from phone1 when they are
        /// missing, then restates the Distance and dcharge definitions.
        /// </summary>
        public static void FixCustomer()
        {
        
            // A new MyDBC per call; its Mysqlconn carries every statement in this method and is
            // closed and disposed at the end.
            MyDBC MyDBc = new MyDBC();
            DataTable dt;
            string strQuery = "";

          
            // The same MyDBC object held as a LanriRo.DbClass, the type through which UpdateDB is
            // called; the third argument is always null in this class.
            LanriRo.DbClass myd = MyDBc;

            ArrayList arrList;
            dt = new DataTable();
             arrList = new ArrayList();
             bool hasfield = false;
            // SHOW COLUMNS gives one row per column of customer, and GetStructionInfo puts them
            // into arrList, whose entries are then tested as text.
            strQuery = "show columns from  customer";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            // The loop has no break, so it scans every entry; hasfield only ever changes from
            // false to true.
            for (int i = 0; i < arrList.Count; i++)
            {
                // The match is a substring test on each SHOW COLUMNS row text, so any column whose
                // text contains "parea" counts as present.
                if (arrList[i].ToString().Trim().IndexOf("parea") != -1)
                {
                    hasfield = true; ;
                }
            }
            // The test covers parea alone. If parea exists but phone does not, nothing in this
            // block runs and phone is not added.
            if (!hasfield)
            {
                // Both columns are added in a single ALTER, before the two updates that fill them;
                // the updates would fail if run against the old table.
                strQuery = "ALTER TABLE  customer   ADD COLUMN `parea` INT(3) UNSIGNED NOT NULL DEFAULT 0 AFTER `dcharge`,";
                // INT(7) is a display width, not a limit on the value, so phone holds any unsigned
                // int; the split below gives at most seven digits anyway.
                strQuery += "ADD COLUMN `phone` INT(7) UNSIGNED NOT NULL DEFAULT 0 AFTER `parea`,";
                strQuery += "ADD INDEX `parea`(`parea`),";
                strQuery += "ADD INDEX `phone`(`phone`);";
                // The ALTER must run before the two updates, since both write columns it creates.
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                // Takes the first three characters of an all-digit phone1 as the area code. For
                // example, "4165551234" gives parea 416. Rows with letters, dashes or spaces are
                // skipped and keep the default 0.
                strQuery = "update   customer   set parea=convert(left(phone1,3) ,UNSIGNED) where length(phone1)>0  and phone1 REGEXP '^[0-9]+$'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                // Drops the first three characters and keeps the last seven of what remains.
                // "4165551234" gives 5551234, and an eleven-digit "14165551234" also gives
                // 5551234, with parea 141.
                strQuery = "update  customer   set phone=convert(right(substring(phone1,4),7) ,UNSIGNED) where length(phone1)>3 and   phone1 REGEXP '^[0-9]+$'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
               
            }
            // These MODIFY statements run on every start, whether or not the columns were just
            // added. They restate the same definition each time, so repeating them leaves the
            // table unchanged.
            strQuery = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `Distance` VARCHAR(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci DEFAULT NULL;";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            // DOUBLE(15,5) keeps five decimal places, so a charge of 3.5 is stored as 3.50000; NOT
            // NULL with default 0 gives rows with no charge a zero value.
            strQuery = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `dcharge` DOUBLE(15,5) NOT NULL DEFAULT 0.00;";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
         
            // Close, then Dispose; setting MyDBc to null only drops this method's local reference.
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Adds orderdetails.empdish when no column text contains "empdish"; existing rows take the
        /// default 0.
        /// </summary>
        public static void FixOrderDetails()
        {
            MyDBC MyDBc = new MyDBC();
            DataTable dt;
            string strQuery = "";
            ArrayList arrList;
            dt = new DataTable();
            arrList = new ArrayList();
            bool hasfield = false;
            // Same pattern as FixCustomer: list the columns, scan all of them by substring, then
            // alter only if the name was not found.
            strQuery = "show columns from  orderdetails";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("empdish") != -1)
                {
                    hasfield = true; ;
                }
            }
            if (!hasfield)
            {
                // AFTER `SplitTag` needs SplitTag to exist already. AutoFixDB adds that column, so
                // this ALTER only succeeds once AutoFixDB has run.
                strQuery = "ALTER TABLE  orderdetails   ADD COLUMN `empdish` TINYINT(1) UNSIGNED NOT NULL DEFAULT 0 AFTER `SplitTag`";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Brings an existing database up to the current schema on startup. Each step checks a
        /// column or table and adds it only when absent, so running it again only re-runs the fixed
        /// updates and MODIFY statements.
        /// </summary>
        public static void AutoFixDB()
        {
            // One MyDBC and connection serve the whole of AutoFixDB; every check and change below
            // runs on MyDBc.Mysqlconn in order.
            MyDBC MyDBc = new MyDBC();
            DataTable dt;
            string strQuery = "";
            LanriRo.DbClass myd = MyDBc;

            ArrayList arrList;
            dt = new DataTable();
            bool hasfield = false;
            arrList = new ArrayList();

            // Corrects the stored line name with a leading space so lookups by the exact name find
            // the row.
            strQuery = "update printerprev set  linename = 'PrintVoidInformationToKitchen' where linename=' PrintVoidInformationToKitchen'";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            // Order details with orderid -1 are deleted on every start.
            strQuery = "delete from  orderdetails  where orderid = -1";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            // Customers with an empty type become "Home".
            strQuery = "update customer  set type='Home' where type='' ";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);   



            // This one column list serves the StartAmount, GeoLocation and DistanceDcharge checks
            // below.
            strQuery = "show columns from  description";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);


            // Forces these three printer settings on when they are off.
            strQuery = "update  printerprev  set isenable = 1 where (id=2 or id=142 or id=242 ) and isenable =0";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            // The description column list read above is scanned once per wanted column; hasfield
            // starts false from its declaration for this first check.
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("StartAmount") != -1)
                {
                    hasfield = true;
                    
                }

            }

            // Existing description rows get 0 for StartAmount because of NOT NULL default '0'.
            if (!hasfield)
            {



                strQuery = "ALTER TABLE description ADD COLUMN StartAmount double(15,5) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
              
            }

            // hasfield must be reset before each check on the shared list; a true left over from
            // StartAmount would otherwise skip the GeoLocation ALTER.
            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("GeoLocation") != -1)
                {
                    hasfield = true;

                }

            }

            if (!hasfield)
            {



                // GeoLocation is NOT NULL with default '', so setRATEinfo can read it from row 0
                // without a fallback once this has run.
                strQuery = "ALTER TABLE description ADD COLUMN GeoLocation varchar(50) NOT NULL default ''";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("DistanceDcharge") != -1)
                {
                    hasfield = true;

                }

            }

            if (!hasfield)
            {



                // DistanceDcharge is text of up to 100 characters; setRATEinfo copies it trimmed
                // into CNN.DistanceDcharge.
                strQuery = "ALTER TABLE description ADD COLUMN DistanceDcharge varchar(100) NOT NULL default ''";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            }


            // A new ArrayList before each SHOW COLUMNS keeps one table's columns from mixing with
            // the previous table's list.
            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  phoneinfo";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // IndexOf with a string is case-sensitive, so only column text containing "Status"
                // with that exact capitalisation counts.
                if (arrList[i].ToString().Trim().IndexOf("Status") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // Status is a single character that may be NULL; existing phoneinfo rows get NULL.
                strQuery = "ALTER TABLE phoneinfo  ADD COLUMN Status varchar(1) default NULL";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  creditinfo";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Checks creditinfo for saveTime; the column is a nullable datetime, so existing
                // rows get NULL.
                if (arrList[i].ToString().Trim().IndexOf("saveTime") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE creditinfo ADD COLUMN saveTime datetime default NULL";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  splitinfor";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Checks splitinfor for SplitMode, added as NOT NULL with default 0.
                if (arrList[i].ToString().Trim().IndexOf("SplitMode") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE splitinfor  ADD COLUMN SplitMode tinyint(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  sections";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Checks sections for AnyCombo; this is a separate table from the menucatagory
                // check below, whose column name also contains "AnyCombo".
                if (arrList[i].ToString().Trim().IndexOf("AnyCombo") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE sections  ADD COLUMN AnyCombo tinyint(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  menucatagory";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Checks menucatagory for NoShowInAnyCombo, a NOT NULL flag with default 0.
                if (arrList[i].ToString().Trim().IndexOf("NoShowInAnyCombo") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE menucatagory  ADD COLUMN NoShowInAnyCombo tinyint(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            arrList = new ArrayList();
            hasfield = false;
            strQuery = "show columns from  submenu";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // The submenu column list read here is reused for the PrintLabel, AutoDish and
                // Price3 checks.
                if (arrList[i].ToString().Trim().IndexOf("PrintLabel") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE submenu  ADD COLUMN PrintLabel tinyint(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            // Reset before the second check on the same submenu list.
            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("AutoDish") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // AutoDish is NOT NULL text with default '', so existing items get an empty value.
                strQuery = "ALTER TABLE submenu  ADD COLUMN AutoDish varchar(200) NOT NULL default ''";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            // Price3 is added only when OrderTypeForPrice3 is configured. When it is first added,
            // every row copies Price1, so existing prices carry over instead of the default -1.
            if (CNN.config("OrderTypeForPrice3").Length > 0)
            {
                // arrList still holds the submenu columns read above, so this checks submenu for
                // Price3.
                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("Price3") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE submenu  ADD COLUMN Price3 double(15,5) default '-1'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                    // where 1=1 matches every row, so each item's Price3 takes that item's Price1
                    // in one statement.
                    strQuery = "update submenu  set Price3 = Price1 where 1=1";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

            }

            arrList = new ArrayList();
            hasfield = false;
            // The customer column list serves the Distance, dcharge and directio checks below.
            strQuery = "show columns from  customer";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test: any customer column containing "Distance" counts, including
                // names that only start with it.
                if (arrList[i].ToString().Trim().IndexOf("Distance") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE customer  ADD COLUMN Distance varchar(50) default NULL ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            // Reset before the dcharge check on the same customer list.
            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("dcharge") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // FixCustomer adds parea AFTER `dcharge`, so its ALTER needs this column to exist
                // first.
                strQuery = "ALTER TABLE customer  ADD COLUMN dcharge double(15,5) default '0.00000' ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            // These two MODIFY statements name the lanriro schema explicitly, while the rest of
            // the method uses unqualified table names on the connection's database.
            strQuery = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `Distance` VARCHAR(50) CHARACTER SET latin1 COLLATE latin1_swedish_ci DEFAULT NULL";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            strQuery = "ALTER TABLE `lanriro`.`customer` MODIFY COLUMN `dcharge` DOUBLE(15,5) NOT NULL DEFAULT 0.00";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
          

            // The directio column is added only under PrintInfoFormat 1.
            if (CNN.intConfig("PrintInfoFormat") == 1)
            {

                // Same customer list, checked only when PrintInfoFormat is 1.
                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("directio") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  customer   ADD COLUMN `directio` varchar(50) default NULL";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
            }


            arrList = new ArrayList();
            hasfield = false;
            // The orders column list serves every orders check down to OrderStatus.
            strQuery = "show columns from  orders";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Checking for "Operater" matches the OperaterID column added below.
                if (arrList[i].ToString().Trim().IndexOf("Operater") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // The check above searches for "Operater", while the column added here is
                // OperaterID.
                strQuery = "ALTER TABLE  orders ADD COLUMN OperaterID int(10) default NULL ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("CookStatus") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // CookStatus on orders is NOT NULL with default 0; orderdetails and
                // orderdetailshistory get a column of the same name and type further down.
                strQuery = "ALTER TABLE  orders ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("OtherCharge") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // OtherCharge is nullable with default 0.00000, so existing orders get zero.
                strQuery = "ALTER TABLE  orders ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("FristTime") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // FristTime and LastEditTime are text columns of 20 characters, not datetime
                // columns.
                strQuery = "ALTER TABLE  orders ADD COLUMN FristTime varchar(20) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("LastEditTime") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE  orders ADD COLUMN LastEditTime varchar(20) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test: any orders column whose text contains "host" counts as the
                // host column.
                if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE  orders ADD COLUMN host varchar(50) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("DiscountPerncent") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // DiscountPerncent is added under this exact spelling, and the check above
                // searches for the same spelling.
                strQuery = "ALTER TABLE  orders ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("PreUnionpay") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // PreUnionpay is nullable text of up to 200 characters.
                strQuery = "ALTER TABLE  orders ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            // OrderStatus is added only when ColorforChangeOrderType is set.
            if (CNN.config("ColorforChangeOrderType").Length > 0)
            {
                // Same orders list, checked only when ColorforChangeOrderType has a value.
                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("OrderStatus") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  orders ADD COLUMN OrderStatus int(1) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
            }
            
                //todaymode

            #region  ordershistory添加栏位
            if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder"))
            {
                // History tables are changed only when history reporting or today mode is
                // configured, since they may not exist otherwise.
                arrList = new ArrayList();
                // ordershistory receives the same eight columns as orders, with the same types,
                // but not OrderStatus.
                hasfield = false;
                strQuery = "show columns from   ordershistory";
                MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("Operater") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN OperaterID int(10) default NULL ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                // Each history check resets hasfield and scans the ordershistory list read above.
                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("CookStatus") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("OtherCharge") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("FristTime") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN FristTime varchar(20) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("LastEditTime") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN LastEditTime varchar(20) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN host varchar(50) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("DiscountPerncent") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("PreUnionpay") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  ordershistory ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
            }
            #endregion
            //inoice
            arrList = new ArrayList();
            hasfield = false;
            // The invoice column list serves the unionpay, host, isDeliAcct, PayAmount and
            // PayChange checks.
            strQuery = "show columns from  invoice";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // Case-sensitive: only column text containing lower-case "unionpay" matches.
                if (arrList[i].ToString().Trim().IndexOf("unionpay") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE invoice  ADD COLUMN unionpay varchar(200) default NULL ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            //_host

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE invoice  ADD COLUMN host varchar(50) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            //isDeliAcct

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("isDeliAcct") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                // isDeliAcct is a nullable one-digit flag; existing invoices get NULL.
                strQuery = "ALTER TABLE invoice  ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            //PayAmount,PayChange
              hasfield = false;
              // PayAmount and PayChange are NOT NULL with default 0, so invoices written before
              // these columns show zero paid and zero change.
              for (int i = 0; i < arrList.Count; i++)
              {
                  if (arrList[i].ToString().Trim().IndexOf("PayAmount") != -1)
                  {
                      hasfield = true;

                  }
              }
              if (!hasfield)
              {
                  strQuery = "ALTER TABLE invoice  ADD COLUMN PayAmount double(15,5) NOT NULL default '0' ";
                  myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
              }

              hasfield = false;
              for (int i = 0; i < arrList.Count; i++)
              {
                  if (arrList[i].ToString().Trim().IndexOf("PayChange") != -1)
                  {
                      hasfield = true;

                  }
              }
              if (!hasfield)
              {
                  strQuery = "ALTER TABLE invoice  ADD COLUMN PayChange double(15,5) NOT NULL default '0' ";
                  myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
              }


            //todaymode
            #region  invoicehistory添加栏位
            if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder"))
            {

                // invoicehistory receives the same five columns as invoice, with the same types.
                arrList = new ArrayList();
                hasfield = false;
                strQuery = "show columns from  invoicehistory";
                MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("unionpay") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE invoicehistory ADD COLUMN unionpay varchar(200) default NULL ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
                //_host

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE invoicehistory ADD COLUMN host varchar(50) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
                //isDeliAcct

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("isDeliAcct") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE invoicehistory ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }




                
                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("PayAmount") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE invoicehistory ADD COLUMN PayAmount double(15,5) NOT NULL default '0' ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("PayChange") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE invoicehistory ADD COLUMN PayChange double(15,5) NOT NULL default '0' ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
            }
            #endregion  
            arrList = new ArrayList();
            hasfield = false;
            // The special column list serves the p7 and p8 checks; both are nullable
            // decimal(19,4).
            strQuery = "show columns from  special";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test, so any special column whose text contains "p7" counts as
                // present.
                if (arrList[i].ToString().Trim().IndexOf("p7") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                strQuery = "ALTER TABLE special  ADD COLUMN p7 decimal(19,4) default NULL ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("p8") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                strQuery = "ALTER TABLE special  ADD COLUMN p8 decimal(19,4) default NULL ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            #region empoyrr

            arrList = new ArrayList();
            hasfield = false;

            // Checks employeelog for paystatus, added as NOT NULL with default 0.
            strQuery = "show columns from  employeelog";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("paystatus") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {



                strQuery = "ALTER TABLE employeelog ADD COLUMN paystatus int(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            #endregion

            arrList = new ArrayList();
            hasfield = false;

            // The orderdetails column list serves the CookStatus, SplitID, SplitTag and Discount
            // checks.
            strQuery = "show columns from   orderdetails";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("CookStatus") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {



                strQuery = "ALTER TABLE  orderdetails  ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("SplitID") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {



                strQuery = "ALTER TABLE  orderdetails  ADD COLUMN SplitID int(2) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                // SplitTag must exist before FixOrderDetails runs, because its ALTER places
                // empdish after this column.
                if (arrList[i].ToString().Trim().IndexOf("SplitTag") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {



                // SplitTag is added as int(1), and SplitID above as int(2), both NOT NULL with
                // default 0.
                strQuery = "ALTER TABLE  orderdetails  ADD COLUMN SplitTag int(1) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            }


            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                // The check runs on every start; only the ALTER below depends on the
                // PackageCkeckPrintDishDiscount setting.
                if (arrList[i].ToString().Trim().IndexOf("Discount") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                // Discount is added only with PackageCkeckPrintDishDiscount, so without that
                // setting the column may stay absent.
                if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                {


                    strQuery = "ALTER TABLE  orderdetails  ADD COLUMN Discount double(15,5) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }

            }
            //_todaymode
            #region  ordershistory添加栏位
            if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder"))
            {
                arrList = new ArrayList();
                hasfield = false;

                // orderdetailshistory receives the same four columns as orderdetails under the
                // same conditions, including the Discount setting.
                strQuery = "show columns from    orderdetailshistory";
                MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("CookStatus") != -1)
                    {
                        hasfield = true;

                    }
                }

                if (!hasfield)
                {
                    strQuery = "ALTER TABLE   orderdetailshistory ADD COLUMN CookStatus int(1) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("SplitID") != -1)
                    {
                        hasfield = true;

                    }
                }

                if (!hasfield)
                {
                    strQuery = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitID int(2) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                }

                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("SplitTag") != -1)
                    {
                        hasfield = true;

                    }
                }

                if (!hasfield)
                {
                    strQuery = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitTag int(1) NOT NULL default '0'";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

                }


                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("Discount") != -1)
                    {
                        hasfield = true;

                    }
                }

                if (!hasfield)
                {
                    if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                    {


                        strQuery = "ALTER TABLE   orderdetailshistory ADD COLUMN Discount double(15,5) NOT NULL default '0'";
                        myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                    }

                }
            }
            #endregion

            #region new tables
            arrList = new ArrayList();
            hasfield = false;
            // Each table check reads SHOW TABLES again into a fresh list, so a table created by an
            // earlier block is seen by later ones.
            strQuery = "show Tables";
            // SHOW TABLES rows are matched by substring, so any table whose name contains the
            // searched name counts as existing.
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test on each table name; the CREATE below runs only when no name
                // contains "credittransinfonfc".
                if (arrList[i].ToString().Trim().IndexOf("credittransinfonfc") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                // Credit fields are stored as text of fixed widths, so amounts and counts are kept
                // as strings.
                strQuery = "CREATE TABLE `credittransinfonfc` (";
                strQuery += "`InvNum` varchar(16)   default NULL,";
                strQuery += "`PONum` varchar(32) default NULL,";
                strQuery += "`TenderType` varchar(2) default NULL,";
                strQuery += "`TransType` varchar(2) default NULL,";
                strQuery += "`OrigRefNum` varchar(4) default NULL,";
                strQuery += "`ECRRefNum` varchar(16) default NULL,";
                strQuery += "`RequestedAmt` varchar(8) default NULL,";
                strQuery += "`ApprovedAmt` varchar(8) default NULL,";
                strQuery += "`TipAmt` varchar(8) default NULL,";
                strQuery += "`TaxAmt` varchar(8) default NULL,";
                strQuery += "`RemainingBalance` varchar(8) default NULL,";
                strQuery += "`ExtraBalance` varchar(8) default NULL,";
                strQuery += "`AuthCode` varchar(10) default NULL,";
                strQuery += "`ResponseAuthCode` varchar(10) default NULL,";
                strQuery += "`BogusAccountNum` varchar(50) default NULL,";
                strQuery += "`CardType` varchar(10) default NULL,";
                strQuery += "`CvResponse` varchar(8) default NULL,";
                strQuery += "`HostCode` varchar(32) default NULL,";
                strQuery += "`HostResponse` varchar(8) default NULL,";
                strQuery += "`Message` varchar(32) default NULL,";
                strQuery += "`RefNum` varchar(16) default NULL,";
                strQuery += "`ResultCode` varchar(6) default NULL,";
                strQuery += "`ResultTxt` varchar(32) default NULL,";
                strQuery += "`Timstamp` varchar(14) default NULL,";
                strQuery += "`ExtData` text default NULL,";
                strQuery += "`ResponseExtData` text default NULL,";
                strQuery += "`EDCType` varchar(1) default NULL,";
                strQuery += "`CreditCount` varchar(8) default NULL,";
                strQuery += "`CreditAmount` varchar(10) default NULL,";
                strQuery += "`DebitCount` varchar(8) default NULL,";
                strQuery += "`DebitAmount` varchar(10) default NULL,";
                strQuery += "`TID` varchar(20) default NULL,";
                strQuery += "`MID` varchar(20) default NULL,";
                // A newly created table already has host; the host check below only adds it to
                // tables created without it.
                strQuery += "`host` varchar(50) default NULL,";
                strQuery += "`HostTraceNum` varchar(10) default NULL,";
                strQuery += "`BatchNum` varchar(6) default NULL ";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8   ;";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            }

            //-----------------------------------------------------------add column--------------------17.11.14
            arrList = new ArrayList();
            hasfield = false;

            // Runs whether or not the table was just created, so host and SigFileName are checked
            // on every start.
            strQuery = "show columns from   credittransinfonfc";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);

            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                strQuery = "ALTER TABLE  credittransinfonfc ADD COLUMN host varchar(50) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                // SigFileName is nullable text of up to 20 characters.
                if (arrList[i].ToString().Trim().IndexOf("SigFileName") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE  credittransinfonfc ADD COLUMN SigFileName varchar(20) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            // Runs every start to fix TransType to utf8.
            strQuery = " ALTER TABLE `lanriro`.`credittransinfonfc` MODIFY COLUMN `TransType` VARCHAR(2) CHARACTER SET utf8 COLLATE utf8_general_ci DEFAULT NULL;";
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);

            //---------------------------------------------------credittransinfomps

            arrList = new ArrayList();
            hasfield = false;

            // No CREATE runs for credittransinfomps here; only its host and SigCapture columns are
            // checked.
            strQuery = "show columns from   credittransinfomps";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);

            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                strQuery = "ALTER TABLE  credittransinfomps ADD COLUMN host varchar(50) default NULL  ";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }



            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("SigCapture") != -1)
                {
                    hasfield = true;

                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE  credittransinfomps ADD COLUMN SigCapture TEXT default NULL  ";
                // SigCapture is a nullable TEXT column.
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            //_todaymode
            #region  credittransinfompshistory
            if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder"))
            {
                // credittransinfompshistory receives the same two columns as credittransinfomps,
                // only when history or today mode is configured.
                arrList = new ArrayList();
                hasfield = false;

                strQuery = "show columns from   credittransinfompshistory";
                MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);

                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("host") != -1)
                    {
                        hasfield = true;

                    }
                }

                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  credittransinfompshistory ADD COLUMN host varchar(50) default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }



                hasfield = false;
                for (int i = 0; i < arrList.Count; i++)
                {
                    if (arrList[i].ToString().Trim().IndexOf("SigCapture") != -1)
                    {
                        hasfield = true;

                    }
                }
                if (!hasfield)
                {
                    strQuery = "ALTER TABLE  credittransinfompshistory ADD COLUMN SigCapture TEXT default NULL  ";
                    myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                }
            
            }
            #endregion
            #region closereport
            arrList = new ArrayList();
            hasfield = false;
         

            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test on table names, so any table whose name contains "closereport"
                // stops the CREATE.
                if (arrList[i].ToString().Trim().IndexOf("closereport") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                strQuery = "CREATE TABLE `closereport` (";
                strQuery += "`ID` int(10) NOT NULL auto_increment,";
                strQuery += "`ReportDate` datetime default NULL,";
                strQuery += "`CashStartAmount` double(15,5) NOT NULL default '0',";
                strQuery += "`CashStartNextDay` double(15,5) NOT NULL default '0',";
                strQuery += "`Discrepancy` double(15,5) NOT NULL default '0',";
                strQuery += "`staffID` int(10) NOT NULL default '0',";
                // ID is the auto-increment primary key, starting at 1.
                strQuery += "PRIMARY KEY  (`ID`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 AUTO_INCREMENT=1 ;";
             
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);


            }
            #endregion
            #region  add to closereport

            arrList = new ArrayList();
            hasfield = false;

            // A freshly created closereport has no CashDrawAmount, so on a new database this adds
            // it in the same run.
            strQuery = "show columns from  closereport";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("CashDrawAmount") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {
                // CashDrawAmount is NOT NULL with default 0, so existing reports read zero.
                strQuery = "ALTER TABLE closereport  ADD COLUMN CashDrawAmount double(15,5) NOT NULL default '0'";
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            #endregion

            #region clientinfo
            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates clientinfo only when no table name contains "clientinfo".
                if (arrList[i].ToString().Trim().IndexOf("clientinfo") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `clientinfo` (";
                // The timestamp default is a fixed literal rather than the current time.
                strQuery += "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                strQuery += "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                // WaiterID, WaiterRole and cid default to -1, OrderType to 0 and CurrNumPerson to
                // 1.
                strQuery += "`WaiterID` int(10) NOT NULL DEFAULT '-1',";
                strQuery += "`WaiterRole` int(10) NOT NULL DEFAULT '-1',";
                strQuery += "`cid` int(10) NOT NULL DEFAULT '-1',";
                strQuery += "`OrderType` int(10) NOT NULL DEFAULT '0',";
                strQuery += "`CurrDiscount` double NOT NULL DEFAULT '0',";
                strQuery += "`CurrTipAmt` double NOT NULL DEFAULT '0',";
                strQuery += "`CurrDeliFee` double NOT NULL DEFAULT '0',";
                strQuery += "`CurrNumPerson` int(10) NOT NULL DEFAULT '1',";
                strQuery += "`boolIndchar` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "`NoTax` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "`CurrTablesID` varchar(20) DEFAULT '',";
                // One row per client IP address.
                strQuery += "PRIMARY KEY  (`ipaddress`),";
                strQuery += "KEY `ipaddress` (`ipaddress`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
            
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            #endregion

            #region clientorderdetails
            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates clientorderdetails only when no table name contains
                // "clientorderdetails".
                if (arrList[i].ToString().Trim().IndexOf("clientorderdetails") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `clientorderdetails` (";
                strQuery += "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                strQuery += "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                strQuery += "`indexs` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `dishID` varchar(50) NOT NULL DEFAULT '0',";
                strQuery += "  `OrderID` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `quantity` double DEFAULT NULL,";
                strQuery += "  `Fee` double NOT NULL DEFAULT '0',";
                strQuery += "  `dishprice` double NOT NULL DEFAULT '0',";
                strQuery += "  `finished` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `deleted` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `printtime` datetime DEFAULT NULL,";
                // taxable defaults to 1, while every other flag in this table defaults to 0.
                strQuery += "  `taxable` tinyint(1) NOT NULL DEFAULT '1',";
                strQuery += "  `freedish` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `PrintSeq` int(10) DEFAULT NULL,";
                strQuery += "  `IsAccounted` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `IsColor` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `IsSendAll` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `IsPaid` tinyint(1) NOT NULL DEFAULT '0',";
                strQuery += "  `TaxType` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `CookStatus` int(1) NOT NULL DEFAULT '0',";
                strQuery += "  `SplitID` int(2) NOT NULL DEFAULT '0',";
                strQuery += "  `SplitTag` int(1) NOT NULL DEFAULT '0',";
                strQuery += "  `discount` double NOT NULL DEFAULT '0',";
                strQuery += "  `clicked` tinyint(1) NOT NULL DEFAULT '0',";
                // Lines are keyed per client IP, line index and order.
                strQuery += "  PRIMARY KEY (`ipaddress`,`indexs`,`OrderID`),";
                strQuery += "   KEY `ipaddress` (`ipaddress`),";
                strQuery += "  KEY `finished` (`finished`),";
                strQuery += "  KEY `OrderID` (`OrderID`),";
                strQuery += "  KEY `printtime` (`printtime`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
            
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            #endregion
            #region clientspecialdetails

            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates clientspecialdetails only when no table name contains
                // "clientspecialdetails".
                if (arrList[i].ToString().Trim().IndexOf("clientspecialdetails") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `clientspecialdetails` (";
                strQuery += "`TimStamp` timestamp NOT NULL DEFAULT '1979-12-31 16:00:00',";
                strQuery += "`ipaddress` varchar(50) NOT NULL DEFAULT '127.0.0.1',";
                strQuery += "  `oid` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `dishidindex` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `specialid` int(10) NOT NULL DEFAULT '0',";
                strQuery += "  `methodid` int(10) DEFAULT NULL,";
                // subfee is decimal(19,4), and item and addid both default to 1.
                strQuery += "  `subfee` decimal(19,4) NOT NULL DEFAULT '0.0000',";
                strQuery += "  `item` int(10) NOT NULL DEFAULT '1',";
                strQuery += "  `addid` int(3) unsigned NOT NULL DEFAULT '1',";
                // Special lines are keyed per client IP, order, dish index and special.
                strQuery += "  PRIMARY KEY (`ipaddress`,`oid`,`dishidindex`,`specialid`),";
                strQuery += "  KEY `finished` (`ipaddress`),";
                strQuery += "  KEY `dishid` (`dishidindex`),";
                strQuery += "  KEY `oid` (`oid`),";
                strQuery += "  KEY `specialid` (`specialid`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
             
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            #endregion
            #region preprintdata



            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates preprintdata only when no table name contains "preprintdata".
                if (arrList[i].ToString().Trim().IndexOf("preprintdata") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `preprintdata` (";
                // id is an unsigned auto-increment primary key; PrintPageID is indexed separately.
                strQuery += "  `id` int(10) unsigned NOT NULL AUTO_INCREMENT,";
                strQuery += "  `PrintPageID` varchar(100) NOT NULL DEFAULT '127.0.0.1',";
                strQuery += "  `PrintTime` datetime NOT NULL DEFAULT '1979-12-31 16:00:00',";
                strQuery += "  `PrintLine` varchar(255) NOT NULL DEFAULT '',";
                strQuery += "  `FontName` varchar(20) NOT NULL DEFAULT 'GulimChe',";
                strQuery += "  `FontStyle` int(2) NOT NULL DEFAULT '0',";
                // The font columns default to GulimChe at size 12 with style 0.
                strQuery += "  `FontSize` int(3) NOT NULL DEFAULT '12',";
                strQuery += "  `PrintStyle` varchar(10) NOT NULL DEFAULT '0',";
                strQuery += "  `xPos` int(3) NOT NULL DEFAULT '0',";
                strQuery += "  `PrintControl` int(2) NOT NULL DEFAULT '0',";
                strQuery += "  `IFColor` tinyint(1) unsigned NOT NULL DEFAULT '0',";
                strQuery += "  `PageTag` int(1) unsigned NOT NULL DEFAULT '0',";
                strQuery += "  PRIMARY KEY (`id`),";
                strQuery += "  KEY `id` (`id`),";
                strQuery += "  KEY `PrintPageID` (`PrintPageID`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
             
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            #endregion

            #region precredittrans
            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates precredittrans only when no table name contains "precredittrans".
                if (arrList[i].ToString().Trim().IndexOf("precredittrans") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `precredittrans` (";
                strQuery += "  `InvoiceID` int(10) unsigned NOT NULL default '0',";
                strQuery += "  `OrderID` int(10) unsigned NOT NULL default '0',";
                strQuery += "  `UnionPay` varchar(200) default NULL,";
                strQuery += "  `AcctNo` varchar(50) default NULL,";
                strQuery += "  `ExpDate` varchar(5) default NULL,";
                strQuery += "  `CardType` varchar(10) default NULL,";
                // The four amount columns are float(9,2), NOT NULL with default 0.00.
                strQuery += "  `AmountPurchase` float(9,2) NOT NULL default '0.00',";
                strQuery += "  `AmountAuthorize` float(9,2) NOT NULL default '0.00',";
                strQuery += "  `AmountGratuity` float(9,2) NOT NULL default '0.00',";
                strQuery += "  `AmountTax` float(9,2) NOT NULL default '0.00',";
                // TimStamp updates itself on every change to the row.
                strQuery += "  `TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP on update CURRENT_TIMESTAMP,";
                strQuery += "  `CVVData` varchar(50) default NULL,";
                strQuery += "  `AvsAddress` varchar(45) default NULL,";
                strQuery += "  `AvsZip` varchar(8) default NULL,";
                strQuery += "  `TranCode` varchar(15) NOT NULL default '',";
                strQuery += "  `AuthCode` varchar(15) default NULL,";
                strQuery += "  `AcqRefData` varchar(40) default NULL,";
                strQuery += "  `RecordNo` varchar(10) default NULL,";
                strQuery += "  `OperatorID` int(10) unsigned default NULL,";
                strQuery += "  `CredMethod` int(2) NOT NULL default '1',";
                strQuery += "  `IsVoid` tinyint(1) default NULL,";
                strQuery += "  `PostTimeStamp` timestamp NOT NULL default '1980-01-01 00:00:00',";
                strQuery += "  `AvsResult` varchar(5) default NULL,";
                strQuery += "  `CVVResult` varchar(5) default NULL,";
                strQuery += "  `RefNo` varchar(15) default NULL,";
                strQuery += "  `Track2` varchar(100) NOT NULL default '',";
                strQuery += "  `IsAdjusting` tinyint(1) NOT NULL default '0',";
                strQuery += "  `TransactionIDVCode` varchar(20) default NULL,";
                strQuery += "  `VarLenFIDValue` varchar(99) default NULL,";
                strQuery += "  `Cvv2Presence` varchar(1) NOT NULL default ' ',";
                strQuery += "  `CClastfor` varchar(4) NOT NULL default ' ',";
                strQuery += "  `FirstName` varchar(20) NOT NULL default ' ',";
                strQuery += "  `LastName` varchar(20) NOT NULL default ' ',";
                // One pending credit record per invoice.
                strQuery += "  PRIMARY KEY  (`InvoiceID`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";
            
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            #endregion
            #region checktables


            arrList = new ArrayList();
            hasfield = false;


            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // Creates checktables only when no table name contains "checktables".
                if (arrList[i].ToString().Trim().IndexOf("checktables") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                strQuery = "CREATE TABLE `checktables` (";
                strQuery += "  `id` int(10) unsigned NOT NULL AUTO_INCREMENT,";
                // Tables and host are both nullable text of up to 50 characters; Tables is
                // indexed.
                strQuery += "  `Tables` varchar(50) DEFAULT NULL,";
                strQuery += "  `host` varchar(50) DEFAULT NULL,";
                strQuery += "  PRIMARY KEY (`id`),";
                strQuery += "  KEY `id` (`id`),";
                strQuery += "  KEY `Tables` (`Tables`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";


                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            #endregion

            // This goes through GetServerDateTime, so it may be the first call that queries and
            // caches the server clock.
            DateTime today = GetServerDateTime();

            // Holds the business-day date that decides which getnewid rows are kept.
            DateTime dtTime;
            // Hours before CNN.iStartHour belong to the previous business day. With iStartHour 4,
            // a server time of 02:30 maps to yesterday's date and 04:00 maps to today's.
            if (today.Hour < CNN.iStartHour)
                dtTime = today.Date.AddDays(-1);
            else
                dtTime = today.Date;
            // Every getnewid row whose host differs from the current business-day string is
            // removed, so only the current day's rows are kept.
            strQuery = "delete from  getnewid where host <>" + CNN.GetDateStr(dtTime);
            myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            #endregion 

            // The connection is closed only here, after every check and change above.
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        
        }
        /// <summary>
        /// Creates printerstatus if it is absent and adds any of its later columns that are
        /// missing.
        /// </summary>
        public static void AutoFixPrintStatus()
        {
            // Takes its own connection; AutoFixDB does not touch printerstatus.
            MyDBC MyDBc = new MyDBC();

            ArrayList arrList;
           
            arrList = new ArrayList();
            bool hasfield = false;
            string strQuery = "";

            strQuery = "show Tables";
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);



            for (int i = 0; i < arrList.Count; i++)
            {
                // A substring test on table names; the CREATE runs only when no name contains
                // "printerstatus".
                if (arrList[i].ToString().Trim().IndexOf("printerstatus") != -1)
                {
                    hasfield = true;

                }
            }

            if (!hasfield)
            {

                // Creates the table with every current column; the checks below add columns to
                // tables made by older schemas.
                strQuery = "CREATE TABLE `printerstatus` (";
                strQuery += "  `ID` int(10) unsigned NOT NULL auto_increment,";
                strQuery += "`TimStamp` timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP,";
                strQuery += "  `PrinterPort` varchar(100) default NULL,";
                strQuery += "  `Status` int(1) unsigned default NULL,";
                strQuery += "  `Clients` varchar(200) default NULL,";
                strQuery += "  `ClientIP` varchar(100) default NULL,";
                strQuery += "  PRIMARY KEY  (`ID`)";
                strQuery += ") ENGINE=InnoDB DEFAULT CHARSET=utf8 ;";


                // Each if block declares its own myd in its own scope; they are the same MyDBC
                // object.
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            arrList = new ArrayList();
            hasfield = false;

            strQuery = "show columns from  printerstatus";
            // Runs whether or not the table was just created, so a new table finds every column
            // and adds none.
            MyDBc.GetStructionInfo(MyDBc.Mysqlconn, strQuery, arrList);
            for (int i = 0; i < arrList.Count; i++)
            {
                // "Clients" is not a substring of "ClientIP", so the two checks are independent; a
                // table with only ClientIP still gets Clients.
                if (arrList[i].ToString().Trim().IndexOf("Clients") != -1)
                {
                    hasfield = true; ;
                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE printerstatus  ADD COLUMN `Clients` varchar(200) default NULL";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("ClientIP") != -1)
                {
                    hasfield = true; ;
                }
            }
            if (!hasfield)
            {
                strQuery = "ALTER TABLE printerstatus  ADD COLUMN `ClientIP` varchar(100) default NULL";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            hasfield = false;
            for (int i = 0; i < arrList.Count; i++)
            {
                if (arrList[i].ToString().Trim().IndexOf("TimStamp") != -1)
                {
                    hasfield = true; ;
                }
            }
            if (!hasfield)
            {
                // TimStamp defaults to CURRENT_TIMESTAMP, so each added row takes the time of its
                // insert.
                strQuery = "ALTER TABLE printerstatus  ADD COLUMN `TimStamp` timestamp NOT NULL DEFAULT CURRENT_TIMESTAMP";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }

        /// <summary>
        /// Returns the current time, preferring the server clock and caching it after the first
        /// successful read.
        /// </summary>
        public static DateTime GetServerDateTime()
        {
            // Three states: no cached server time (query it), cached but not yet latched (compare
            // clocks), or latched to local time.
            if (CNN.hadServerDateTime)
            {
                // Once UseLocalTime is true it stays true for this process, since nothing in this
                // class sets it back to false.
                if (CNN.UseLocalTime)
                {
                    return DateTime.Now;
                }
                else
                {
                    // Once both clocks agree within three minutes, UseLocalTime is latched on, so
                    // every later call returns local time without touching the database. For
                    // example, a cached server time of 12:00:00 against a local time of 12:02:10
                    // falls inside the window; a local time of 12:03:30 does not.
                    if (DateTime.Compare(CNN.ServerDateTime.AddMinutes(-3), DateTime.Now) < 0 && DateTime.Compare(DateTime.Now, CNN.ServerDateTime.AddMinutes(3)) < 0)
                    {
                        CNN.UseLocalTime = true;
                        return DateTime.Now;
                    }
                    
                    // Outside the window the cache is dropped and the method calls itself; with
                    // hadServerDateTime now false, that call takes the query branch, so the
                    // recursion is one level deep.
                    CNN.hadServerDateTime = false;
                    return GetServerDateTime();
                }

            }
            else
            {
                // This MyDBC is created only on the query branch; the cached branches never open a
                // connection.
                MyDBC MyDBc = new MyDBC();

                // Local time is the fallback, returned unchanged if the query or the parse throws.
                DateTime today = DateTime.Now;
                try
                {
                    string tt = "";

                    // readfill puts the text of the server's now() into tt.
                    MyDBc.readfill(MyDBc.Mysqlconn, ref tt, "select now();");

                    // If the query fails or its text does not parse, the catch leaves
                    // hadServerDateTime false. The caller then gets local time, and the next call
                    // queries the server again.
                    today = DateTime.Parse(tt);
                    // The cached server time is stored three seconds ahead of the value read.
                    // Outside the three-minute window, later calls read the server clock again, so
                    // the returned time keeps advancing.
                    CNN.ServerDateTime = today.AddSeconds(3);
                    // Set only after a successful parse, so a failed read leaves the cache empty.
                    CNN.hadServerDateTime = true;

                    // This test uses the value read, not the copy three seconds ahead. A server
                    // reading 12:00:00 against local 12:01:00 latches local time for later calls,
                    // yet this call still returns the server value.
                    if (DateTime.Compare(today.AddMinutes(-3), DateTime.Now) < 0 && DateTime.Compare(DateTime.Now, today.AddMinutes(3)) < 0)
                    {
                        CNN.UseLocalTime = true;
                    }
                }
                catch
                { }
                // The connection is closed whether or not the query succeeded, since the catch
                // above swallows every exception.
                MyDBc.Mysqlconn.Close();
                MyDBc.Mysqlconn.Dispose();
                MyDBc = null;
                return today;
            }
        }
        /// <summary>
        /// Reads every invoice row into CNN.invoiceTable, with no filter.
        /// </summary>
        public static void loadInvoiceTable()
        {
            MyDBC MyDBc = new MyDBC();
            string strQuery = "SELECT * FROM Invoice";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.invoiceTable);
            // The invoice table is keyed on InvoiceID for Rows.Find lookups.
            CNN.invoiceTable.PrimaryKey = new DataColumn[] { CNN.invoiceTable.Columns["InvoiceID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Reads every named category into CNN.menucattableAll, with no time or weekday filter.
        /// </summary>
        public static void loadCataAll()
        {
            MyDBC MyDBc = new MyDBC();

            int iDay = Convert.ToInt32(DateTime.Today.DayOfWeek);
            // Categories with both names empty are left out, and the rest keep the display order.
            string strQuery = "select * from menucatagory  where not( EnName='' and CNCatagoryName='')   order by ShowSeq asc,MenuCatagoryID asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menucattableAll);
            CNN.menucattableAll.TableName = "MenuCatAll";

            // The MenuCatagoryID key lets callers look up a category with Rows.Find.
            CNN.menucattableAll.PrimaryKey = new DataColumn[] { CNN.menucattableAll.Columns["MenuCatagoryID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Loads the menu items, the categories visible at this hour and weekday, and the print
        /// settings, then links them in dsMenu.
        /// </summary>
        public static void loadMENUtable()
        {
            // Order of steps: submenu, split-package row, optional cap, visible categories, all
            // categories, category 0, printset, then DataSet links and constraints.
            MyDBC MyDBc = new MyDBC();
            string strQuery = "select * from submenu";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatable);
            CNN.menudatatable.TableName = "SubMenu";

            // The key must be set before the Rows.Find on CNN.splitbagid just below.
            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };

            DataRow myRow;

            // The split-package row is made sure to exist both in memory and in the database. The
            // insert writes only id and names; the other values set here exist in memory only.
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                myRow = CNN.menudatatable.NewRow();
                string splitdiases03;
                string zhsplitdiases03;
                splitdiases03 = "*** Split Package ***";
                zhsplitdiases03 = "*** 分開打包 ***";

                myRow["SubmenuID"] = CNN.splitbagid;
                myRow["EnDishName"] = splitdiases03;
                myRow["CnDishName"] = zhsplitdiases03;
                myRow["Price1"] = 0;
                myRow["MenuCatagoryID"] = 0;
                myRow["Price2"] = 0;
                myRow["spcat"] = 0;
                myRow["taxable"] = false;
                // parentid is set as the string "0", while the other numeric fields take integer
                // 0.
                myRow["parentid"] = "0";
                myRow["nextcat"] = 0;
                // The row is added to the in-memory table before the database insert; the insert
                // below runs whether or not it succeeds.
                CNN.menudatatable.Rows.Add(myRow);


                // CNN.splitbagid and both names are joined straight into the SQL text, so they
                // must not contain a single quote.
                strQuery = "insert into submenu  (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + splitdiases03 + "','" + zhsplitdiases03 + "')";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }


            if (CNN.menudatatable.Rows.Count > 10000)
            {
                // Past 10,000 submenu rows, the table is reloaded with every non-"XXXSP" item plus
                // only the 10,000 highest "XXXSP" ids. This caps how many of those rows stay in
                // memory.
                strQuery = "select * from Submenu where submenuid not like 'XXXSP%' union (select * from Submenu where submenuid   like 'XXXSP%' order by submenuid desc limit 0,10000 ) order by submenuid ";
                // On the first load a new DataTable replaces the old reference; later loads refill
                // the table already in dsMenu. The primary key is set again below.
                if (CNN.dsMenu.Tables.Count == 0)
                    CNN.menudatatable = new DataTable();
                // The capped query replaces the first, full fill; the split-package row added
                // above is kept only if its id appears in the capped result.
                MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatable);
                CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };

        
            }


            // The hour comes from server-adjusted time, but the weekday below comes from the local
            // DateTime.Today.
            DateTime today = GetServerDateTime();
            // Only the hour of the server-adjusted time is used; with a time of 14:45, iHour is
            // 14.
            int iHour = Convert.ToInt32(today.Hour.ToString());

            // DayOfWeek converts to 0 for Sunday through 6 for Saturday.
            int iDay = Convert.ToInt32(DateTime.Today.DayOfWeek);



            // A category shows while StartTime <= hour < EndTime. With StartTime 11 and EndTime 15
            // it appears from 11:00 through 14:59. NotShowWeekDays is matched by digit against
            // DayOfWeek (Sunday 0 to Saturday 6), so a value containing "06" hides the category on
            // Sunday and Saturday.
            strQuery = "select * from menucatagory  where not( EnName='' and CNCatagoryName='') and  StartTime <= " + iHour + " and EndTime >" + iHour + " and   (  NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + iDay.ToString().Trim() + "%' ) order by ShowSeq asc,MenuCatagoryID asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menucattable);
            CNN.menucattable.TableName = "MenuCat";

            CNN.menucattable.PrimaryKey = new DataColumn[] { CNN.menucattable.Columns["MenuCatagoryID"] };


            // The same query as loadCataAll, so CNN.menucattableAll is refreshed each time the
            // menu loads.
            strQuery = "select * from menucatagory   where not( EnName='' and CNCatagoryName='')   order by ShowSeq asc,MenuCatagoryID asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menucattableAll);
            CNN.menucattableAll.TableName = "MenuCatAll";

            CNN.menucattableAll.PrimaryKey = new DataColumn[] { CNN.menucattableAll.Columns["MenuCatagoryID"] };

            try
            {
                // Throws when the column is missing, and also when no category rows were loaded,
                // because category 0 is only added further down. Either case leaves the flag
                // false.
                object test = CNN.menucattable.Rows[0]["printseq"];
                CNN.blnHasPrintSeq = true;
            }
            catch (Exception ex)
            {
                CNN.blnHasPrintSeq = false;
            }

            try
            {
                // The same probe for showseq, with the same rules: a missing column or an empty
                // category table leaves blnHasShowSeq false.
                object test = CNN.menucattable.Rows[0]["showseq"];
                CNN.blnHasShowSeq = true;
            }
            catch (Exception ex)
            {
                CNN.blnHasShowSeq = false;
            }





            DataRow myRow1;
            // Category 0 must exist because the split-package row uses MenuCatagoryID 0, and the
            // DishMenu foreign key checks menu rows against this table.
            myRow1 = CNN.menucattable.Rows.Find(0);

            if (myRow1 == null)
            {
                myRow1 = CNN.menucattable.NewRow();

                // The new category 0 sets only its id here and its section just below; other
                // columns keep their defaults.
                myRow1["MenuCatagoryID"] = 0;
                CNN.menucattable.Rows.Add(myRow1);
            }
            // Section is set on category 0 every time, whether the row was loaded or created here.
            myRow1["section"] = 0;

            // AcceptChanges marks the added or edited category 0 as unchanged, so it does not
            // appear as a pending insert.
            CNN.menucattable.AcceptChanges();


            strQuery = "select * from printset";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.printsettable);
            // The key is DishID plus printerid, so each dish has at most one row per printer.
            CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };

            // The tables are added to dsMenu only on the first load. Later loads refill the same
            // table objects through the ref parameter, so the DataSet keeps them.
            if (CNN.dsMenu.Tables.Count == 0)
            {
                // Order of the Add calls sets the order of tables in dsMenu.
                CNN.dsMenu.Tables.Add(CNN.menucattable);
                CNN.dsMenu.Tables.Add(CNN.menudatatable);
                CNN.dsMenu.Tables.Add(CNN.printsettable);
            }

            // Deleting a category sets its dishes' MenuCatagoryID to null rather than deleting
            // them; key changes cascade.
            ForeignKeyConstraint fkc = new ForeignKeyConstraint("DishMenu", CNN.menucattable.Columns["MenuCatagoryID"], CNN.menudatatable.Columns["MenuCatagoryID"]);
            fkc.DeleteRule = Rule.SetNull;
            fkc.UpdateRule = Rule.Cascade;
            fkc.AcceptRejectRule = AcceptRejectRule.Cascade;




            // Deleting a dish deletes its printset rows, and a changed SubmenuID carries over to
            // DishID.
            ForeignKeyConstraint fkc1 = new ForeignKeyConstraint("Printerset",
            CNN.menudatatable.Columns["SubmenuID"], CNN.printsettable.Columns["DishID"]);
            fkc1.DeleteRule = Rule.Cascade;
            fkc1.UpdateRule = Rule.Cascade;
            fkc1.AcceptRejectRule = AcceptRejectRule.Cascade;



            ForeignKeyConstraint fkc2 = new ForeignKeyConstraint("Selfcontrain",
            CNN.menudatatable.Columns["SubmenuID"], CNN.menudatatable.Columns["parentid"]);
            fkc2.DeleteRule = Rule.Cascade;
            fkc2.UpdateRule = Rule.Cascade;
            fkc2.AcceptRejectRule = AcceptRejectRule.Cascade;

            // Constraints are added only when the table has none, so repeat loads do not try to
            // add a second constraint with the same name. Dishes whose category is hidden at this
            // hour or weekday break the DishMenu link, so it is left off in that case.
            if (CNN.menudatatable.Constraints.Count == 0)
            {
                try
                {
                    CNN.menudatatable.Constraints.Add(fkc);
                }
                catch (ArgumentException)
                {
                }
            }

            if (CNN.printsettable.Constraints.Count == 0)
            {
                // Printerset is added only when printsettable has no constraints yet, the same
                // guard as for DishMenu.
                CNN.printsettable.Constraints.Add(fkc1);
            }


            // Enforcement is switched on only after all three tables are filled and linked. Rows
            // that break a constraint make this throw.
            CNN.dsMenu.EnforceConstraints = true;
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Same as loadMENUtable, except every named category is loaded regardless of hour or
        /// weekday.
        /// </summary>
        public static void loadMENUtableSet()
        {
            // Same order of steps as loadMENUtable; only the category query differs, along with
            // the handling of the capped table and of the DishMenu constraint.
            MyDBC MyDBc = new MyDBC();
            string strQuery = "select * from submenu";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatable);
            CNN.menudatatable.TableName = "SubMenu";

            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };

            DataRow myRow;

            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                myRow = CNN.menudatatable.NewRow();
                string splitdiases03;
                string zhsplitdiases03;
                splitdiases03 = "*** Split Package ***";
                zhsplitdiases03 = "*** 分開打包 ***";

                myRow["SubmenuID"] = CNN.splitbagid;
                myRow["EnDishName"] = splitdiases03;
                myRow["CnDishName"] = zhsplitdiases03;
                myRow["Price1"] = 0;
                myRow["MenuCatagoryID"] = 0;
                myRow["Price2"] = 0;
                myRow["spcat"] = 0;
                myRow["taxable"] = false;
                myRow["parentid"] = "0";
                myRow["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(myRow);

                strQuery = "insert into submenu  (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + splitdiases03 + "','" + zhsplitdiases03 + "')";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }

            if (CNN.menudatatable.Rows.Count > 10000)
            {
                strQuery = "select * from Submenu where submenuid not like 'XXXSP%' union (select * from Submenu where submenuid   like 'XXXSP%' order by submenuid desc limit 0,10000 ) order by submenuid ";
                // Unlike loadMENUtable, a new DataTable always replaces CNN.menudatatable here,
                // even when dsMenu already holds the earlier one.
                CNN.menudatatable = new DataTable();
                MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatable);
                CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };


            }


            // No StartTime, EndTime or NotShowWeekDays filter, so every named category is visible
            // for setup.
            strQuery = "select * from menucatagory  where not( EnName='' and CNCatagoryName='')  order by ShowSeq asc,MenuCatagoryID asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menucattable);
            CNN.menucattable.TableName = "MenuCat";

            CNN.menucattable.PrimaryKey = new DataColumn[] { CNN.menucattable.Columns["MenuCatagoryID"] };


            strQuery = "select * from menucatagory   where not( EnName='' and CNCatagoryName='')     order by ShowSeq asc,MenuCatagoryID asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menucattableAll);
            CNN.menucattableAll.TableName = "MenuCatAll";

            CNN.menucattableAll.PrimaryKey = new DataColumn[] { CNN.menucattableAll.Columns["MenuCatagoryID"] };

            try
            {
                object test = CNN.menucattable.Rows[0]["printseq"];
                CNN.blnHasPrintSeq = true;
            }
            catch (Exception ex)
            {
                CNN.blnHasPrintSeq = false;
            }

            try
            {
                object test = CNN.menucattable.Rows[0]["showseq"];
                CNN.blnHasShowSeq = true;
            }
            catch (Exception ex)
            {
                CNN.blnHasShowSeq = false;
            }






            DataRow myRow1;
            myRow1 = CNN.menucattable.Rows.Find(0);

            if (myRow1 == null)
            {
                myRow1 = CNN.menucattable.NewRow();

                myRow1["MenuCatagoryID"] = 0;
                CNN.menucattable.Rows.Add(myRow1);
            }
            myRow1["section"] = 0;

            // Marks category 0 and any other pending change as unchanged, as in loadMENUtable.
            CNN.menucattable.AcceptChanges();


            strQuery = "select * from printset";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.printsettable);
            CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };

            if (CNN.dsMenu.Tables.Count == 0)
            {
                CNN.dsMenu.Tables.Add(CNN.menucattable);
                CNN.dsMenu.Tables.Add(CNN.menudatatable);
                CNN.dsMenu.Tables.Add(CNN.printsettable);
            }

            ForeignKeyConstraint fkc = new ForeignKeyConstraint("DishMenu", CNN.menucattable.Columns["MenuCatagoryID"], CNN.menudatatable.Columns["MenuCatagoryID"]);
            fkc.DeleteRule = Rule.SetNull;
            fkc.UpdateRule = Rule.Cascade;
            fkc.AcceptRejectRule = AcceptRejectRule.Cascade;




            ForeignKeyConstraint fkc1 = new ForeignKeyConstraint("Printerset",
            CNN.menudatatable.Columns["SubmenuID"], CNN.printsettable.Columns["DishID"]);
            fkc1.DeleteRule = Rule.Cascade;
            fkc1.UpdateRule = Rule.Cascade;
            fkc1.AcceptRejectRule = AcceptRejectRule.Cascade;



            ForeignKeyConstraint fkc2 = new ForeignKeyConstraint("Selfcontrain",
            CNN.menudatatable.Columns["SubmenuID"], CNN.menudatatable.Columns["parentid"]);
            fkc2.DeleteRule = Rule.Cascade;
            fkc2.UpdateRule = Rule.Cascade;
            fkc2.AcceptRejectRule = AcceptRejectRule.Cascade;

            if (CNN.menudatatable.Constraints.Count == 0)
            {
                // Here the Add is not wrapped in a try, so a failure to add DishMenu throws to the
                // caller.
                CNN.menudatatable.Constraints.Add(fkc);
            }

            if (CNN.printsettable.Constraints.Count == 0)
            {
                CNN.printsettable.Constraints.Add(fkc1);
            }

            CNN.dsMenu.EnforceConstraints = true;
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        /// <summary>
        /// Loads sections, table sections, specials and special categories, and links specials to
        /// their categories.
        /// </summary>
        public static void loadSPtable()
        {
            MyDBC MyDBc = new MyDBC();
            // Only enabled sections, ordered by showseq and then by roomid.
            string strQuery = "select * from sections  where enable=1 order by showseq, roomid";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.roomdatatable);
            // When no section is enabled, every section used by a category with id above 0 is
            // enabled, then the list is read again. If none qualifies, the table stays empty.
            if (CNN.roomdatatable.Rows.Count == 0)
            {
                // Enables each section referenced by a category with id above 0; if categories 1
                // and 2 both use section 3, section 3 is enabled once.
                strQuery = "update sections  set enable = 1 where roomid in (select section from menucatagory  where MenuCatagoryID>0 group by section)";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
                strQuery = "select * from sections  where enable=1 order by showseq, roomid";
                MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.roomdatatable);
            }
            // The roomid key is set after the possible second fill, so it applies to whichever
            // result was read last.
            CNN.roomdatatable.PrimaryKey = new DataColumn[] { CNN.roomdatatable.Columns["roomid"] };

            // tablesections is read whole; its roomid key allows one row per roomid.
            strQuery = "select * from tablesections  order by roomid";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.tablesectiondatatable);
            CNN.tablesectiondatatable.PrimaryKey = new DataColumn[] { CNN.tablesectiondatatable.Columns["roomid"] };


            strQuery = "select * from special";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.specialdatatable);
            CNN.specialdatatable.TableName = "Special";

            // specials are keyed by s_id for Rows.Find lookups.
            CNN.specialdatatable.PrimaryKey = new DataColumn[] { CNN.specialdatatable.Columns["s_id"] };

            strQuery = "select * from spcat";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.spcattable);
            CNN.spcattable.TableName = "SpCat";

            // Special categories are keyed by spcatid, the parent column of the Spcecial
            // constraint below.
            CNN.spcattable.PrimaryKey = new DataColumn[] { CNN.spcattable.Columns["spcatid"] };

            DataSet dsSpecial = new DataSet("Special");

            // Spcat and special are attached to dsSpecial only once, the same way as the menu
            // tables.
            if (CNN.dsSpecial.Tables.Count == 0)
            {
                CNN.dsSpecial.Tables.Add(CNN.spcattable);
                CNN.dsSpecial.Tables.Add(CNN.specialdatatable);
            }



            // Deleting a special category nulls Catagory on its specials; id changes cascade.
            ForeignKeyConstraint fkc = new ForeignKeyConstraint("Spcecial", CNN.spcattable.Columns["spcatid"], CNN.specialdatatable.Columns["Catagory"]);
            fkc.DeleteRule = Rule.SetNull;
            fkc.UpdateRule = Rule.Cascade;
            fkc.AcceptRejectRule = AcceptRejectRule.Cascade;


            // Added only when the special table has no constraints, so repeat loads do not add a
            // second Spcecial constraint.
            if (CNN.specialdatatable.Constraints.Count == 0)
            {
                CNN.specialdatatable.Constraints.Add(fkc);
            }

            // Enforcement starts only after both tables are filled and linked; specials whose
            // Catagory has no matching spcatid make this throw.
            CNN.dsSpecial.EnforceConstraints = true;
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }//load special
        public static void loadQSPtable()
        {
            MyDBC MyDBc = new MyDBC();
            // Quick specials are read in showseq order.
            string strQuery = "select * from quickspecial   order by showseq asc";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.quicksptable);
            CNN.quicksptable.TableName = "QuickSpecial";

            CNN.quicksptable.PrimaryKey = new DataColumn[] { CNN.quicksptable.Columns["id"] };

            string strT1;
            // PopupSpecialforCata is a "|"-separated id list. "1|3|x" builds " ID = 1 or ID = 3";
            // entries that are not numbers are skipped.
            if (CNN.config("PopupSpecialforCata").Trim(new char[] { '|' }).Length > 0)
            {
                strT1 = "";
                // Splits on "|" and drops empty entries, so "|2||5|" yields "2" and "5".
                foreach (string popupPart in CNN.config("PopupSpecialforCata").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int popupId;
                    // TryParse keeps only whole numbers; " 4 " is trimmed and accepted, "4a" is
                    // skipped.
                    if (int.TryParse(popupPart.Trim(), out popupId))
                        strT1 += (strT1.Length > 0 ? " or ID = " : " ID = ") + popupId;
                }
                // If no entry parses, no query runs and popupsptable keeps whatever it held
                // before.
                if (strT1.Length > 0)
                {
                    // strT1 holds only parsed integers, so the where clause contains nothing but
                    // numbers, "ID =" and "or".
                    strQuery = "select * from quickspecial  where " + strT1 + " order by showseq asc";
                    MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.popupsptable);
                    CNN.popupsptable.TableName = "PopupSpecial";

                    CNN.popupsptable.PrimaryKey = new DataColumn[] { CNN.popupsptable.Columns["id"] };
                }
            }
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }//load quickspecial
        /// <summary>
        /// Reads the restaurant settings from the first description row into CNN and
        /// GlobalConstants.
        /// </summary>
        public static void loadRATEinfo()
            {
            MyDBC MyDBc = new MyDBC();
                string strQuery = "select * from description";
                // Reads every description row, though setRATEinfo only uses row 0.
                MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.destb);
                MyDBc.Mysqlconn.Close();
                MyDBc.Mysqlconn.Dispose();
                // setRATEinfo works only on CNN.destb, so it runs after the connection is closed.
                setRATEinfo();
            }
        // Also run on the SQLite copy of the table by MainLibLite.loadRATEinfo.
        public static void setRATEinfo()
            {
                // The description table must have at least one row, because only row 0 is read and
                // an empty table throws here.
                CNN.GeoLocation = CNN.destb.Rows[0]["GeoLocation"].ToString().Trim();
                // DistanceDcharge falls back to empty when the column is missing. GeoLocation
                // above has no fallback, since AutoFixDB adds that column.
                try
                {
                    CNN.DistanceDcharge = CNN.destb.Rows[0]["DistanceDcharge"].ToString().Trim();
                }
                catch
                {
                    CNN.DistanceDcharge = "";
                }

                // A NULL specialtext or specialtext2 becomes an empty string through ToString.
                CNN.specialtext = CNN.destb.Rows[0]["specialtext"].ToString();
                CNN.specialtext2 = CNN.destb.Rows[0]["specialtext2"].ToString();
                


                // Tax settings are stored as percentages; 13 becomes 0.13.
                CNN.TAX = CNN.doubConfig("TAX") / 100;
                // TAX1, TAX2 and TAX3 are divided by 100 in the same way as TAX.
                CNN.TAX1 = CNN.doubConfig("TAX1") / 100;
                CNN.TAX2 = CNN.doubConfig("TAX2") / 100;
                CNN.TAX3 = CNN.doubConfig("TAX3") / 100;
                try
                {
                    // GetBoolean converts the stored value; if the column is missing or the
                    // conversion throws, blnPrintSeq becomes false.
                    CNN.blnPrintSeq = CNN.GetBoolean(CNN.destb.Rows[0]["printseq"]);
                }
                catch (Exception)
                {
                    CNN.blnPrintSeq = false;
                }

                try
                {
                    CNN.blnShowSeq = CNN.GetBoolean(CNN.destb.Rows[0]["showseq"]);
                }
                catch (Exception)
                {
                    CNN.blnShowSeq = false;
                }

                try
                {
                    // Convert.ToString turns a NULL into an empty string; the catch also gives an
                    // empty separator when the column is missing.
                    GlobalConstants.strComboSeparator = Convert.ToString(CNN.destb.Rows[0]["ComboSeparator"]);
                }
                catch (Exception)
                {
                    GlobalConstants.strComboSeparator = "";
                }

                try
                {
                    // The "***" fallback applies only when reading throws; a NULL PrefixString
                    // gives an empty prefix instead.
                    GlobalConstants.preStringOfSubItem = Convert.ToString(CNN.destb.Rows[0]["PrefixString"]);
                }
                catch (Exception)
                {
                    GlobalConstants.preStringOfSubItem = "***";
                }

                try
                {
                    // MaxNumber defaults to 5 when the column is missing or its value does not
                    // convert.
                    GlobalConstants.intMaxNumber = Convert.ToInt32(CNN.destb.Rows[0]["MaxNumber"]);
                }
                catch (Exception ex)
                {
                    GlobalConstants.intMaxNumber = 5;
                }

                // Convert.ToBoolean is not wrapped in a try, so AdjustPrice must exist and be
                // non-NULL or this throws.
                CNN.isEatinAdjustPricedChecked = Convert.ToBoolean(CNN.destb.Rows[0]["AdjustPrice"]);
                // An empty or NULL AdjustAmount gives 0; "2.5" gives 2.5.
                if (CNN.destb.Rows[0]["AdjustAmount"].ToString() == "")
                {
                    CNN.eatinAdjustAmount = 0;
                }
                else
                {
                    CNN.eatinAdjustAmount = Convert.ToDouble(CNN.destb.Rows[0]["AdjustAmount"]);
                }

                CNN.isWalkinAdjustPricedChecked = Convert.ToBoolean(CNN.destb.Rows[0]["AdjustPriceWalkin"]);
                if (CNN.destb.Rows[0]["AdjustAmount"].ToString() == "")
                {
                    CNN.walkinAdjustAmount = 0;
                }
                else
                {
                    CNN.walkinAdjustAmount = Convert.ToDouble(CNN.destb.Rows[0]["AdjustAmount"]);
                }

                // Tip rate is a percentage too; 15 becomes 0.15.
                CNN.tiprate=  Convert.ToDouble(CNN.destb.Rows[0]["tiprate"])/100;
                // bagprinter, reportprinter and TodaysIDprinter are converted with no fallback, so
                // each must exist and hold a number.
                CNN.bagprinter = Convert.ToInt32(CNN.destb.Rows[0]["bagprinter"]);
                CNN.reportprinter = Convert.ToInt32(CNN.destb.Rows[0]["reportprinter"]);
                
                CNN.TodaysIDprinter = Convert.ToInt32(CNN.destb.Rows[0]["TodaysIDprinter"]);
                CNN.TodaysIDPrint = Convert.ToBoolean(CNN.destb.Rows[0]["TodaysIDprint"]);
                // autoprintmap goes through CNN.GetBoolean, while TodaysIDprint just above uses
                // Convert.ToBoolean.
                CNN.automapprinting = CNN.GetBoolean(CNN.destb.Rows[0]["autoprintmap"]);

                // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties to
                // even, so 12.5 would become 12 and 13.5 would become 14.
                CNN.mindelcharamt = Convert.ToInt32(CNN.destb.Rows[0]["DminForcharge"]);

                // The table is renamed after loading and gets an ID key for later lookups.
                CNN.destb.TableName = "Rate Info";

                // ID becomes the key of the renamed table; setting it throws if two description
                // rows share an ID.
                CNN.destb.PrimaryKey = new DataColumn[] { CNN.destb.Columns["ID"] };
            }//load emrate
        public static void loadSubMenutable()
        {
            // Fills CNN.menudatatable with every submenu row, without the row cap, table name or
            // DataSet links of loadMENUtable.
            MyDBC MyDBc = new MyDBC();
            string strQuery = "select * from Submenu";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatable);

            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };

            DataRow myRow;

            // The same split-package check and insert as in loadMENUtable, with the same rule on
            // quotes in the SQL text.
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                myRow = CNN.menudatatable.NewRow();
                string splitdiases03;
                string zhsplitdiases03;
                splitdiases03 = "*** Split Package ***";
                zhsplitdiases03 = "*** 分開打包 ***";

                myRow["SubmenuID"] = CNN.splitbagid;
                myRow["EnDishName"] = splitdiases03;
                myRow["CnDishName"] = zhsplitdiases03;
                myRow["Price1"] = 0;
                myRow["MenuCatagoryID"] = 0;
                myRow["Price2"] = 0;
                myRow["spcat"] = 0;
                myRow["taxable"] = false;
                myRow["parentid"] = "0";
                myRow["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(myRow);


                strQuery = "insert into submenu  (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + splitdiases03 + "','" + zhsplitdiases03 + "')";
                LanriRo.DbClass myd = MyDBc;
                myd.UpdateDB(MyDBc.Mysqlconn, strQuery, null);
            }
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }//load all submenutable
        public static void loadSubMenutableNoSp()
        {
            MyDBC MyDBc = new MyDBC();
            // Excludes the "XXXSP" items, giving a full list with no cap.
            string strQuery = "select * from Submenu where submenuid not like 'XXXSP%'";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.menudatatableNoSp);
            // Keyed by SubmenuID in a separate table, CNN.menudatatableNoSp, so CNN.menudatatable
            // is left untouched.
            CNN.menudatatableNoSp.PrimaryKey = new DataColumn[] { CNN.menudatatableNoSp.Columns["SubmenuID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }//load all submenutable
        public static void loadComboInfoTable()
        {
            MyDBC MyDBc = new MyDBC();
            // Reads every comboinfo row, keyed by id.
            string strQuery = "select * from comboinfo";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.comboinfotable);
            CNN.comboinfotable.PrimaryKey = new DataColumn[] { CNN.comboinfotable.Columns["id"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        public static void loadOrderTable(int OrderID)
        {
            // Ids of zero or below do nothing, and ordertable keeps its previous rows.
            if (OrderID > 0)
            {
                MyDBC MyDBc = new MyDBC();

                // OrderID is an int, so only digits (and no quotes) are added to the query text.
                string strQuery = "select * from  orders   where OrderID=" + OrderID;
                MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.ordertable);
                // Column lookup by name falls back to a case-insensitive match, so "orderid" finds
                // an OrderID column.
                CNN.ordertable.PrimaryKey = new DataColumn[] { CNN.ordertable.Columns["orderid"] };

                MyDBc.Mysqlconn.Close();
                MyDBc.Mysqlconn.Dispose();
                MyDBc = null;
            }
        }//load ordertable
        public static void loadEMtable()
        {

            MyDBC MyDBc = new MyDBC();

            // Only staff with no EndDate are loaded. loadAllEMtable fills the same table with
            // every employee.
            string strQuery = "select * from  employee  where isnull(EndDate)";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.emdatatable);
            // staffID is the key, so Rows.Find by staff ID works on either loaded set.
            CNN.emdatatable.PrimaryKey = new DataColumn[] { CNN.emdatatable.Columns["staffID"] };

            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;

        }
        public static void loadAllEMtable()
        {

            MyDBC MyDBc = new MyDBC();

            // Reads every employee, including those with an EndDate, into the same
            // CNN.emdatatable.
            string strQuery = "select * from  employee   ";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.emdatatable);
            CNN.emdatatable.PrimaryKey = new DataColumn[] { CNN.emdatatable.Columns["staffID"] };

            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;

        }
        public static void loadZipMaptable()
        {

            MyDBC MyDBc = new MyDBC();

            string strQuery = "select * from  zipmap";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.zipdatatable);

            // zipcode is the key; setting it throws if two zipmap rows share a zip code.
            CNN.zipdatatable.PrimaryKey = new DataColumn[] { CNN.zipdatatable.Columns["zipcode"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;

        }
        public static void loadOtNotesTable()
        {
            MyDBC MyDBc = new MyDBC();

            string strQuery = "select * from customernotes ";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.OtNotesTable);
            // Customer notes are keyed by notesID.
            CNN.OtNotesTable.PrimaryKey = new DataColumn[] {CNN.OtNotesTable.Columns["notesID"] };

            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        public static void loadTBtable()
        {
            //tablesetting
            MyDBC MyDBc = new MyDBC();

            string strQuery = "select * from tablesetting";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.tbdatatable);
            // Table settings are keyed by TbID.
            CNN.tbdatatable.PrimaryKey = new DataColumn[] { CNN.tbdatatable.Columns["TbID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;

        }
        /// <summary>
        /// Loads recent calls into CallInPhoneTable and rebuilds the caller list from them.
        /// </summary>
        public static void loadPhoneTable()
        {
            MyDBC MyDBc = new MyDBC();

            // inserted CallDate may be '0000-00-00 00:00:00'
            string sql = "update phoneinfo  set CallDate =Calltime where CallDate='0000-00-00 00:00:00'";
            // The CallDate repair runs on every load, before the rows are read.
            LanriRo.DbClass myd = MyDBc;
            myd.UpdateDB(MyDBc.Mysqlconn, sql, null);

            // Only the newest CNN.maxCallidQueue calls are loaded, newest first.
            string strQuery = "select  * from phoneinfo  order by id desc  limit " + CNN.maxCallidQueue;
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.CallInPhoneTable);
            CNN.CallInPhoneTable.PrimaryKey = new DataColumn[] { CNN.CallInPhoneTable.Columns["id"] };
                // The caller list is cleared before the rebuild below.
                CNN.callerList.Clear();
                clsCallerInfo clsCaller = new clsCallerInfo();

                CallerData nd;
                // The loop walks the rows backwards, so callers are inserted oldest first and the
                // newest call ends up inserted last.
                for (int i = (CNN.CallInPhoneTable.Rows.Count - 1); i >= 0; i--)
                {
                    nd = new CallerData();
                    // Columns 1 to 3 are read by position, so their order in phoneinfo matters.
                    nd.PhoneNumber = CNN.CallInPhoneTable.Rows[i][1].ToString();
                    // Numbers longer than ten characters lose their first character and are cut to
                    // ten. "14165551234" becomes "4165551234"; "OUT OF AREA" text is left whole.
                    if (nd.PhoneNumber.Length > 10 && nd.PhoneNumber.IndexOf("OUT OF AREA") == -1)
                    {
                        nd.PhoneNumber = nd.PhoneNumber.Substring(1, 10);
                    }
                    nd.Name = CNN.CallInPhoneTable.Rows[i][2].ToString();
                    // Column 3 is converted to an int with no fallback, so it must hold a number.
                    nd.Line = Convert.ToInt32(CNN.CallInPhoneTable.Rows[i][3]);
                    // Falls back to Calltime when reading CallDate throws.
                    try
                    {
                        nd.CallDate = CNN.CallInPhoneTable.Rows[i]["CallDate"].ToString().Trim();
                    }
                    catch
                    {
                        nd.CallDate = CNN.CallInPhoneTable.Rows[i]["Calltime"].ToString().Trim();
                    }
                    // The ID column is read by name and stored as text.
                    nd.ID = CNN.CallInPhoneTable.Rows[i]["ID"].ToString();

                    clsCaller.InsertNewCaller(nd);
                }
                // Only the local helper is dropped; the callers it inserted stay wherever
                // InsertNewCaller put them.
                clsCaller = null;

            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;



        }
        public static void loadStreeTable()
        {
            MyDBC MyDBc = new MyDBC();
            DataTable dt = new DataTable();

            string strQuery;
            string strEmpFix;
            try
            {
                // Drops everything up to the first space. "12 Main St" gives "Main St"; a value
                // with no space is kept whole because InStr returns 0.
                strEmpFix = "SELECT DISTINCT SUBSTRING(street, InStr(street,' ')+1, LENGTH(street) ) AS streetName FROM customer";

                // Fills a local table, not a CNN one; only its names are kept.
                MyDBc.TableFill(MyDBc.Mysqlconn, strEmpFix, ref dt);
                dt.TableName = "Customers";
            }
            catch (Exception ex)
            {
                // A failed read shows a message and then goes on with the empty table, so no names
                // are added.
                frmShowMess f1 = new frmShowMess("Customer Fill Errror",true );
               
                    f1.ShowDialog();
                f1.Dispose();
            }

            // With an empty dt, as after a failed read, the loop adds nothing.
            foreach (DataRow row in dt.Rows)
            {
                strQuery = Convert.ToString(row["streetName"]);
                // Empty names are skipped; names are added to CNN.streetnames without clearing it
                // first.
                if (strQuery.Length > 0)
                {
                    CNN.streetnames.Add(strQuery);
                }

            }
            // The local table is disposed once its names are copied.
            dt.Dispose();

            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }//load streettable
        public static void LoadManagerRight()
        {
            MyDBC MyDBc = new MyDBC();
            // Manager rights are read whole and keyed by id.
            string strQuery = "select * from managerright";
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.ManagerRightTable);
            CNN.ManagerRightTable.TableName = "ManagerRightTable";
            CNN.ManagerRightTable.PrimaryKey = new DataColumn[] { CNN.ManagerRightTable.Columns["id"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        public static void loadCouponTable()
        {
            MyDBC MyDBc = new MyDBC();

            // Keeps coupons that are not yet expired plus those with the fixed sentinel
            // expiredate, which the query treats as never expiring.
            string strQuery = "select  coupon_code,name,description,max_use,times_used,custom1,custom2,custom3,custom4,custom5,date_added,last_modified,expiredate,active from coupon where expiredate>now() or expiredate=timestamp('1980-01-01')";
            // Only the listed coupon columns are read, not the whole row.
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.CouponTable);
            CNN.CouponTable.PrimaryKey = new DataColumn[] { CNN.CouponTable.Columns["Coupon_ID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
        public static void loadPrintpre()
        {
            MyDBC MyDBc = new MyDBC();

            string strQuery = "select * from  printerprev";
            // Printer settings are read whole, named printerprev and keyed by ID; AutoFixDB's
            // printerprev updates run before this load when both are called at startup.
            MyDBc.TableFill(MyDBc.Mysqlconn, strQuery, ref CNN.Printpre);
            CNN.Printpre.TableName = "printerprev";
            CNN.Printpre.PrimaryKey = new DataColumn[] { CNN.Printpre.Columns["ID"] };
            MyDBc.Mysqlconn.Close();
            MyDBc.Mysqlconn.Dispose();
            MyDBc = null;
        }
    }

}

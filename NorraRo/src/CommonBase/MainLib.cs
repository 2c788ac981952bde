/*
 * Reads configuration and lookup tables from the database through GlobalLib.TableFill and stores
 * them in static fields on CNN, NorraRo.Temp and GlobalConstants, where other code reads them.
 * Most loaders run one SELECT, store the DataTable and set a primary key so callers can look rows
 * up with Rows.Find. The menu loaders also make sure a split-package dish row exists, put the
 * category, dish and printer tables into CNN.dsMenu once, and relate them with foreign-key
 * constraints. loadRATEinfo turns the first row of the description table into tax rates, printer
 * numbers and flags, and falls back to defaults where a guarded read throws.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Odbc;
using NorraRo;

namespace CommonBase 
{
	/// <summary>
	/// Holds only static methods. Table loaders replace the CNN field they fill on every call.
	/// loadCustNameList clears its list before filling it, while loadStreeTable adds to
	/// CNN.streetnames without clearing it, so street names build up across repeated calls.
	/// </summary>
	sealed class MainLib
	{
        /// <summary>
        /// Loads every employee row and keys the table on staffid, so a staff member can be fetched
        /// with CNN.emdatatable.Rows.Find(id). The connection is passed by ref but is never
        /// reassigned here.
        /// </summary>
        public static void loadEMtable(ref IDbConnection conn)
        {
            string tmpSql = "select * from employee";
            CNN.emdatatable = GlobalLib.TableFill(conn, tmpSql, null);

            // Setting PrimaryKey makes DataTable check the loaded rows, so duplicate or null
            // staffid values throw at this point rather than later.
            CNN.emdatatable.PrimaryKey = new DataColumn[] { CNN.emdatatable.Columns["staffid"] };
        }

        /// <summary>
        /// 加载 combo info 设置表
        /// </summary>
        /// <param name="conn"></param>
        public static void loadComboInfoTable(IDbConnection conn)
        {
            // Loads the combo settings and keys them on id for Rows.Find lookups.
            string tmpSql = "select * from comboinfo";
            CNN.comboinfotable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.comboinfotable.PrimaryKey = new DataColumn[] { CNN.comboinfotable.Columns["id"] };
        }

        /// <summary>
        /// Rebuilds the incoming-call queue from the newest PhoneInfo rows. The rows arrive newest
        /// first and are walked from the end, so callers are inserted oldest first.
        /// </summary>
        public static void loadPhoneTable(ref IDbConnection conn)
        {
            // The LIMIT keeps only the newest CNN.maxCallidQueue rows. With a limit of 20 and ids
            // 1 to 100 stored, ids 100 down to 81 come back in that order.
            string sql = "select  * from PhoneInfo order by id desc  limit " + CNN.maxCallidQueue;
            CNN.CallInPhoneTable = GlobalLib.TableFill(conn, sql, null);
            CNN.CallInPhoneTable.PrimaryKey = new DataColumn[] { CNN.CallInPhoneTable.Columns["id"] };
            // The shared caller list is emptied before it is refilled, so the queue matches only
            // what this query returned.
            CNN.callerList.Clear();
            clsCallerInfo caller = new NorraRo.clsCallerInfo();
            // Reverse walk: if rows 0, 1 and 2 hold ids 50, 49 and 48, then i = 2 inserts 48
            // first, then 49, then 50.
            for (int i = CNN.CallInPhoneTable.Rows.Count - 1; i >= 0; i--)
            {
                CallerData thiscaller = new CallerData();
                // Phone number, name and line are read by column position 1, 2 and 3, so this
                // depends on the column order that select * returns for PhoneInfo.
                thiscaller.PhoneNumber = CNN.CallInPhoneTable.Rows[i][1].ToString();
                // A number longer than ten characters drops its first character and keeps the next
                // ten; 15551234567 becomes 5551234567. The > 10 test ensures Substring(1, 10) has
                // the 11 characters it needs.
                if (thiscaller.PhoneNumber.Length > 10)
                {
                    thiscaller.PhoneNumber = thiscaller.PhoneNumber.Substring(1, 10);
                }
                thiscaller.Name = CNN.CallInPhoneTable.Rows[i][2].ToString();
                // Convert.ToInt32 throws on a DBNull line value, and nothing here catches it.
                thiscaller.Line = Convert.ToInt32(CNN.CallInPhoneTable.Rows[i][3]);
                // If the table has no CallDate column, the DataRow indexer throws and the time is
                // taken from the Calltime column instead.
                try
                {
                    thiscaller.CallDate = CNN.CallInPhoneTable.Rows[i]["CallDate"].ToString().Trim();
                }
                catch
                {
                    thiscaller.CallDate = CNN.CallInPhoneTable.Rows[i]["Calltime"].ToString().Trim();
                }
                thiscaller.ID = CNN.CallInPhoneTable.Rows[i]["ID"].ToString();
                caller.InsertNewCaller(thiscaller);
            }
            // The table is disposed once the queue holds its own CallerData values. Those values
            // were read out as strings and an int, so they are not affected.
            CNN.CallInPhoneTable.Dispose();
            caller = null;
        }

        /// <summary>
        /// Loads the special-request table keyed on id. If the query or the keying throws, the user
        /// is asked to update the table and the exception goes no further.
        /// </summary>
        public static void loadSpRequestInfo(ref IDbConnection conn)
        {
            try
            {
                string sql = "select * from SpRequestInfo";
                CNN.spRequesetable = GlobalLib.TableFill(conn, sql, null);
                CNN.spRequesetable.PrimaryKey = new DataColumn[] { CNN.spRequesetable.Columns["id"] };
                // Turning off AllowNew on the default view stops grids bound to it from adding
                // rows.
                CNN.spRequesetable.DefaultView.AllowNew = false;
            }
            catch
            {
                MessageBox.Show("Please update your table!");
            }
        }

        /// <summary>
        /// Collects distinct street names from customer addresses and drops everything up to the
        /// first space. For example, "123 Main St" gives InStr 4, so SUBSTRING starts at 5 and
        /// yields "Main St". A street with no space gets InStr 0 and comes back whole.
        /// </summary>
        public static void loadStreeTable(ref IDbConnection conn)
        {
            DataTable dtable = new DataTable();
            try
            {
                string strsql = "SELECT DISTINCT SUBSTRING(street, InStr(street,' ')+1, LENGTH(street) ) AS streetName FROM customer";
                // If the fill throws, a message is shown and dtable stays the empty table created
                // above, so the loop below adds nothing.
                dtable = GlobalLib.TableFill(conn, strsql, null);
                dtable.TableName = "Customers";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Customer Fill Errror");
            }
            DataRow drows;
            string streetName;
            foreach (DataRow tdrows in dtable.Rows)
            {
                drows = tdrows;
                // Convert.ToString turns DBNull into an empty string, and the length check then
                // skips it.
                streetName = Convert.ToString(drows["streetName"]);
                if (streetName.Length > 0)
                {
                    CNN.streetnames.Add(streetName);
                }
            }
            dtable.Dispose();
        }

        /// <summary>
        /// Rebuilds CNN.CustNameList from distinct customer names. Names are trimmed, and names
        /// that are blank after trimming are left out. A failed query shows a message and leaves
        /// the list empty.
        /// </summary>
        public static void loadCustNameList(ref IDbConnection conn)
        {
            DataTable dtable = new DataTable();
            CNN.CustNameList.Clear();
            try
            {
                string strsql = "SELECT DISTINCT  Name FROM customer";
                dtable = GlobalLib.TableFill(conn, strsql, null);
                dtable.TableName = "Customers";
            }
            catch (Exception ex)
            {
                MessageBox.Show("Customer Fill Errror");
            }
            DataRow drows;
            string custName;
            foreach (DataRow tdrows in dtable.Rows)
            {
                drows = tdrows;
                custName = Convert.ToString(drows["Name"]).Trim();
                if (custName.Length > 0)
                {
                    CNN.CustNameList.Add(custName);
                }
            }
            dtable.Dispose();
        }

        /// <summary>
        /// Loads table settings keyed on TbID so a table can be looked up by its id.
        /// </summary>
        public static void loadTBtable(IDbConnection conn)
        {
            string tmpSql = "select * from tableSetting";
            CNN.tbdatatable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.tbdatatable.PrimaryKey = new DataColumn[] { CNN.tbdatatable.Columns["TbID"] };
        }

        /// <summary>
        /// Loads the submenu (dish) table keyed on SubmenuID and makes sure the split-package dish
        /// with id CNN.splitbagid exists, both in memory and in the database.
        /// </summary>
        public static void loadSubMenutable(ref IDbConnection conn)
        {
            string tmpSql = "select * from Submenu";
            CNN.menudatatable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };
            DataRow row;
            string EnName = "*** Split Package ***";
            string CnName = "*** 分開打包 ***";
            // Rows.Find relies on the PrimaryKey set just above; without a key, DataTable throws
            // MissingPrimaryKeyException.
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                // The in-memory row gets zero prices, category 0, parentid "0" and taxable false,
                // so code reading those columns sees real values rather than DBNull.
                row = CNN.menudatatable.NewRow();
                row["SubmenuID"] = CNN.splitbagid;
                row["EnDishName"] = EnName;
                row["CnDishName"] = CnName;
                row["Price1"] = 0;
                row["MenuCatagoryID"] = 0;
                row["Price2"] = 0;
                row["spcat"] = 0;
                row["taxable"] = false;
                row["parentid"] = "0";
                row["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(row);
                // The database insert writes only the id and the two names, and the other columns
                // take their database defaults. On the next load, Find locates the row and no
                // second insert happens.
                tmpSql = "insert into SubMenu (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + EnName + "','" + CnName + "')";
                GlobalLib.UpdateDB(conn, tmpSql, null);
            }
        }

        /// <summary>
        /// Loads VIP cards whose expiretime is in the future, and also cards whose expiretime is
        /// exactly 1980-01-01, whatever the current time. The table is keyed on CardNo.
        /// </summary>
        public static void loadVipCardTable(ref IDbConnection conn)
        {
            string tmpSql = "select * from vipcard where expiretime>now() or expiretime=timestamp('1980-01-01')";
            CNN.VIPCardTable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.VIPCardTable.PrimaryKey = new DataColumn[] { CNN.VIPCardTable.Columns["CardNo"] };
        }

        public static void loadCouponTable(ref IDbConnection conn)
        {
            // Uses the same filter as the VIP cards: coupons expiring after now, or with an
            // expiredate of exactly 1980-01-01, are loaded.
            string tmpSql = "select coupon_code,name,description,max_use,times_used,custom1,custom2,custom3,custom4,custom5,date_added,last_modified,expiredate,active from coupon where expiredate>now() or expiredate=timestamp('1980-01-01')";
            CNN.CouponTable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.CouponTable.PrimaryKey = new DataColumn[] { CNN.CouponTable.Columns["Coupon_ID"] };
        }
        public static void loadOtNotesTable(ref IDbConnection conn)
        {
            // Loads all customer notes keyed on notesID.
            string tmpSql = "select * from customernotes ";
            CNN.OtNotesTable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.OtNotesTable.PrimaryKey = new DataColumn[] { CNN.OtNotesTable.Columns["notesID"] };
        }

        /// <summary>
        /// Loads the VIP card types keyed on Rate, then copies each row's RateEnName into the same
        /// index of CNN.CardTypeString.
        /// </summary>
        public static void loadVipCardTypeTable(ref IDbConnection conn)
        {
            string tmpSql = "select * from vipcardsetup";
            CNN.VIPCardTypeTable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.VIPCardTypeTable.PrimaryKey = new DataColumn[] { CNN.VIPCardTypeTable.Columns["Rate"] };
            object[] co;
            for (int i = 0; i <= CNN.VIPCardTypeTable.Rows.Count - 1; i++)
            {
                // Only as many rows as CardTypeString has slots are copied. With 4 slots and 6
                // rows, rows 0 to 3 are used and rows 4 and 5 are ignored.
                if (i < CNN.CardTypeString.Length)
                {
                    if (CNN.VIPCardTypeTable.Rows[i]["RateEnName"] == null)
                    {
                        return;
                    }
                    else
                    {
                        co = new object[]
                        {
					        CNN.VIPCardTypeTable.Rows[i]["RateEnName"].ToString()
                        };
                        // Copies the one-element array into CardTypeString at index i.
                        Array.ConstrainedCopy(co, 0, CNN.CardTypeString, i, 1);
                    }

                }

            }
        }

        /// <summary>
        /// Loads the dishes, the categories shown at the current hour and weekday, and the printer
        /// mapping. It links them in CNN.dsMenu and then turns on constraint checking. The dish
        /// table must be loaded first because the category and printset relations point into it.
        /// </summary>
        public static void loadMENUtable(ref IDbConnection conn)
        {
            string tmpSql = "select * from submenu";

            CNN.menudatatable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.menudatatable.TableName = "SubMenu";
            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };
            DataRow row;
            string EnName = "*** Split Package ***";
            string CnName = "*** 分開打包 ***";
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                row = CNN.menudatatable.NewRow();
                row["SubmenuID"] = CNN.splitbagid;
                row["EnDishName"] = EnName;
                row["CnDishName"] = CnName;
                row["Price1"] = 0;
                row["MenuCatagoryID"] = 0;
                row["Price2"] = 0;
                row["spcat"] = 0;
                row["taxable"] = false;
                row["parentid"] = "0";
                row["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(row);
                tmpSql = "insert into SubMenu (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + EnName + "','" + CnName + "')";
                GlobalLib.UpdateDB(conn, tmpSql, null);
            }

            DateTime dt = System.DateTime.Now;

            // The hour is 0 to 23 and is compared with the whole-hour StartTime and EndTime
            // columns.
            int shour = Convert.ToInt32((dt.Hour).ToString());

            // DayOfWeek converts to 0 for Sunday through 6 for Saturday.
            int sday = Convert.ToInt32(System.DateTime.Today.DayOfWeek);

            // At 14:30 on a Tuesday this asks for StartTime <= 14 and EndTime > 14 and
            // NotShowWeekDays not containing "2". A category ending at 14 is hidden during the
            // 14:00 hour, and one listing "25" in NotShowWeekDays is hidden on Tuesday and Friday.
            tmpSql = "select * from MenuCatagory where StartTime <= " + shour + " and EndTime >" + shour + " and   (  NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + sday.ToString().Trim() + "%' ) order by ShowSeq asc,MenuCatagoryID asc";

            CNN.menucattable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.menucattable.TableName = "MenuCat";
            CNN.menucattable.PrimaryKey = new DataColumn[] { CNN.menucattable.Columns["MenuCatagoryID"] };
            // Reading the column on row 0 throws if the column is missing, and also if no category
            // matched. In both cases the flag is set to false.
            try
            {
                //test if the column exists.
                object part = CNN.menucattable.Rows[0]["printseq"];
                CNN.blnHasPrintSeq = true;
            }
            catch (Exception e)
            {
                CNN.blnHasPrintSeq = false;
            }

            try
            {
                //test if the column exists.
                object part = CNN.menucattable.Rows[0]["showseq"];
                CNN.blnHasShowSeq = true;
            }
            catch (Exception e)
            {
                CNN.blnHasShowSeq = false;
            }

            // Category 0 must exist because the split-package dish is given MenuCatagoryID 0. If
            // no category 0 was loaded, an empty one is added.
            DataRow drow = CNN.menucattable.Rows.Find(0);
            if (drow == null)
            {
                drow = CNN.menucattable.NewRow();
                drow["MenuCatagoryID"] = 0;
                CNN.menucattable.Rows.Add(drow);
            }
            // Section is set to 0 on category 0 whether the row was just added or already loaded.
            drow["section"] = 0;
            // AcceptChanges marks the added or edited category row as unchanged, so it does not
            // appear as a pending change.
            CNN.menucattable.AcceptChanges();

            tmpSql = "select * from printset";
            CNN.printsettable = GlobalLib.TableFill(conn, tmpSql, null);
            // The composite key of DishID and printerid lets one dish map to several printers,
            // with one row per dish and printer pair.
            CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
            // Tables are added to dsMenu only on the first load. A DataTable can belong to only
            // one DataSet, and adding tables with the same names again would throw.
            if (CNN.dsMenu.Tables.Count == 0)
            {
                CNN.dsMenu.Tables.Add(CNN.menucattable);
                CNN.dsMenu.Tables.Add(CNN.menudatatable);
                CNN.dsMenu.Tables.Add(CNN.printsettable);
            }
            // Categories are the parent and dishes the child: deleting a category sets its dishes'
            // MenuCatagoryID to null, and changing a category id carries over to its dishes.
            ForeignKeyConstraint cm = new ForeignKeyConstraint("DishMenu", CNN.menucattable.Columns["MenuCatagoryID"], CNN.menudatatable.Columns["MenuCatagoryID"]);
            cm.DeleteRule = Rule.SetNull;
            cm.UpdateRule = Rule.Cascade;
            cm.AcceptRejectRule = AcceptRejectRule.Cascade;

            // Dishes are the parent of printer mappings: deleting a dish deletes its printset
            // rows, and a changed SubmenuID carries over to DishID.
            ForeignKeyConstraint pm = new ForeignKeyConstraint("Printerset", CNN.menudatatable.Columns["SubmenuID"], CNN.printsettable.Columns["DishID"]);
            pm.DeleteRule = Rule.Cascade;
            pm.UpdateRule = Rule.Cascade;
            pm.AcceptRejectRule = AcceptRejectRule.Cascade;

            ForeignKeyConstraint ss = new ForeignKeyConstraint("Selfcontrain", CNN.menudatatable.Columns["SubmenuID"], CNN.menudatatable.Columns["parentid"]);
            ss.DeleteRule = Rule.Cascade;
            ss.UpdateRule = Rule.Cascade;
            ss.AcceptRejectRule = AcceptRejectRule.Cascade;
            if (CNN.menudatatable.Constraints.Count == 0)
            {
                CNN.menudatatable.Constraints.Add(cm);
            }
            if (CNN.printsettable.Constraints.Count == 0)
            {
                CNN.printsettable.Constraints.Add(pm);
            }
            // Turning on enforcement checks every existing row against the constraints in the set
            // and throws ConstraintException if any row breaks one.
            CNN.dsMenu.EnforceConstraints = true;
        }

        /// <summary>
        /// Does the same as loadMENUtable, except that every category is loaded, with no hour or
        /// weekday filter, ordered by ShowSeq and then MenuCatagoryID.
        /// </summary>
        public static void loadMENUtableSet(ref IDbConnection conn)
        {
            string tmpSql = "select * from submenu";

            CNN.menudatatable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.menudatatable.TableName = "SubMenu";
            CNN.menudatatable.PrimaryKey = new DataColumn[] { CNN.menudatatable.Columns["SubmenuID"] };
            DataRow row;
            string EnName = "*** Split Package ***";
            string CnName = "*** 分開打包 ***";
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                row = CNN.menudatatable.NewRow();
                row["SubmenuID"] = CNN.splitbagid;
                row["EnDishName"] = EnName;
                row["CnDishName"] = CnName;
                row["Price1"] = 0;
                row["MenuCatagoryID"] = 0;
                row["Price2"] = 0;
                row["spcat"] = 0;
                row["taxable"] = false;
                row["parentid"] = "0";
                row["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(row);
                tmpSql = "insert into SubMenu (SubmenuID,EnDishName,CnDishName) values ('" + CNN.splitbagid + "','" + EnName + "','" + CnName + "')";
                GlobalLib.UpdateDB(conn, tmpSql, null);
            }

            tmpSql = "select * from MenuCatagory  order by ShowSeq asc,MenuCatagoryID asc";

            CNN.menucattable = GlobalLib.TableFill(conn, tmpSql, null);

            CNN.menucattable.TableName = "MenuCat";
            CNN.menucattable.PrimaryKey = new DataColumn[] { CNN.menucattable.Columns["MenuCatagoryID"] };
            // As in loadMENUtable, the flag is also false when the category query returned no
            // rows.
            try
            {
                //test if the column exists.
                object part = CNN.menucattable.Rows[0]["printseq"];
                CNN.blnHasPrintSeq = true;
            }
            catch (Exception e)
            {
                CNN.blnHasPrintSeq = false;
            }

            try
            {
                //test if the column exists.
                object part = CNN.menucattable.Rows[0]["showseq"];
                CNN.blnHasShowSeq = true;
            }
            catch (Exception e)
            {
                CNN.blnHasShowSeq = false;
            }

            // Category 0 is needed here as well, for the split-package dish that points at
            // category 0.
            DataRow drow = CNN.menucattable.Rows.Find(0);
            if (drow == null)
            {
                drow = CNN.menucattable.NewRow();
                drow["MenuCatagoryID"] = 0;
                CNN.menucattable.Rows.Add(drow);
            }
            drow["section"] = 0;
            CNN.menucattable.AcceptChanges();

            tmpSql = "select * from printset";
            CNN.printsettable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
            if (CNN.dsMenu.Tables.Count == 0)
            {
                CNN.dsMenu.Tables.Add(CNN.menucattable);
                CNN.dsMenu.Tables.Add(CNN.menudatatable);
                CNN.dsMenu.Tables.Add(CNN.printsettable);
            }
            ForeignKeyConstraint cm = new ForeignKeyConstraint("DishMenu", CNN.menucattable.Columns["MenuCatagoryID"], CNN.menudatatable.Columns["MenuCatagoryID"]);
            cm.DeleteRule = Rule.SetNull;
            cm.UpdateRule = Rule.Cascade;
            cm.AcceptRejectRule = AcceptRejectRule.Cascade;

            ForeignKeyConstraint pm = new ForeignKeyConstraint("Printerset", CNN.menudatatable.Columns["SubmenuID"], CNN.printsettable.Columns["DishID"]);
            pm.DeleteRule = Rule.Cascade;
            pm.UpdateRule = Rule.Cascade;
            pm.AcceptRejectRule = AcceptRejectRule.Cascade;

            ForeignKeyConstraint ss = new ForeignKeyConstraint("Selfcontrain", CNN.menudatatable.Columns["SubmenuID"], CNN.menudatatable.Columns["parentid"]);
            ss.DeleteRule = Rule.Cascade;
            ss.UpdateRule = Rule.Cascade;
            ss.AcceptRejectRule = AcceptRejectRule.Cascade;
            if (CNN.menudatatable.Constraints.Count == 0)
            {
                CNN.menudatatable.Constraints.Add(cm);
            }
            if (CNN.printsettable.Constraints.Count == 0)
            {
                CNN.printsettable.Constraints.Add(pm);
            }
            CNN.dsMenu.EnforceConstraints = true;
        }

        /// <summary>
        /// Loads the enabled sections and table sections, then the specials and their categories
        /// into CNN.dsSpecial, where specials are linked to their category.
        /// </summary>
        public static void loadSPtable(ref IDbConnection conn)
        {
            /////sections
            string tmpSql = "select * from sections where enable=true order by showseq, roomid";
            CNN.roomdatatable = GlobalLib.TableFill(conn, tmpSql, null);
            // Sections are keyed on roomid, ordered by showseq and then roomid, and disabled
            // sections are left out.
            CNN.roomdatatable.PrimaryKey = new DataColumn[] { CNN.roomdatatable.Columns["roomid"] };


            tmpSql = "select * from tablesections order by roomid";
            CNN.tablesectiondatatable = GlobalLib.TableFill(conn, tmpSql, null);
            // Keying tablesections on roomid requires each roomid to appear only once in that
            // table, or setting the key throws.
            CNN.tablesectiondatatable.PrimaryKey = new DataColumn[] { CNN.tablesectiondatatable.Columns["roomid"] };



            tmpSql = "select * from special";
            CNN.specialdatatable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.specialdatatable.TableName = "Special";
            CNN.specialdatatable.PrimaryKey = new DataColumn[] { CNN.specialdatatable.Columns["s_id"] };

            tmpSql = "select * from spcat";
            CNN.spcattable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.spcattable.TableName = "SpCat";
            CNN.spcattable.PrimaryKey = new DataColumn[] { CNN.spcattable.Columns["spcatid"] };
            // As with dsMenu, the tables are added to dsSpecial only on the first load.
            if (CNN.dsSpecial.Tables.Count == 0)
            {
                CNN.dsSpecial.Tables.Add(CNN.spcattable);
                CNN.dsSpecial.Tables.Add(CNN.specialdatatable);
            }

            // Special categories are the parent and specials the child through the Catagory
            // column: deleting a category sets its specials' Catagory to null, and id changes
            // carry over.
            ForeignKeyConstraint sc = new ForeignKeyConstraint("Spcecial", CNN.spcattable.Columns["spcatid"], CNN.specialdatatable.Columns["Catagory"]);
            sc.DeleteRule = Rule.SetNull;
            sc.UpdateRule = Rule.Cascade;
            sc.AcceptRejectRule = AcceptRejectRule.Cascade;
            if (CNN.specialdatatable.Constraints.Count == 0)
            {
                CNN.specialdatatable.Constraints.Add(sc);
            }
            CNN.dsSpecial.EnforceConstraints = true;



        }
        //load Quick cat
        public static void loadQSPtable(IDbConnection conn)
        {
            // Loads the quick-special table, names it QuickSpecial and keys it on id.
            string tmpSql = "select * from quickspecial";
            CNN.quicksptable = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.quicksptable.TableName = "QuickSpecial";
            CNN.quicksptable.PrimaryKey = new DataColumn[] { CNN.quicksptable.Columns["id"] };
        }
        public static void loadMenuItemSpecial(ref IDbConnection conn)
        {
            // Stores the menu-item specials on NorraRo.Temp rather than on CNN, keyed on id.
            string tmpSql = "select * from MenuItemSpecial";
            NorraRo.Temp.MenuItemSpecialTable = GlobalLib.TableFill(conn, tmpSql, null);
            NorraRo.Temp.MenuItemSpecialTable.TableName = "MenuItemSpecial";
            NorraRo.Temp.MenuItemSpecialTable.PrimaryKey = new DataColumn[] { NorraRo.Temp.MenuItemSpecialTable.Columns["id"] };
        }

        public static void LoadManagerRight(ref IDbConnection conn)
        {
            // Loads the manager rights keyed on id for Rows.Find lookups.
            string sqlstr = "select * from ManagerRight";

            CNN.ManagerRightTable = GlobalLib.TableFill(conn, sqlstr, null);
            CNN.ManagerRightTable.TableName = "ManagerRightTable";
            CNN.ManagerRightTable.PrimaryKey = new DataColumn[] { CNN.ManagerRightTable.Columns["id"] };

        }

        /// <summary>
        /// Replaces CNN.menucattable with the spcat rows open at the current hour, with no table
        /// name or primary key set. The end hour here is inclusive: at 14:xx a row with EndTime 14
        /// is still included, unlike in loadMENUtable.
        /// </summary>
        public static void loadMenuCatagory(ref IDbConnection conn)
        {

            int shour;
            DateTime dt = System.DateTime.Now;
            shour = Convert.ToInt32((dt.Hour).ToString());

            string tmpSql = "select * from spcat where StartTime <= " + shour + " and EndTime >=" + shour + " order by ShowSeq, MenuCatagoryID";

            CNN.menucattable = GlobalLib.TableFill(conn, tmpSql, null);



        }

        /// <summary>
        /// Reads settings from the first row of the description table only. An empty table throws
        /// at the first Rows[0] access, and nothing catches it.
        /// </summary>
        public static void loadRATEinfo(ref IDbConnection conn)
        {
            string tmpSql = "select * from description";
            CNN.destb = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.specialtext = CNN.destb.Rows[0]["specialtext"].ToString();
            CNN.specialtext2 = CNN.destb.Rows[0]["specialtext2"].ToString();
            try
            {
                // Rates are stored as percentages, so 6.5 becomes 0.065. If the value is missing
                // or not numeric, the user is warned and the rate falls back to 0.06.
                CNN.TAX = Convert.ToDouble(CNN.destb.Rows[0]["taxrate"]) / 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Rate Cannot be empty! Please contact Technical support Immidiately!");
                CNN.TAX = 0.06;
            }
            try
            {
                // The three extra tax rates follow the same percent rule, but fall back to 0
                // instead of 0.06.
                CNN.TAX1 = Convert.ToDouble(CNN.destb.Rows[0]["taxrate1"]) / 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Rate Cannot be empty! Please contact Technical support Immidiately!");
                CNN.TAX1 = 0;
            }
            try
            {
                CNN.TAX2 = Convert.ToDouble(CNN.destb.Rows[0]["taxrate2"]) / 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Rate Cannot be empty! Please contact Technical support Immidiately!");
                CNN.TAX2 = 0;
            }
            try
            {
                CNN.TAX3 = Convert.ToDouble(CNN.destb.Rows[0]["taxrate3"]) / 100;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Rate Cannot be empty! Please contact Technical support Immidiately!");
                CNN.TAX3 = 0;
            }

            // ToShortDateString formats the date with the current culture, so the version text
            // depends on the machine's regional settings.
            CNN.PosDbVersion = Convert.ToDateTime(CNN.destb.Rows[0]["Dbversion"]).ToShortDateString();

            try
            {
                // Any exception, including a missing column, leaves the print-sequence flag false.
                CNN.blnPrintSeq = CNN.GetBoolean(CNN.destb.Rows[0]["printseq"]);
            }
            catch (Exception ex)
            {
                CNN.blnPrintSeq = false;
            }
            try
            {
                CNN.blnShowSeq = CNN.GetBoolean(CNN.destb.Rows[0]["showseq"]);
            }
            catch (Exception ex)
            {
                CNN.blnShowSeq = false;
            }

            try
            {
                // Convert.ToString turns DBNull into an empty string, so the fallbacks below apply
                // only when reading or converting throws, for example when the column is missing,
                // and not when the value is null.
                GlobalConstants.strComboSeparator = Convert.ToString(CNN.destb.Rows[0]["ComboSeparator"]);
            }
            catch (Exception ex)
            {
                GlobalConstants.strComboSeparator = "";
            }
            //增加套餐前缀
            try
            {
                GlobalConstants.preStringOfSubItem = Convert.ToString(CNN.destb.Rows[0]["PrefixString"]);
            }
            catch (Exception ex)
            {
                GlobalConstants.preStringOfSubItem = "***";
            }

            try
            {
                // Convert.ToInt32 throws on DBNull, so a null MaxNumber falls back to 5.
                GlobalConstants.intMaxNumber = Convert.ToInt32(CNN.destb.Rows[0]["MaxNumber"]);
            }
            catch (Exception ex)
            {
                GlobalConstants.intMaxNumber = 5;
            }

            CNN.isEatinAdjustPricedChecked = Convert.ToBoolean(CNN.destb.Rows[0]["AdjustPrice"]);
            // An empty or null AdjustAmount counts as 0; otherwise it is converted to a double.
            if (System.Convert.ToString(CNN.destb.Rows[0]["AdjustAmount"]) == "")
                CNN.eatinAdjustAmount = 0;
            else
                CNN.eatinAdjustAmount = Convert.ToDouble(CNN.destb.Rows[0]["AdjustAmount"]);

            CNN.isWalkinAdjustPricedChecked = Convert.ToBoolean(CNN.destb.Rows[0]["AdjustPriceWalkin"]);
            if (System.Convert.ToString(CNN.destb.Rows[0]["AdjustAmount"]) == "")
                CNN.walkinAdjustAmount = 0;
            else
                CNN.walkinAdjustAmount = Convert.ToDouble(CNN.destb.Rows[0]["AdjustAmount"]);

            // The tip rate is a percentage, so 15 becomes 0.15. This read and the ones after it
            // are unguarded, so a null or missing column throws out of the method.
            CNN.tiprate = Convert.ToDouble(CNN.destb.Rows[0]["tiprate"]) / 100;

            CNN.bagprinter = Convert.ToInt32(CNN.destb.Rows[0]["bagprinter"]);
            CNN.reportprinter = Convert.ToInt32(CNN.destb.Rows[0]["reportprinter"]);

            CNN.TodaysIDprinter = Convert.ToInt32(CNN.destb.Rows[0]["TodaysIDprinter"]);

            CNN.TodaysIDPrint = Convert.ToBoolean(CNN.destb.Rows[0]["TodaysIDprint"]);

            CNN.automapprinting = CNN.GetBoolean(CNN.destb.Rows[0]["autoprintmap"]);

            CNN.mindelcharamt = Convert.ToInt32(CNN.destb.Rows[0]["DminForcharge"]);

            // The name and key are set only after every value has been read from row 0.
            CNN.destb.TableName = "Rate Info";
            CNN.destb.PrimaryKey = new DataColumn[] { CNN.destb.Columns["ID"] };

        }

        //(绿单打包机)共用单打包机 - 只打印菜品单品
        public static void loadCataOnlyPackPrinterTable(IDbConnection conn)
        {
            // Loads only the buffetconfig rows named Cata_Only_Pack_Printer and keys them on id.
            string tmpSql = "select * from buffetconfig where name ='Cata_Only_Pack_Printer'";
            CNN.CataOnlyPackPrinterTB = GlobalLib.TableFill(conn, tmpSql, null);
            CNN.CataOnlyPackPrinterTB.TableName = "Cata_Only_Pack_Printer";
            CNN.CataOnlyPackPrinterTB.PrimaryKey = new DataColumn[] { CNN.CataOnlyPackPrinterTB.Columns["id"] };
        }
	}
}

using System;
using System.Data;
using LanriRo;

namespace NorraRo
{
    /// <summary>
    /// The SQLite side of MainLib: the settings from Config.db (config, setting, languages, Printers,
    /// SpecialMethod, ordertype, printerprev) and the menu from the terminal's copy (CNN.DBLite),
    /// into the same CNN tables MainLib fills from MySQL.
    /// </summary>
    class MainLibLite
    {
        /// <summary>
        /// Fills the table from Config.db or from the menu copy and keys it on keyColumn. As in
        /// MainLib, a failed read leaves an empty table, and setting the key on it then throws.
        /// </summary>
        private static void Fill(bool fromConfig, string strQuery, ref DataTable table, string keyColumn)
        {
            DbClass db = fromConfig ? (DbClass)new MyDBConfig() : new MyDBLite();
            db.TableFill(db.Sqliteconn, strQuery, ref table);
            db.Sqliteconn.Close();
            db.Sqliteconn.Dispose();
            if (keyColumn != null) table.PrimaryKey = new DataColumn[] { table.Columns[keyColumn] };
        }

        /// <summary>
        /// The printerprev repairs of MainLib.AutoFixDB, on Config.db where the program reads
        /// printerprev.
        /// </summary>
        public static void AutoFixConfig()
        {
            MyDBConfig db = new MyDBConfig();
            db.UpdateDB(db.Sqliteconn, "update printerprev set  linename = 'PrintVoidInformationToKitchen' where linename=' PrintVoidInformationToKitchen'");
            db.UpdateDB(db.Sqliteconn, "update  printerprev  set isenable = 1 where (id=2 or id=142 or id=242 ) and isenable =0");
            db.Sqliteconn.Close();
            db.Sqliteconn.Dispose();
        }

        public static void loadConfig()
        {
            Fill(true, "select * from config", ref CNN.DTconfig, null);
        }

        public static void loadSetting()
        {
            Fill(true, "select * from setting", ref CNN.DTsetting, null);
        }

        /// <summary>
        /// Keyed on the base text, which CNN.funcLang looks up.
        /// </summary>
        public static void loadLang()
        {
            Fill(true, "select * from languages", ref CNN.DtLang, "BaseTxt");
        }

        public static void loadMenuSetting()
        {
            Fill(true, "select * from menusetting", ref CNN.menusetting, null);
        }

        /// <summary>
        /// Printers in stored order: a printer's row index is its printer id.
        /// </summary>
        public static void loadPrinterTable()
        {
            Fill(true, "select * from Printers", ref CNN.printertb, null);
        }

        public static void loadspMethodTB()
        {
            Fill(true, "select * from SpecialMethod order by seq", ref CNN.spMethodTB, "MethodID");
            CNN.spMethodTB.TableName = "SpecialMethod";
        }

        public static void loadOrderTypeTB()
        {
            Fill(true, "select * from ordertype", ref CNN.OrderTypeTB, "id");
        }

        public static void loadPrintpre()
        {
            Fill(true, "select * from  printerprev", ref CNN.Printpre, "ID");
            CNN.Printpre.TableName = "printerprev";
        }

        public static void loadCataAll()
        {
            Fill(false, "select * from menucatagory  where not( EnName='' and CNCatagoryName='')   order by ShowSeq asc,MenuCatagoryID asc", ref CNN.menucattableAll, "MenuCatagoryID");
            CNN.menucattableAll.TableName = "MenuCatAll";
        }

        /// <summary>
        /// The menu items, the categories shown at this hour and weekday (see MainLib.loadMENUtable)
        /// and the print settings.
        /// </summary>
        public static void loadMENUtable()
        {
            loadSubMenutable();
            CNN.menudatatable.TableName = "SubMenu";

            int iHour = DateTime.Now.Hour;
            int iDay = Convert.ToInt32(DateTime.Today.DayOfWeek);
            Fill(false, "select * from menucatagory  where not( EnName='' and CNCatagoryName='') and  StartTime <= " + iHour + " and EndTime >" + iHour + " and   (  NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + iDay.ToString().Trim() + "%' ) order by ShowSeq asc,MenuCatagoryID asc", ref CNN.menucattable, "MenuCatagoryID");
            CNN.menucattable.TableName = "MenuCat";
            loadCataAll();
            CNN.blnHasPrintSeq = CNN.menucattable.Rows.Count > 0 && CNN.menucattable.Columns.Contains("printseq");
            CNN.blnHasShowSeq = CNN.menucattable.Rows.Count > 0 && CNN.menucattable.Columns.Contains("showseq");

            // Category 0 holds the split-package item.
            DataRow cat0 = CNN.menucattable.Rows.Find(0);
            if (cat0 == null)
            {
                cat0 = CNN.menucattable.NewRow();
                cat0["MenuCatagoryID"] = 0;
                CNN.menucattable.Rows.Add(cat0);
            }
            cat0["section"] = 0;
            CNN.menucattable.AcceptChanges();

            Fill(false, "select * from printset", ref CNN.printsettable, null);
            CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
        }

        /// <summary>
        /// All menu items, with the split-package item added in memory when the copy lacks it.
        /// </summary>
        public static void loadSubMenutable()
        {
            Fill(false, "select * from Submenu", ref CNN.menudatatable, "SubmenuID");
            if (CNN.menudatatable.Rows.Find(CNN.splitbagid) == null)
            {
                DataRow row = CNN.menudatatable.NewRow();
                row["SubmenuID"] = CNN.splitbagid;
                row["EnDishName"] = "*** Split Package ***";
                row["CnDishName"] = "*** 分開打包 ***";
                row["Price1"] = 0;
                row["MenuCatagoryID"] = 0;
                row["Price2"] = 0;
                row["spcat"] = 0;
                row["taxable"] = false;
                row["parentid"] = "0";
                row["nextcat"] = 0;
                CNN.menudatatable.Rows.Add(row);
            }
        }

        public static void menudatatableNoSp()
        {
            Fill(false, "select * from Submenu where submenuid not like 'XXXSP%'", ref CNN.menudatatableNoSp, "SubmenuID");
        }

        /// <summary>
        /// Sections, table sections, specials and special categories.
        /// </summary>
        public static void loadSPtable()
        {
            Fill(false, "select * from sections  where enable=1 order by showseq, roomid", ref CNN.roomdatatable, "roomid");
            Fill(false, "select * from tablesections  order by roomid", ref CNN.tablesectiondatatable, "roomid");
            Fill(false, "select * from special", ref CNN.specialdatatable, "s_id");
            CNN.specialdatatable.TableName = "Special";
            Fill(false, "select * from spcat", ref CNN.spcattable, "spcatid");
            CNN.spcattable.TableName = "SpCat";
        }

        /// <summary>
        /// Quick specials; those named in PopupSpecialforCata ("1|3|x": ids 1 and 3, other entries
        /// skipped) also make up the popup list.
        /// </summary>
        public static void loadQSPtable()
        {
            Fill(false, "select * from quickspecial   order by showseq asc", ref CNN.quicksptable, "id");
            CNN.quicksptable.TableName = "QuickSpecial";
            string ids = "";
            foreach (string part in CNN.config("PopupSpecialforCata").Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int id;
                if (int.TryParse(part.Trim(), out id)) ids += (ids.Length > 0 ? "," : "") + id;
            }
            if (ids.Length > 0)
            {
                CNN.popupsptable = new DataView(CNN.quicksptable, "id in (" + ids + ")", "showseq", DataViewRowState.CurrentRows).ToTable("PopupSpecial");
                CNN.popupsptable.PrimaryKey = new DataColumn[] { CNN.popupsptable.Columns["id"] };
            }
        }

        public static void loadRATEinfo()
        {
            Fill(false, "select * from description", ref CNN.destb, null);
            MainLib.setRATEinfo();
        }

        public static void loadComboInfoTable()
        {
            Fill(false, "select * from comboinfo", ref CNN.comboinfotable, "id");
        }
    }
}

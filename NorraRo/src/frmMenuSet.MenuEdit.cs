/*
 * Edits the sections, categories and dishes of a menu from this form. Each save builds SQL text by
 * concatenation, passing names through SqlStr and numbers through SqlNum, and writes it to MySQL
 * through MyDBC. Unless the config flag DirectAccessMysqlNotNeedSqliteMenu is set, section and
 * dish saves also run the same statement against SQLite through MyDBLite. Creation mode is marked
 * by sentinels: CurrentCataID -2 for a category and CurrentMenuID "^-2" for a dish. A dish save
 * reads NewMenuID and ParentMenuID, which btNewMenu_Click or btNewSubMenu_Click must set first;
 * after writing, MainLib.loadMENUtableSet reloads the menu tables before the view is redrawn.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using POSLink;
using LanriRo;
using NorraRo;
using MySql.Data.MySqlClient;
using Microsoft.Win32;
namespace NorraRo
{
	public partial class frmMenuSet : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Saves the English and Chinese names and the enable and anyCombo flags of the selected
		/// section. The same statement goes to both stores, and then the menu tables, the section
		/// list and the display are reloaded in that order, so the redraw reads the new data.
		/// </summary>
		void btSecSave_Click(System.Object sender, System.EventArgs e)
		{
			
			// A section ID of zero or below means no section is selected, so the click does
			// nothing.
			if (CurrentSectionID > 0) {
				string tsql = "update sections  set enname='" + SqlStr(txtENSection.Text.Trim()) + "',cnname='" + SqlStr(txtCNSection.Text.Trim()) + "'";
				tsql = tsql + ",enable=" + ((chkSectionEnable.Checked) ? "1" : "0");
				tsql = tsql + ",anyCombo=" + ((chkAnyCombo.Checked) ? "1" : "0");
				tsql = tsql + " where roomid=" + CurrentSectionID.ToString();
				MyDBC cnHost = new MyDBC();
				cnHost.UpdateDB(cnHost.Mysqlconn, tsql, null);
				cnHost.Mysqlconn.Close();
				cnHost.Mysqlconn.Dispose();
				cnHost = null;
				
				if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
					MyDBLite cnhost = new MyDBLite();
					cnhost.UpdateDB(cnhost.Sqliteconn, tsql, null);
					cnhost.Sqliteconn.Close();
					cnhost.Sqliteconn.Dispose();
					cnhost = null;
				}
				
				MainLib.loadMENUtableSet();
				reLoadSection();
				NewShow();
			}
		}
		
		/// <summary>
		/// Fills the section editor from the cached row whose roomid is CurrentSectionID. When no
		/// cached row matches, for example while disabled sections are filtered out, the panels are
		/// left as they were.
		/// </summary>
		private void showSectionEdit()
		{
			DataRow[] showrows = CNN.roomdatatable.Select("roomid=" + CurrentSectionID);
			
			if (showrows.Length > 0) {
				gBSecTionEdit.Visible = true;
				gbMenuEdit.Visible = false;
				txtCNSection.Text = showrows[0]["cnname"].ToString();
				txtENSection.Text = showrows[0]["enname"].ToString();
                chkSectionEnable.Checked = CNN.GetBoolean(showrows[0]["enable"]);
                chkAnyCombo.Checked = CNN.GetBoolean(showrows[0]["AnyCombo"]);
			}
		}
		
		/// <summary>
		/// Toggles between showing every section and only enabled ones. The category ID and its
		/// radio button name are captured first because reLoadSection and NewShow rebuild the view.
		/// Afterwards the radio button is found again by name and re-checked to restore the
		/// selection. Any exception is swallowed, so at worst the selection is not restored.
		/// </summary>
		private void ChShowAll_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			try {
				int tCataID = CurrentCataID;
				string tCataCtlName = CurrentCataRd.Name;
				// White means all sections are shown; BurlyWood marks the filtered view.
				ChShowAll.BackColor = (ChShowAll.Checked) ? System.Drawing.Color.White : System.Drawing.Color.BurlyWood;
				
				reLoadSection();
				NewShow();
				if (tCataID > 0) {
					RadioButton tRadioB = (RadioButton) getControl(tCataCtlName)[0];
					tRadioB.Checked = true;
				}
			} catch {
			}
			
		}
		
		/// <summary>
		/// Refills CNN.roomdatatable from SQLite, or from MySQL when the config flag is set. With
		/// ChShowAll unchecked, only rows with enable=1 are loaded, ordered by showseq and then
		/// roomid.
		/// </summary>
		private void reLoadSection()
		{
			string showFilter = (ChShowAll.Checked) ? "" : " where enable=1 ";
			string sqlstr = "select * from sections   " + showFilter + " order by showseq, roomid";
			if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
				MyDBLite cnhost = new MyDBLite();
				cnhost.TableFill(cnhost.Sqliteconn, sqlstr, ref CNN.roomdatatable);
				// The fill replaces the table, so the roomid primary key is set again after each
				// load.
				CNN.roomdatatable.PrimaryKey = new DataColumn[]{ CNN.roomdatatable.Columns["roomid"] };
				cnhost.Sqliteconn.Close();
				cnhost.Sqliteconn.Dispose();
				cnhost = null;
			} else {
				
				MyDBC cnhost = new MyDBC();
				cnhost.TableFill(cnhost.Mysqlconn, sqlstr, ref CNN.roomdatatable);
				CNN.roomdatatable.PrimaryKey = new DataColumn[]{ CNN.roomdatatable.Columns["roomid"] };
				cnhost.Sqliteconn.Close();
				cnhost.Mysqlconn.Dispose();
				cnhost = null;
				
			}
		}
		
		/// <summary>
		/// Focus has to move to the Chinese section box first so that SendKeys delivers the
		/// Ctrl+Space keystroke to that box.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			txtCNSection.Focus();
			SendKeys.Send("^( )");
		}
		
		/// <summary>
		/// Switches the category editor into creation mode with blank fields and defaults: tax type
		/// 0, start 0, end 24.
		/// </summary>
		void btNewCata_Click(System.Object sender, System.EventArgs e)
		{
			// When creation mode is already active, the method returns so that anything already
			// typed is not wiped.
			if (CurrentCataID == - 2) {
				return;
			}
			

            gbCataEdit.Text = CNN.funcLang("New Catagory");
            btSave.Text = CNN.funcLang("Save");
			
			CurrentCataID = - 2;
			
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = true;
			gbMenuEdit.Visible = false;
			gbSpecialEdit.Visible = false;
			lbQspID.Text = "";
			txtEnglish.Text = "";
			txtChinese.Text = "";
			txtRows.Text = "";
			txtSeq.Text = "";
			txtTaxType.Text = "0";
			txtStartTime.Text = "0";
			txtEndTime.Text = "24";
			txtNoShowWDays.Text = "";
			chDisable.Checked = false;
			chSeperate.Checked = false;
			chkNoShowInAnyCombo.Checked = false;
			
			
			
			
			txtEnglish.Focus();
		}
		
		/// <summary>
		/// Deletes the selected category after a Yes, but only if it exists in CNN.menucattable and
		/// the editor is not in creation mode. If the category still has dishes, a second Yes is
		/// required. Declining that second prompt deletes nothing, although the tables are still
		/// reloaded.
		/// </summary>
		void btDeleCata_Click(System.Object sender, System.EventArgs e)
		{
			if (CurrentCataID == - 2) {
				return;
			}
			
			DataRow[] dtrs = CNN.menucattable.Select("MenuCatagoryID=" + CurrentCataID);
			if (dtrs.Length > 0) {
				if (MessageBox.Show("Delete the menu category? (Yes/No)", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
					MyDBC cnCont = new MyDBC();
					string tempor = " delete from menucatagory  where MenuCatagoryID=" + CurrentCataID;
					DataRow[] tsubrows = CNN.menudatatable.Select("MenuCatagoryID=" + CurrentCataID);
					
					// With no dishes in the category, only the category row is deleted.
					if (tsubrows == null | tsubrows.Length == 0) {
						cnCont.UpdateDB(cnCont.Mysqlconn, tempor, null);
					} else {
						if (MessageBox.Show("This category contains dishes. This will delete the dishes also. Are you sure? (Yes/No)", "Note", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes) {
							
							cnCont.UpdateDB(cnCont.Mysqlconn, tempor, null);
							
							// Child items are deleted first, matched by parentid against each
							// dish's SubmenuID. The save code inserts sub-items with
							// MenuCatagoryID 0, so the category-wide delete that follows would
							// miss them.
							DataRow[] tmenurows = CNN.menudatatable.Select("MenuCatagoryID=" + CurrentCataID);
							foreach (DataRow dtr in tmenurows) {
								
								tempor = " delete from submenu  where parentid='" + SqlStr(dtr["SubmenuID"].ToString()) + "'";
								cnCont.UpdateDB(cnCont.Mysqlconn, tempor, null);
							}
							
							tempor = " delete from submenu  where MenuCatagoryID=" + CurrentCataID;
							cnCont.UpdateDB(cnCont.Mysqlconn, tempor, null);
						}
					}
					
					cnCont.Mysqlconn.Close();
					cnCont.Mysqlconn.Dispose();
					cnCont = null;
					
					
					//update  host
					CNN.getHostTable("MenuCatagory");
					CNN.getHostTable("Submenu");
					
					
					MainLib.loadMENUtableSet();
					NewShow();
				}
			}
		}
		
		/// <summary>
		/// Loads the dish whose SubMenuID equals CurrentMenuID into the editor. The group title,
		/// including the ID, is updated even when no row matches.
		/// </summary>
		private void showMenuEdit()
		{
			DataRow[] currentdr = CNN.menudatatable.Select("SubMenuID='" + CurrentMenuID + "'");
			gbMenuEdit.Text = CNN.funcLang("Menu Edit") + "(ID:" + CurrentMenuID + ")";
			beMenuSave.Text = CNN.funcLang("Save");
			if (currentdr.Length > 0) {
				gbPrintSet.Visible = false;
				gbCataEdit.Visible = false;
				gbMenuEdit.Visible = true;
				gbSpecialEdit.Visible = false;
				lbQspID.Text = "";
				txtEnMenu.Text = currentdr[0]["EnDishName"].ToString();
				// When the SampleChimeseTexT config flag is set, the stored Chinese name is passed
				// through CNN.TurnSampleCH before it is shown.
				txtCnMenu.Text = (CNN.boolConfig("SampleChimeseTexT")) ? CNN.TurnSampleCH(currentdr[0]["CnDishName"].ToString()) : currentdr[0]["CnDishName"].ToString();
				txtEatInPrice.Text = currentdr[0]["Price1"].ToString();
				txtTakeOutPrice.Text = currentdr[0]["Price2"].ToString();
				// Price3 is shown only when OrderTypeForPrice3 is zero or above; saves use the
				// same test.
				if (OrderTypeForPrice3 > - 1) {
					txtPrice3.Text = currentdr[0]["Price3"].ToString();
				}
				txtAutoSpCataID.Text = currentdr[0]["spcat"].ToString();
				txtAutoSp.Text = CNN.getspCataname(System.Convert.ToInt32(txtAutoSpCataID.Text));
				chTaxable.Checked = CNN.GetBoolean(currentdr[0]["taxable"]);
				chMenuDisable.Checked = CNN.GetBoolean(currentdr[0]["Disabled"]);
				chNoPrintInPack.Checked = CNN.GetBoolean(currentdr[0]["NotPrintInPack"]);
				txtDishJumpCat.Text = currentdr[0]["nextcat"].ToString();
				// Loads the dish's printer settings into the print panel.
				showprinter();
			}
		}
		
		/// <summary>
		/// Calls unmark first so the marker is never doubled: "Curry:h" becomes "Curry" and then
		/// "Curry:h" again. Only names that are non-empty after trimming receive the ":h" suffix.
		/// </summary>
		void btnMarkHot_Click(System.Object sender, System.EventArgs e)
		{
			btnUnHot_Click(sender, e);
			if (txtEnMenu.Text.Trim() != "") {
				txtEnMenu.Text = txtEnMenu.Text.Trim() + ":h";
			}
			
			if (txtCnMenu.Text.Trim() != "") {
				txtCnMenu.Text = txtCnMenu.Text.Trim() + ":h";
			}
			
		}
		
		/// <summary>
		/// Removes a trailing ":h" only when the English name ends with it, and the Chinese name is
		/// stripped only in that case. For example, "Soup:h" becomes "Soup". The English check uses
		/// the untrimmed text, so "Soup:h " is left unchanged.
		/// </summary>
		void btnUnHot_Click(System.Object sender, System.EventArgs e)
		{
			string subfix = (txtEnMenu.Text.Length >= 2) ? txtEnMenu.Text.Substring(txtEnMenu.Text.Length - 2, 2) : "";
			if (subfix == ":h") {
				txtEnMenu.Text = txtEnMenu.Text.Substring(0, txtEnMenu.Text.Length - 2);
				if (txtCnMenu.Text.EndsWith(":h"))
					txtCnMenu.Text = txtCnMenu.Text.Substring(0, txtCnMenu.Text.Length - 2);
			}
		}
		
		/// <summary>
		/// Saves the dish editor. It updates the existing row, or inserts a new one when
		/// CurrentMenuID is "^-2" and NewMenuID is set, and then redisplays the current category
		/// page. At least one of the two names must be non-empty.
		/// </summary>
		void beMenuSave_Click(System.Object sender, System.EventArgs e)
		{
			
			if (txtEnMenu.Text.Trim() == "" && txtCnMenu.Text.Trim() == "") {
				frmShowMess frmsm = new frmShowMess("Dish Name is Empty.", 5);
				frmsm.ShowDialog();
				frmsm.Dispose();
				return;
			}
			
			
			
			
			// Captured before the saves because loadMENUtableSet reloads the data these values
			// select.
			string tCataCtlName = CurrentCataRd.Name;
			int tSectionid = CurrentSectionID;
			int tCataID = CurrentCataID;
			string tAutoSpCataID = SqlNum(txtAutoSpCataID.Text);
			string tsql = "";
			// nextcat is pasted into the SQL unquoted, so any text that is not an integer, such as
			// "abc" or "", is replaced with "0".
			try {
				int.Parse(txtDishJumpCat.Text);
			} catch {
				txtDishJumpCat.Text = "0";
			}
			
			if (CurrentMenuID != "" && CurrentMenuID != "^-2") {
				tsql = "update submenu  set EnDishName='" + SqlStr(txtEnMenu.Text.Trim()) + "',CnDishName='" + SqlStr(txtCnMenu.Text.Trim()) + "',Price1=" + SqlNum(txtEatInPrice.Text) + ",Price2=" + SqlNum(txtTakeOutPrice.Text);
				if (OrderTypeForPrice3 > - 1)
					tsql = tsql + ",Price3=" + SqlNum(txtPrice3.Text);
				tsql = tsql + ",spcat=" + tAutoSpCataID;
				tsql = tsql + ",taxable=" + ((chTaxable.Checked) ? "1" : "0");
				tsql = tsql + ",Disabled=" + ((chMenuDisable.Checked) ? "1" : "0");
				tsql = tsql + ",NotPrintInPack=" + ((chNoPrintInPack.Checked) ? "1" : "0");
				tsql = tsql + ",nextcat=" + txtDishJumpCat.Text;
				tsql = tsql + " where SubMenuID='" + SqlStr(CurrentMenuID) + "'";
				MyDBC cnCont = new MyDBC();
				cnCont.UpdateDB(cnCont.Mysqlconn, tsql, null);
				// Sets the WS_SN row of buffetconfig to 'Menu Synchronization' after each MySQL
				// write.
				string strHostSql = "UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'  WHERE name='WS_SN'";
				cnCont.UpdateDB(cnCont.Mysqlconn, strHostSql, null);
				cnCont.Mysqlconn.Close();
				cnCont.Mysqlconn.Dispose();
				cnCont = null;
				
				if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
					MyDBLite cnhost = new MyDBLite();
					cnhost.UpdateDB(cnhost.Sqliteconn, tsql, null);
					cnhost.Sqliteconn.Close();
					cnhost.Sqliteconn.Dispose();
					cnhost = null;
				}
				
				// Printer assignments are saved only if they were changed, and a failure there
				// does not stop the reload.
				try {
					if (changeDishPrint)
						saveDishPrint(CurrentMenuID );
				} catch {
				} 
				MainLib.loadMENUtableSet();
			}
			
			
			
			
			// A ParentMenuID of "0" marks a top-level dish, which gets the current category. A
			// sub-item gets category 0 and is tied to its parent only through parentid.
			if (CurrentMenuID == "^-2" && NewMenuID != "") {
				MyDBC cnCont = new MyDBC();
				
				int tNewCataid = 0;
				if (ParentMenuID == "0")
					tNewCataid = CurrentCataID;
				
				// The new dish is placed last: ShowSeq is max(ShowSeq)+1. The variable starts at
				// 999999999 as the value kept if readfill does not set it.
				tsql = "select max(ShowSeq)+1 from submenu";
				int tseq = 999999999;
				cnCont.readfill(cnCont.Mysqlconn, ref tseq, tsql);
				tsql = "insert into  submenu  (submenuId,MenuCatagoryID, parentid ,EnDishName,CnDishName,Price1,Price2,taxable,Disabled,NotPrintInPack,spcat,nextcat,autoappend,isComboDish,hide,isSubItem,IsColor,ShowSeq,ItemDesc)";
				
				// This second column list adds Price3 in the same position where the values append
				// Price3 below; the two must stay in step.
				if (OrderTypeForPrice3 > - 1)
					tsql = "insert into  submenu  (submenuId,MenuCatagoryID, parentid ,EnDishName,CnDishName,Price1,Price2,Price3,taxable,Disabled,NotPrintInPack,spcat,nextcat,autoappend,isComboDish,hide,isSubItem,IsColor,ShowSeq,ItemDesc)";
				tsql = tsql + " values('" + SqlStr(NewMenuID) + "'," + tNewCataid + ",'" + SqlStr(ParentMenuID) + "','" + SqlStr(txtEnMenu.Text.Trim()) + "','" + SqlStr(txtCnMenu.Text.Trim()) + "'";
				tsql = tsql + "," + SqlNum(txtEatInPrice.Text);
				tsql = tsql + "," + SqlNum(txtTakeOutPrice.Text);
				if (OrderTypeForPrice3 > - 1)
					tsql = tsql + "," + SqlNum(txtPrice3.Text);
				tsql = tsql + "," + ((chTaxable.Checked) ? "1" : "0");
				tsql = tsql + "," + ((chMenuDisable.Checked) ? "1" : "0");
				tsql = tsql + "," + ((chNoPrintInPack.Checked) ? "1" : "0");
				// Appends spcat and nextcat, then 0 for autoappend, isComboDish, hide, isSubItem
				// and IsColor, then ShowSeq and an empty ItemDesc.
				tsql = tsql + "," + string.Concat(tAutoSpCataID, ",", txtDishJumpCat.Text) + ",0,0,0,0,0," + tseq + ",'')";
				cnCont.InsertDB(cnCont.Mysqlconn, tsql, null);
				
				string strHostSql = "UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'  WHERE name='WS_SN'";
				cnCont.UpdateDB(cnCont.Mysqlconn, strHostSql, null);
				
				cnCont.Mysqlconn.Close();
				cnCont.Mysqlconn.Dispose();
				cnCont = null;
				
				if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
					MyDBLite cnhost = new MyDBLite();
					cnhost.InsertDB(cnhost.Sqliteconn, tsql, null);
					cnhost.Sqliteconn.Close();
					cnhost.Sqliteconn.Dispose();
					cnhost = null;
				}
				
				try {
					if (changeDishPrint)
						saveDishPrint(NewMenuID);
				} catch {
				}
				
				
				MainLib.loadMENUtableSet();
				// Clearing both IDs leaves creation mode, so the next save cannot insert the same
				// ID twice.
				CurrentMenuID = "";
				NewMenuID = "";
			}
			
			
			
			gbMenuEdit.Text = CNN.funcLang("Menu Edit");
			beMenuSave.Text = CNN.funcLang("Save");
			
			
			
			
			// Re-checks the category radio button by its saved name so the dish list returns to
			// that category.
			if (tCataID > 0) {
				RadioButton tRadioB = (RadioButton) getControl(tCataCtlName)[0];
				tRadioB.Checked = true;
			}
			// Sorts by showseq only when both flags are set, otherwise by submenuid, and redraws
			// the page stored in menupagenum.
			string tSortStr = (CNN.blnShowSeq && CNN.blnHasShowSeq) ? "showseq asc" : "submenuid asc";
			DataRow[] tdrs = CNN.menudatatable.Select(menufilterstr, tSortStr);
			ShowSubMenu(tdrs, menupagenum);
		}
		
		/// <summary>
		/// Works like beMenuSave_Click with three differences: the update leaves nextcat untouched
		/// and nextcat is not validated, an insert uses nextcat 0 and a fixed ShowSeq of 999, and
		/// nothing is redisplayed afterwards.
		/// </summary>
		private void bePrintAutoSave()
		{
			
			if (txtEnMenu.Text.Trim() == "" && txtCnMenu.Text.Trim() == "") {
				frmShowMess frmsm = new frmShowMess("Dish Name is Empty.", 5);
				frmsm.ShowDialog();
				frmsm.Dispose();
				return;
			}
			
			string tCataCtlName = CurrentCataRd.Name;
			int tSectionid = CurrentSectionID;
			int tCataID = CurrentCataID;
			string tAutoSpCataID = SqlNum(txtAutoSpCataID.Text);
			string tsql = "";
			if (CurrentMenuID != "" && CurrentMenuID != "^-2") {
				tsql = "update submenu  set EnDishName='" + SqlStr(txtEnMenu.Text.Trim()) + "',CnDishName='" + SqlStr(txtCnMenu.Text.Trim()) + "',Price1=" + SqlNum(txtEatInPrice.Text) + ",Price2=" + SqlNum(txtTakeOutPrice.Text);
				if (OrderTypeForPrice3 > - 1)
					tsql = tsql + ",Price3=" + SqlNum(txtPrice3.Text);
				tsql = tsql + ",spcat=" + tAutoSpCataID;
				tsql = tsql + ",taxable=" + ((chTaxable.Checked) ? "1" : "0");
				tsql = tsql + ",Disabled=" + ((chMenuDisable.Checked) ? "1" : "0");
				tsql = tsql + ",NotPrintInPack=" + ((chNoPrintInPack.Checked) ? "1" : "0");
				tsql = tsql + " where SubMenuID='" + SqlStr(CurrentMenuID) + "'";
				MyDBC cnCont = new MyDBC();
				cnCont.UpdateDB(cnCont.Mysqlconn, tsql, null);
				string strHostSql = "UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'  WHERE name='WS_SN'";
				cnCont.UpdateDB(cnCont.Mysqlconn, strHostSql, null);
				cnCont.Mysqlconn.Close();
				cnCont.Mysqlconn.Dispose();
				cnCont = null;
				
				if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
					MyDBLite cnhost = new MyDBLite();
					cnhost.UpdateDB(cnhost.Sqliteconn, tsql, null);
					cnhost.Sqliteconn.Close();
					cnhost.Sqliteconn.Dispose();
					cnhost = null;
				}
				
				
				try {
					if (changeDishPrint)
						saveDishPrint(CurrentMenuID);
				} catch {
				}
				
				MainLib.loadMENUtableSet();
			}
			
			
			if (CurrentMenuID == "^-2" && NewMenuID != "") {
				MyDBC cnCont = new MyDBC();
				
				int tNewCataid = 0;
				if (ParentMenuID == "0")
					tNewCataid = CurrentCataID;
				
				
				
				tsql = "insert into  submenu  (submenuId,MenuCatagoryID, parentid ,EnDishName,CnDishName,Price1,Price2,taxable,Disabled,NotPrintInPack,spcat,nextcat,autoappend,isComboDish,hide,isSubItem,IsColor,ShowSeq,ItemDesc)";
				
				if (OrderTypeForPrice3 > - 1)
					tsql = "insert into  submenu  (submenuId,MenuCatagoryID, parentid ,EnDishName,CnDishName,Price1,Price2,Price3,taxable,Disabled,NotPrintInPack,spcat,nextcat,autoappend,isComboDish,hide,isSubItem,IsColor,ShowSeq,ItemDesc)";
				tsql = tsql + " values('" + SqlStr(NewMenuID) + "'," + tNewCataid.ToString() + ",'" + SqlStr(ParentMenuID) + "','" + SqlStr(txtEnMenu.Text.Trim()) + "','" + SqlStr(txtCnMenu.Text.Trim()) + "'";
				tsql = tsql + "," + SqlNum(txtEatInPrice.Text);
				tsql = tsql + "," + SqlNum(txtTakeOutPrice.Text);
				if (OrderTypeForPrice3 > - 1)
					tsql = tsql + "," + SqlNum(txtPrice3.Text);
				tsql = tsql + "," + ((chTaxable.Checked) ? "1" : "0");
				tsql = tsql + "," + ((chMenuDisable.Checked) ? "1" : "0");
				tsql = tsql + "," + ((chNoPrintInPack.Checked) ? "1" : "0");
				// Appends spcat, six zeros for nextcat through IsColor, ShowSeq 999 and an empty
				// ItemDesc.
				tsql = tsql + "," + tAutoSpCataID + ",0,0,0,0,0,0,999,'')";
				cnCont.InsertDB(cnCont.Mysqlconn, tsql, null);
				string strHostSql = "UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'  WHERE name='WS_SN'";
				cnCont.UpdateDB(cnCont.Mysqlconn, strHostSql, null);
				cnCont.Mysqlconn.Close();
				cnCont.Mysqlconn.Dispose();
				cnCont = null;
				
				if (! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) {
					MyDBLite cnhost = new MyDBLite();
					cnhost.InsertDB(cnhost.Sqliteconn, tsql, null);
					cnhost.Sqliteconn.Close();
					cnhost.Sqliteconn.Dispose();
					cnhost = null;
				}
				
				
				try {
					if (changeDishPrint)
						saveDishPrint(NewMenuID);
				} catch {
				}

				MainLib.loadMENUtableSet();
				CurrentMenuID = "";
				NewMenuID = "";
			}
			
			
			gbMenuEdit.Text = CNN.funcLang("Menu Edit");
			beMenuSave.Text = CNN.funcLang("Save");
			
		}
		
		/// <summary>
		/// Starts a new top-level dish. Its ID is derived from the selected dish's ID before
		/// CurrentMenuID is overwritten with the sentinel, so this order must not change.
		/// </summary>
		void btNewMenu_Click(System.Object sender, System.EventArgs e)
		{
			if (CurrentMenuID == "^-2") {
				return;
			}
			
			
			beMenuSave.Text = CNN.funcLang("Save");
			gbMenuEdit.Text = CNN.funcLang("New Menu");
			
			alstPrinters.Clear();
			txtPrinter.Text = "";
			
			NewMenuID = getNewMenuID(CurrentMenuID);
			
			CurrentMenuID = "^-2";
			// "0" as the parent makes the save branch assign the current category.
			ParentMenuID = "0";
			
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = false;
			gbMenuEdit.Visible = true;
			gbSpecialEdit.Visible = false;
			lbQspID.Text = "";
			txtEnMenu.Text = "";
			txtCnMenu.Text = "";
			txtEatInPrice.Text = "";
			txtTakeOutPrice.Text = "";
			txtTakeOutPrice.Text = "";
			txtPrice3.Text = "";
			txtAutoSpCataID.Text = "";
			txtAutoSp.Text = "";
			chTaxable.Checked = true;
			chMenuDisable.Checked = false;
			chNoPrintInPack.Checked = false;
			
			txtEnMenu.Focus();
		}
		
		/// <summary>
		/// Builds the next dish ID by keeping the prefix before the first digit and incrementing
		/// the number. For example, "AB012" gives the prefix "AB". If the category holds AB012 and
		/// AB015, the result is 16, padded to "016", giving "AB016".
		/// </summary>
		private string getNewMenuID(string subMenuID)
		{
			MyDBC cn = new MyDBC();
			DataTable ds = new DataTable();
			string tsql = "";
			string subint = "";
			string tstr = "";
			string subchr = "";
			int tintNewNum = 0;
			string tNewNum = "";
			int tintNum = 0;
			int i = 0;
			// Finds the first digit character; the prefix is everything before its first
			// occurrence.
			for (i = 0; i < subMenuID.Length; i ++) {
				subint = subMenuID.Substring(i, 1);
				if (Common.Globals.IsNumeric(subint)) {
					tstr = subint;
					break;
				}
			}
			if (tstr != "") {
				subchr = subMenuID.Substring(0, subMenuID.IndexOf(tstr));
			}
			
			//find out the max.num + 1
			if (subchr != "" && subchr != "NEW") // have the prex of item-code
			{
				// Only IDs in the current category are scanned. The prefix is removed from each
				// ID, and text that does not parse counts as 0.
				tsql = "select submenuid from submenu  where MenuCatagoryID =" + CurrentCataID;
				cn.TableFill(cn.Mysqlconn, tsql, ref ds);
				for (i = 0; i < ds.Rows.Count; i ++) {
					tNewNum = ds.Rows[i]["submenuid"].ToString().Trim();
					if (subchr != "")
						tNewNum = tNewNum.Replace(subchr, "");
					if (tNewNum != "") {
						
						if (! int.TryParse(tNewNum, out tintNum)) {
							tintNum = 0;
						}
					}
					if (tintNum > tintNewNum)
						tintNewNum = tintNum;
				}
				tintNewNum += 1;
				tNewNum = tintNewNum.ToString();
			}
			else
			{
				// With no prefix, or the prefix "NEW", every ID starting with NEW is scanned
				// instead. For example, NEW7 leads to "NEW8".
				tsql = "select submenuid from submenu  where submenuid Like 'NEW%'";
				cn.TableFill(cn.Mysqlconn, tsql, ref ds);
				for (i = 0; i < ds.Rows.Count; i ++) {
					tNewNum = ds.Rows[i]["submenuid"].ToString().Trim();
					tNewNum = tNewNum.Replace("NEW", "");
					if (tNewNum != "") {
						
						if (! int.TryParse(tNewNum, out tintNum)) {
							tintNum = 0;
						}
					}
					if (tintNum > tintNewNum) tintNewNum = tintNum;
				}
				tintNewNum += 1;
				tNewNum = tintNewNum.ToString();
				subchr = "NEW";
			}
			
			//prex + '0' + num is  the new have
			for (i = tNewNum.Length; i < subMenuID.Length - subchr.Length; i ++) {
				tNewNum = "0" + tNewNum;
			}
			cn.Mysqlconn.Close();
			cn.Mysqlconn.Dispose();
			cn = null;
			return subchr + tNewNum;
		}
		
		/// <summary>
		/// Derives a child ID by appending the next character after the highest first suffix
		/// character among the enabled children. For example, with children 12A and 12B, 'B' is 66,
		/// so 67 gives "12C".
		/// </summary>
		void btNewSubMenu_Click(System.Object sender, System.EventArgs e)
		{
			if (CurrentMenuID == "^-2") {
				return;
			}
			
			
			gbMenuEdit.Text = CNN.funcLang("New Sub Menu");
			
			ParentMenuID = CurrentMenuID;
			DataRow[] drs = CNN.menudatatable.Select("parentid='" + CurrentMenuID + "' and disabled=0");
			
			alstPrinters.Clear();
			txtPrinter.Text = "";
			
			int max=0;
			string tsubid = "";
			int mAsc=0;
			
			// A dish with no enabled children gets the suffix "A".
			if (drs.Length == 0) {
				NewMenuID = CurrentMenuID + "A";
			}
			else
			{
				for (int i = 0; i <= drs.Length - 1; i ++) {
					tsubid = drs[i]["submenuid"].ToString().Trim();
					if (tsubid != "")
						tsubid = tsubid.Replace(CurrentMenuID, "").Trim();
					if (tsubid.Length > 0) {
						
						mAsc = CNN.Asc(tsubid.Substring(0, 1));
					}
					else
					{
						mAsc = 0;
					}
					if (mAsc > max)
						max = mAsc;
				}
				// Below 'A', for example numeric suffixes, the result restarts at "A". Just past
				// 'Z' it jumps to "a". Past 'z', "z" plus the code number is used, so a maximum of
				// 122 gives "z123".
				if (max + 1 < CNN.Asc("A")) {
					NewMenuID = CurrentMenuID + "A";
				} else if (max + 1 > CNN.Asc("Z") && max + 1 < CNN.Asc("a")) {
					NewMenuID = CurrentMenuID + "a";
				} else if (max + 1 > CNN.Asc("z")) {
					NewMenuID = CurrentMenuID + "z" + (max + 1).ToString(); // add a z when Z or z is overflow as a souce prex
				} else {
					NewMenuID = CurrentMenuID + CNN.Chr(max + 1); // re Z~z,L~l,W~w...
				}
			}
			// If the chosen ID already exists, for example as a disabled child skipped above, the
			// scan repeats over every ID starting with the parent ID, disabled ones included. The
			// maximum from the first pass is kept.
			DataRow row = CNN.menudatatable.Rows.Find(NewMenuID);
			if (row != null)
			{
				drs = CNN.menudatatable.Select("submenuid like '" + CurrentMenuID + "%'");
				for (int i = 0; i <= drs.Length - 1; i ++) {
					tsubid = drs[i]["submenuid"].ToString().Trim();
					if (tsubid != "")
						tsubid = tsubid.Replace(CurrentMenuID, "").Trim();
					if (tsubid.Length > 0) {
						
						mAsc = CNN.Asc(tsubid.Substring(0, 1));
					}
					else
					{
						mAsc = 0;
					}
					if (mAsc > max)
						max = mAsc;
				}
				if (max + 1 < CNN.Asc("A")) {
					NewMenuID = CurrentMenuID + "A";
				} else if (max + 1 > CNN.Asc("Z") && max + 1 < CNN.Asc("a")) {
					NewMenuID = CurrentMenuID + "a";
				} else if (max + 1 > CNN.Asc("z")) {
					NewMenuID = CurrentMenuID + "z" + (max + 1).ToString(); // add a z when Z or z is overflow as a souce prex
				} else {
					NewMenuID = CurrentMenuID + CNN.Chr(max + 1); // re Z~z,L~l,W~w...
				}
				
			}
			
			// Creation mode is entered only after NewMenuID is fixed. ParentMenuID is already the
			// parent's ID, so the save inserts the child with category 0.
			CurrentMenuID = "^-2";
			
			gbPrintSet.Visible = false;
			gbCataEdit.Visible = false;
			gbMenuEdit.Visible = true;
			gbSpecialEdit.Visible = false;
			lbQspID.Text = "";
			
			txtEnMenu.Text = "";
			txtCnMenu.Text = "";
			txtEatInPrice.Text = "";
			txtTakeOutPrice.Text = "";
			txtPrice3.Text = "";
			txtAutoSpCataID.Text = "";
			txtAutoSp.Text = "";
			chTaxable.Checked = true;
			chMenuDisable.Checked = false;
			chNoPrintInPack.Checked = false;
			
			txtEnMenu.Focus();
		}
		
		/// <summary>
		/// Doubles backslashes and single quotes for use inside a quoted SQL literal, and returns
		/// "" for null. For example, O'Brien becomes O''Brien.
		/// </summary>
		private static string SqlStr(string value)
		{
			if (value == null) {
				return "";
			}
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}
		
		/// <summary>
		/// Returns the trimmed text only if it parses as a decimal under the invariant culture,
		/// with an optional sign and decimal point; otherwise it returns "0". For example, " 12.50
		/// " gives "12.50", while "1,200", "$5" and "" each give "0".
		/// </summary>
		private static string SqlNum(string value)
		{
			string tvalue = (value == null) ? "" : value.Trim();
			decimal tnum;
			if (tvalue.Length == 0 || ! decimal.TryParse(tvalue, System.Globalization.NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.InvariantCulture, out tnum)) {
				return "0";
			}
			return tvalue;
		}
	}
}

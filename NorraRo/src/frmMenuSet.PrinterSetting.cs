/*
 * Edits the menu from a form: it deletes dishes, links quick specials to categories and sets which
 * printers each dish prints to, plus a few pickers and toggles. Each write runs on the MySQL
 * connection of MyDBC. The same statement is repeated on the SQLite connection of MyDBLite unless
 * the DirectAccessMysqlNotNeedSqliteMenu setting is on. After a write, the handlers reload the
 * in-memory tables on CNN and redraw with NewShow or ShowSubMenu. Printers are known by their row
 * index in CNN.printertb: printset.printerid values are checked against, and used as indexes into,
 * that table's default view. getPrtList builds the printer panel with controls named by index, and
 * btPrtSave_Click finds them by name, so the panel must be built first.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient; 
using System.Data.SqlTypes; 
using System.Data.OleDb;
using LanriRo;
using Common;
using MySql.Data.MySqlClient;
using System.Data.SQLite;

namespace NorraRo
{
	public partial class frmMenuSet : Form
	{
		private void btMenuDele_Click(object sender, System.EventArgs e)
		{
			if(CurrentMenuID == "^-2") return ;
			// The delete runs only when the current dish is found in the in-memory menu table;
			// otherwise the click does nothing.
			DataRow[] cataRows = CNN.menudatatable.Select("submenuid='" + CurrentMenuID + "'");

			if(cataRows.Length > 0)
			{
				if(MessageBox.Show("Delete the menu ? (Yes/No)","Warning!",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					MyDBC mydbc = new MyDBC();
					string sqlstr=" delete from submenu  where submenuid='" + CurrentMenuID + "'";

					// Rows whose parentid is this dish are its child dishes. With none, only the
					// dish row is deleted. With some, a second confirmation deletes the dish and
					// all its children, and answering No there deletes nothing.
					DataRow[] sameDTrows = CNN.menudatatable.Select("parentid='" + CurrentMenuID + "'" );
					if(sameDTrows ==null || sameDTrows.Length == 0)
					{
						mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
					}
					else
					{
						if(MessageBox.Show("This menu contains sub dishes. This will delete the sub dishes also. Are you sure? (Yes/No)","Note",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
							sqlstr=" delete from submenu  where parentid='" + CurrentMenuID + "'";
							mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
						}
					}

					// The refresh below runs even when the second confirmation was declined. It
					// reloads the Submenu host table and the menu set, then shows the current
					// filter and page again.
					mydbc.Mysqlconn.Close();
					mydbc.Mysqlconn.Dispose();
					mydbc = null;
					CNN.getHostTable("Submenu");
					
					MainLib.loadMENUtableSet();

					// Ordering by showseq needs both CNN flags to be true; otherwise dishes are
					// ordered by submenuid.
					string orderstr = CNN.blnShowSeq && CNN.blnHasShowSeq?"showseq asc":"submenuid asc";
					DataRow[] dbRows = CNN.menudatatable.Select(menufilterstr,orderstr);
					ShowSubMenu(dbRows,menupagenum);

					// Hands over to btNewMenu_Click with the same sender and arguments once the
					// list is redrawn.
					btNewMenu_Click(sender , e);
				}
			}
		}



		private void btCnEn_Click(object sender, System.EventArgs e)
		{
			txtCnMenu.Focus();
			// The text box must have focus first, because SendKeys sends Ctrl+Space to whichever
			// control has focus.
			SendKeys.Send("^( )");
		}


		private void btSeleSpCata_Click(object sender, System.EventArgs e)
		{
			frmSpCatagory SpCataform=new frmSpCatagory(); 
			SpCataform.ShowDialog();   
			// Only a confirmed choice replaces CurrentSpCataID and its name; on cancel the
			// previous category stays.
			if(SpCataform.status)
			{
				CurrentSpCataID=SpCataform.SpCataID;
				txtSpcataName.Text=CNN.getspCataname(CurrentSpCataID); 
			}
			SpCataform.Dispose();  
		}

		private void btSeleSpecial_Click(object sender, System.EventArgs e)
		{
			// A negative category id (btSpNew_Click sets -2) means none is chosen, so the item
			// list cannot be opened.
			if(CurrentSpCataID< 0)
			{
				frmShowMess frmMsg=new frmShowMess("Select special  Catagory First.",5); 
				frmMsg.ShowDialog();  
				frmMsg.Dispose();  
			}
			else
			{
				frmSpItemSet SpItemform=new frmSpItemSet(CurrentSpCataID); 
				SpItemform.ShowDialog();  
				// The id is taken from the dialog before the status check; the name box changes
				// only when the dialog confirms and the id is not negative.
				CurrentSpecialID=SpItemform.SpecialID;
				if( SpItemform.status && CurrentSpecialID > -1)
				{
					txtSpecialName.Text=CNN.getspecialname(CurrentSpecialID); 
				}
				SpItemform.Dispose();  
			}
		}

		private void btgetMethod_Click(object sender, System.EventArgs e)
		{
			frmSpecialMethod spMethodform=new frmSpecialMethod(); 
			spMethodform.ShowDialog();   
			CurrentSpMethodID=spMethodform.spMethodID;
			if(spMethodform.status && CurrentSpMethodID > -1)
			{
				// specialMethod and specialMethodCN are parallel arrays indexed by the method id,
				// and both texts are shown side by side.
				txtspMethod.Text=CNN.specialMethod[CurrentSpMethodID] + " " + CNN.specialMethodCN[CurrentSpMethodID];
			}
			spMethodform.Dispose();  
		}

		private void btSpNew_Click(object sender, System.EventArgs e)
		{
			// -2 is the reset value set below, so a second click on an already cleared editor
			// returns at once.
			if(CurrentSpecialID == -2) return ;
			gbSpecialEdit.Text=CNN.funcLang("New Special");
			btQspSave.Text=CNN.funcLang("Save");
			// Every id becomes negative, so btQspSave_Click reports an empty quick special until
			// new choices are made.
			CurrentQspID=-2;
			CurrentSpMethodID=-2;
			CurrentSpecialID=-2;
			CurrentSpCataID=-2;

			txtspMethod.Text="";
			txtSpcataName.Text="";
			txtSpecialName.Text="";
			lbQspID.Text="";
		}

		private void btDelQSP_Click(object sender, System.EventArgs e)
		{
			if(CurrentQspID>-1)
			{
				// Rows.Find looks up the id on the primary key of quicksptable; an id missing from
				// memory causes no delete.
				DataRow dr=CNN.quicksptable.Rows.Find(CurrentQspID);  
				if(dr!=null)
				{
					string sqlstr=" delete from quickspecial  where id='" + CurrentQspID + "'";
					MyDBC mydbc = new MyDBC();
					mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
			
					mydbc.Mysqlconn.Close();
					mydbc.Mysqlconn.Dispose();
					mydbc = null;
					
					// The same delete is repeated on SQLite only when the menu is mirrored there.
					if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))
					{
						MyDBLite mydblite = new MyDBLite();
						mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
						mydblite.Sqliteconn.Close();
						mydblite = null;
					}

					MainLib.loadQSPtable();
					NewShow();
				}
			}
			
		}

		private void btQspSave_Click(object sender, System.EventArgs e)
		{
			// With this style on, no method choice is needed: method 0 is used, so only the
			// special and its category are checked.
			if(CNN.boolConfig("OrderSpecial3thStyle"))
			{
				CurrentSpMethodID = 0;
			}


			if(CurrentSpMethodID<0 || CurrentSpecialID<0 || CurrentSpCataID<0  )
			{
				frmShowMess frmMsg=new frmShowMess("Quick special  is Empty.",5); 
				frmMsg.ShowDialog();  
				frmMsg.Dispose();  
			}
			else
			{
				// The category radio name, section and category id are saved now, because NewShow
				// rebuilds the controls and they are selected again afterwards.
				string strnow="";
				string quickRdName=CurrentCataRd.Name;
				int catasection = CurrentSectionID;
				int catasubid=CurrentCataID;

				MyDBC mydbc = new MyDBC();
				MyDBLite mydblite;
				// A negative CurrentQspID means a new row. Its ID is the current maximum plus one
				// (max 41 gives 42), and it is stored enabled with ShowSeq and PrintSeq 101. An
				// existing row changes only its method and special, never its category.
				if(CurrentQspID<0)
				{
					int AutoID=0;
					strnow="select max(ID)+1 from quickspecial";
					mydbc.readfill(mydbc.Mysqlconn,ref AutoID,strnow);
					strnow="insert into  quickspecial   (ID,methodid,menucatid,specialid,disabled,ShowSeq,PrintSeq)";
					strnow += "values("+AutoID+","+ CurrentSpMethodID.ToString() +"," + CurrentCataID.ToString() +","+ CurrentSpecialID.ToString()+",0,101,101)";
				}
				else
				{
					strnow="update quickspecial  set methodid="+ CurrentSpMethodID.ToString() + ",specialid="+ CurrentSpecialID.ToString();
					strnow += " where ID="+CurrentQspID;
				}
				
				mydbc.UpdateDB(mydbc.Mysqlconn,strnow);

				// This buffetconfig update goes to MySQL only; the SQLite mirror below gets just
				// the quick special statement.
				string wssnsql="UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'"; 
				wssnsql += "  WHERE name='WS_SN'";
				mydbc.UpdateDB(mydbc.Mysqlconn,wssnsql); 
		
				mydbc.Mysqlconn.Close();
				mydbc.Mysqlconn.Dispose();
				mydbc = null;

				if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))
				{
					mydblite = new MyDBLite();
					mydblite.UpdateDB(mydblite.Sqliteconn,strnow);
					mydblite.Sqliteconn.Close();
					mydblite.Sqliteconn.Dispose();
					mydblite = null;
				}

				MainLib.loadQSPtable();

				btQspSave.Text=CNN.funcLang("Save");
				NewShow();
				// The saved radio button is looked up by name after the redraw; getControl's first
				// match is used, so that name must still exist.
				SetSection(catasection);
				if(catasubid >0)
				{
					RadioButton quickRd= (RadioButton)getControl(quickRdName)[0];
					quickRd.Checked=true;
				}
			}
		}


		private void showprinter()
		{
			// With no current dish there is nothing to look up, so the printer box is cleared.
			if(CurrentMenuID == "" )
			{
				txtPrinter.Text="";
				return;
			}
			// The printer table is loaded lazily. If it is still empty, the message is shown and
			// every printset row then fails the index check below.
			if(CNN.printertb.Rows.Count==0) MainLibLite.loadPrinterTable();
			if(CNN.printertb.Rows.Count==0)
			{
				MessageBox.Show("Please Setting Printers .");
			}
			DataView printerview=CNN.printertb.DefaultView;

			// alstPrinters gets keys 0,1,2... in printerid order. Example: printset rows 0 and 3
			// with four printers give {0:0, 1:3}. With only two printers, id 3 is rejected with a
			// message.
			DataRow[] dbRows = CNN.printsettable.Select("DishID='" + CurrentMenuID  + "'", "printerid");
			int pCount=0;
			alstPrinters.Clear();
			int newprinterid;
			foreach(DataRow dbrow in dbRows)
			{
				newprinterid =Convert.ToInt32(dbrow["printerid"]);
				if(newprinterid< printerview.Count)
				{
					alstPrinters.Add(pCount,newprinterid); 
					pCount++; 
				}
				else
				{
					MessageBox.Show("The current printer settings is incorrect!");
				}
			} 
			showalstPrinters(alstPrinters);
		}
		
		/// <summary>
		/// Column 1 of each printer row is joined with spaces. Hashtable enumeration order is not
		/// defined, so names may not follow key order.
		/// </summary>
		private void showalstPrinters(Hashtable Printers)
		{
			txtPrinter.Text="";
			if(Printers.Count==0) return;
			int cID;
			DataView printerview=CNN.printertb.DefaultView;
			foreach(DictionaryEntry od in Printers)
			{
				cID=Convert.ToInt32(od.Value);
				if(cID< printerview.Count)
				{
					txtPrinter.Text+=printerview[cID][1].ToString()+ " "; 
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("The current printer settings is incorrect!");
				}
			}
		}

		private void btPrintSetting_Click(object sender, System.EventArgs e)
		{
			frmmanagedishprinter frmdip=new frmmanagedishprinter(CurrentMenuID,alstPrinters);
			frmdip.ShowDialog(); 
			// The chosen printers are shown even if the dialog was not confirmed, but
			// bePrintAutoSave runs only when status is true.
			ChangePrinters=frmdip.getPrinters();
			changeDishPrint=frmdip.status;
			frmdip.Dispose();

			showalstPrinters(ChangePrinters);
			if(changeDishPrint) bePrintAutoSave();
		}

		/// <summary>
		/// Replaces the printer list of a dish and of every child dish (rows with parentid equal to
		/// DishID) with the values in ChangePrinters: all old printset rows are deleted first, then
		/// one row is inserted per printer.
		/// </summary>
		private void saveDishPrint (string DishID)
		{

			//删除原有设置
			MyDBC mydbc = new MyDBC();
			// The SQLite object is created here even when it is not written to, because its
			// connection is closed at the end in both cases.
			MyDBLite mydblite= new MyDBLite();

			string  sqlstr="";
			sqlstr="delete from printset  where dishid ='" + DishID + "' ";
			mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
			if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
			
			DataRow[] sameDTrows = CNN.menudatatable.Select(" parentid ='" + DishID + "' ");
			if(sameDTrows.Length>0)
			{
				foreach(DataRow sameDTrow in sameDTrows)
				{
					sqlstr="delete from printset  where dishid ='" + sameDTrow["Submenuid"].ToString() + "' ";
					mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
					if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
				}
			}

			foreach(DictionaryEntry od in ChangePrinters)
			{
				// Each insert has its own empty catch, so a failed statement for one pair does not
				// stop the others.
				try
				{
					sqlstr="insert into printset  (dishid,printerid) values('" + DishID +  "'," + od.Value.ToString() + ") ";
					mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
					if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
				}
				catch
				{}
				if(sameDTrows.Length>0)
				{
					foreach(DataRow sameDTrow in sameDTrows)
					{
						try
						{
							sqlstr="insert into printset  (dishid,printerid) values('" + sameDTrow["Submenuid"].ToString() +  "'," + od.Value.ToString() + ") ";
							mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
							if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
						}
						catch
						{}
					}
				}
			} 
			
			// The in-memory printset table is refilled from SQLite when that copy is kept,
			// otherwise from MySQL. Its composite key on DishID and printerid is set again so
			// lookups by pair work.
			sqlstr="select * from printset";
			if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))
			{
				mydblite.TableFill(mydblite.Sqliteconn,sqlstr,ref CNN.printsettable);
			}
			else
			{
				mydbc.TableFill(mydbc.Mysqlconn,sqlstr,ref CNN.printsettable);
			}
			CNN.printsettable.PrimaryKey=new DataColumn[2]{CNN.printsettable.Columns["DishID"],CNN.printsettable.Columns["printerid"]};

			mydbc.Mysqlconn.Close();
			mydbc.Mysqlconn.Dispose();
			mydbc = null;

			mydblite.Sqliteconn.Close();
			mydblite.Sqliteconn.Dispose();
			mydblite = null;
		}

		private void btDisable_Click(object sender, System.EventArgs e)
		{
			// These four buttons only flip their check boxes; the values are read by whichever
			// save uses them.
			chDisable.Checked = !chDisable.Checked;  
		}

		private void btSeperate_Click(object sender, System.EventArgs e)
		{
			chSeperate.Checked = !chSeperate.Checked;  
		}
 
		private void btTaxable_Click(object sender, System.EventArgs e)
		{
			chTaxable.Checked = !chTaxable.Checked;  
		}

		private void btMenuDisable_Click(object sender, System.EventArgs e)
		{
			chMenuDisable.Checked = !chMenuDisable.Checked;  
		}

		private void frmMenuSet_Activated(object sender, System.EventArgs e)
		{
			ButtonLangue();

			// The flag is cleared before the reload, so one sync request reloads the menu once, on
			// the next activation.
			if(CNN.dbSync)
			{
				CNN.dbSync = false;
				CNN.LoadMenu();
			}
			NewShow();
		}

		private void btCataPrinter_Click(object sender, System.EventArgs e)
		{
			bool ccc=false;

			if(ccc)
			{
				frmManageCataPrinter frmp=new frmManageCataPrinter(CurrentCataID);
				frmp.ShowDialog(); 
				frmp.Dispose();
			}
			else
			{
				// Builds the printer panel for the current category and switches to it, hiding the
				// category, dish and special editors.
				getPrtList();

				gbPrintSet.Visible=true;
				gbCataEdit.Visible=false;
				gbMenuEdit.Visible=false;
				gbSpecialEdit.Visible=false;
				lbQspID.Text="";
			}

		}

		private void getPrtList()
		{
			string querystr="";

			MyDBLite mydblite=new MyDBLite();
			MyDBC mydbc=new MyDBC();
			int prtCount=0;
			int prtHeight=40;

			gbPrinterList.Controls.Clear();

			// Each printer row is 50 pixels tall (40 plus a 10 gap) and starts at y=25. Three
			// printers give a panel height of 3*50+30=180, and row 2 sits at y=125.
			gbPrinterList.Height=CNN.printertb.Rows.Count*(prtHeight+10)+30;
			//勾选打印机
			for(int i=0;i<CNN.printertb.Rows.Count;i++)
			{
				// The count covers only enabled dishes of the category unless ChShowAll is
				// checked. The loop index i is used as the printerid, matching the index rule used
				// by showprinter.
				string disablestr= ChShowAll.Checked?"":" and disabled=0 ";
				querystr="select count(*) as Pnumber from printset  where   printerid =" + i.ToString() + " and dishid in(select SubmenuID from submenu  where MenuCatagoryID=" + CurrentCataID + disablestr + " ) ";
				prtCount=0;
				if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))
				{
					mydblite.readfill(mydblite.Sqliteconn,ref prtCount,querystr);
				}
				else
				{
					mydbc.readfill(mydbc.Mysqlconn,ref prtCount,querystr);
				}

				Label lbPrinter = new Label();
				Globals.SetMyLabel(lbPrinter,"lbPrinter"+i.ToString(),
					CNN.printertb.Rows[i]["Lname"].ToString()+Globals.CRLF+"("+prtCount.ToString()+")",
					5,i*(prtHeight+10)+25,70,prtHeight,79,FlatStyle.Flat,OrderMenuFont);

				lbPrinter.TextAlign = ContentAlignment.MiddleLeft;
				lbPrinter.BackColor = Color.LightSkyBlue;
				lbPrinter.FlatStyle = FlatStyle.Flat;
				gbPrinterList.Controls.Add(lbPrinter);
				lbPrinter.Click+=new EventHandler(this.MyLabelT_Click);

				//打印机
				CheckBox ChAddPrinter = new CheckBox();
				// Names ending in the index let btPrtSave_Click find these check boxes with
				// getControl.
				ChAddPrinter.Name="ChAddPrinter" + i.ToString();
				ChAddPrinter.Text="";
				ChAddPrinter.Tag= i;
				ChAddPrinter.Width= 15;
				ChAddPrinter.Location = new Point(80, i*(prtHeight+10)+25);
				ChAddPrinter.TextAlign = ContentAlignment.MiddleLeft;
				gbPrinterList.Controls.Add(ChAddPrinter);

				Button MybtAdd=new Button();
				MybtAdd.BackColor= System.Drawing.Color.BurlyWood;
				Globals.SetMyButton(MybtAdd,"AddPrinter" + i.ToString(),CNN.funcLang("Add"),100,i*(prtHeight+10)+25,50,40,14000+i,FlatStyle.Flat,OrderMenuFont);
				MybtAdd.TextAlign = ContentAlignment.MiddleLeft;
				gbPrinterList.Controls.Add(MybtAdd);
				MybtAdd.Click+=new EventHandler(this.MyButtonPrt);

				//取消
				CheckBox ChDelPrinter = new CheckBox();
				ChDelPrinter.Name="ChDelPrinter" + i.ToString();
				ChDelPrinter.Text="";
				ChDelPrinter.Tag= i;
				ChDelPrinter.Width= 15;
				ChDelPrinter.Location = new Point(170, i*(prtHeight+10)+25);
				ChDelPrinter.TextAlign = ContentAlignment.MiddleLeft;
				gbPrinterList.Controls.Add(ChDelPrinter);

				Button MybtDel=new Button();
				MybtDel.BackColor= System.Drawing.Color.BurlyWood;
				Globals.SetMyButton(MybtDel,"DelPrinter" + i.ToString(),CNN.funcLang("Delete"),185,i*(prtHeight+10)+25,50,40,14000+i,FlatStyle.Flat,OrderMenuFont);
				MybtDel.TextAlign = ContentAlignment.MiddleLeft;
				gbPrinterList.Controls.Add(MybtDel);
				MybtDel.Click+=new EventHandler(this.MyButtonPrt2);

			}
			mydbc.Mysqlconn.Close();
			mydbc.Mysqlconn.Dispose();
			mydbc = null;

			mydblite.Sqliteconn.Close();
			mydblite.Sqliteconn.Dispose();
			mydblite = null;
		}

		private void btSameQsp_Click(object sender, System.EventArgs e)
		{
			// The current category selection is saved here so it can be restored after NewShow
			// rebuilds the controls.
			string quickRdName=CurrentCataRd.Name;
			int catasection = CurrentSectionID;
			int catasubid=CurrentCataID;

			frmCategorySelect frmCS=new frmCategorySelect(); 
			frmCS.ShowDialog(); 
			int newCID=frmCS.id;
			frmCS.Dispose();
			// An id of -1 from the category dialog means nothing was chosen.
			if(newCID==-1) return ;
			
			string strnow="";
			MyDBC mydbc = new MyDBC();
			MyDBLite mydblite = new MyDBLite();

			// This only checks that the chosen category has at least one quick special. CID is
			// treated as found only when it is positive, and copying onto the same category is
			// skipped.
			strnow="select  menucatid from quickspecial   where  menucatid   =" + newCID + " order by menucatid limit 0,1"; 
			int CID=0;
			mydbc.readfill(mydbc.Mysqlconn,ref CID,strnow);

			if(CID >0 && CurrentCataID!=CID)
			{
				// The rows are copied from the in-memory table. HaveQsp skips any method and
				// special pair the current category already has. A new ID is queried before each
				// insert, so copies get consecutive IDs.
				DataRow[] copyRows=CNN.quicksptable.Select(" menucatid =" + CID);
				for(int i=0;i<copyRows.Length;i++)
				{
					if(!HaveQsp(CurrentCataID,copyRows[i]["methodid"].ToString(),copyRows[i]["specialid"].ToString()))
					{
						int AutoID=0;
						strnow="select max(ID)+1 from quickspecial";
						mydbc.readfill(mydbc.Mysqlconn,ref AutoID,strnow);
						strnow="insert into  quickspecial   (ID,methodid,menucatid,specialid,disabled,ShowSeq,PrintSeq)";
						strnow += "values("+AutoID+","+ copyRows[i]["methodid"].ToString() +"," + CurrentCataID.ToString() +","+ copyRows[i]["specialid"].ToString()+",0,101,101)";
						mydbc.UpdateDB(mydbc.Mysqlconn,strnow); 
						if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))
						{
							mydblite.UpdateDB(mydblite.Sqliteconn,strnow);
						}
					}
				}
			}
		
			mydbc.Mysqlconn.Close();
			mydbc.Mysqlconn.Dispose();
			mydbc = null;

			mydblite.Sqliteconn.Close();
			mydblite.Sqliteconn.Dispose();
			mydblite = null;

			// The quick special table is reloaded through MainLibLite here, whereas
			// btQspSave_Click uses MainLib.
			MainLibLite.loadQSPtable();

			NewShow();
			SetSection(catasection);
			if(catasubid >0)
			{
				RadioButton quickRd= (RadioButton)getControl(quickRdName)[0];
				quickRd.Checked=true;
			}
		}

		private bool HaveQsp(int CataID, string methodid, string specialid)
		{
			DataTable dt=CNN.quicksptable;
			// The ids are placed into the DataTable filter as numbers. The result is true when the
			// category already holds that method and special pair.
			DataRow[] MyshowRows=dt.Select(" menucatid =" + CataID.ToString() + " and methodid =" + methodid + " and specialid =" + specialid );
			return MyshowRows.Length>0;
		}

		private void btSequence_Click(object sender, System.EventArgs e)
		{
			 frmSequence frmSeq=new frmSequence();
			 // Opens as a non-modal child of the same MDI parent and is sized to this form.
			 frmSeq.MdiParent = MdiParent;
			 frmSeq.Width=this.Width;
			 frmSeq.Height=this.Height;
			 frmSeq.Show();
		}

		private void btAutoSpCatID_Click(object sender, System.EventArgs e)
		{
			// Acts as a toggle. When a category is set (text "N/A", or an id other than empty or
			// "0"), both boxes are cleared; otherwise the picker opens and fills them.
			if(txtAutoSp.Text=="N/A" || (txtAutoSpCataID.Text.Trim() !="" && txtAutoSpCataID.Text != "0") )
			{
				txtAutoSp.Text="";  
				txtAutoSpCataID.Text="";
			}
			else
			{
				frmSpCatagory SpCataform=new frmSpCatagory(); 
				SpCataform.ShowDialog();   
				if(SpCataform.status)
				{
					int CurrentSpcataid=SpCataform.SpCataID;
					txtAutoSp.Text=CNN.getspCataname(CurrentSpcataid); 
					txtAutoSpCataID.Text=CurrentSpcataid.ToString();
				}
				SpCataform.Dispose();  
			}
		}

		private void btColor_Click(object sender, System.EventArgs e)
		{
			if(txtEnMenu.Text.Length-2<0) return ;  
			// The last two characters count as a colour code only when the first of them is ':'.
			// For example, "Soup:3" gives ":3", while "Soup" gives an empty code.
			string cStr=txtEnMenu.Text.Substring(txtEnMenu.Text.Length-2,2);
			if(cStr.Substring(0,1)!=":") cStr="";
			frmSetColor frmC=new frmSetColor();
			frmC.selectColor=cStr;
			frmC.ShowDialog();   
			if(cStr!="")
			{
				// The existing suffix is replaced in both names. For example, "Soup:3" with a
				// choice of ":5" becomes "Soup:5". A Chinese name without a colour code (empty,
				// one character, or no ':' before its last character) keeps its text and gets the code.
				txtEnMenu.Text=txtEnMenu.Text.Substring(0,txtEnMenu.Text.Length-2) + frmC.selectColor; 
				if(txtCnMenu.Text.Length>1 && txtCnMenu.Text.Substring(txtCnMenu.Text.Length-2,1)==":")
					txtCnMenu.Text=txtCnMenu.Text.Substring(0,txtCnMenu.Text.Length-2) + frmC.selectColor;
				else
					txtCnMenu.Text=txtCnMenu.Text.Trim()+frmC.selectColor;
			}
			else
			{
				// With no code found, the choice is appended to both trimmed names, so "Soup" with
				// ":5" becomes "Soup:5".
				txtEnMenu.Text=txtEnMenu.Text.Trim()+frmC.selectColor; 
				txtCnMenu.Text=txtCnMenu.Text.Trim()+frmC.selectColor; 
			}
			frmC.Dispose();  
		}

		private void btSetFont_Click(object sender, System.EventArgs e)
		{
			frmSetMenuFont frmFont=new frmSetMenuFont();
			frmFont.ShowDialog(); 
			
			frmFont.Dispose(); 
			// The form is redrawn after the font dialog closes.
			NewShow();
		}

		private void btPrtSave_Click(object sender, System.EventArgs e)
		{
			string  sqlstr="";

			//添加打印机
			MyDBC mydbc = new MyDBC();
			MyDBLite mydblite=new MyDBLite();
			for(int i=0;i<CNN.printertb.Rows.Count;i++)
			{
				// These check boxes exist only after getPrtList has built the panel. Each pair is
				// found by the index i in its name.
				CheckBox ChAddPrinter =(CheckBox)getControl("ChAddPrinter"+ i.ToString().Trim())[0];
				CheckBox ChDelPrinter =(CheckBox)getControl("ChDelPrinter"+ i.ToString().Trim())[0];
				if(ChAddPrinter.Checked)
				{
					// A dish counts as selected when its button has a non-empty Tag (the dish id)
					// and an image, the mark that btAllDishs_Click sets. Every control in palMenu
					// is cast to Button.
					foreach(Control c in palMenu.Controls)
					{
						string dishid=((Button)c).Tag.ToString().Trim();
						if(dishid!="" && ((Button)c).Image!=null)
						{
							//插入本菜式
							DataRow dr=CNN.menudatatable.Rows.Find(dishid);
							if(dr!=null)
							{
								// An existing pair is skipped, for the dish and for its child rows below.
								DataRow[] ckRows=CNN.printsettable.Select("DishID='" + dishid  + "' and  printerid =" + i.ToString());
								if(ckRows.Length==0)
								{
									sqlstr="insert  into printset  (dishid,printerid) values('" + dishid +  "'," + i.ToString() +")"; 
									mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
									if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
								}
							}
	
							//插入子菜式
							DataRow[] sameDTrows = CNN.menudatatable.Select(" parentid ='" + dishid + "' ");
							if(sameDTrows.Length>0)
							{
								foreach(DataRow sameDTrow in sameDTrows)
								{
									DataRow[] ckRows=CNN.printsettable.Select("DishID='" + sameDTrow["Submenuid"].ToString()  + "' and  printerid =" + i.ToString());
									if(ckRows.Length==0)
									{
										sqlstr="insert  into printset  (dishid,printerid) values('" + sameDTrow["Submenuid"].ToString() +  "'," + i.ToString() +")"; 
										mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
										if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
									}
								}
							}
						}
					}
				} 
				// When both boxes are checked for one printer, the inserts above run before these
				// deletes. Child dishes are deleted without the in-memory check.
				if(ChDelPrinter.Checked)
				{
					foreach(Control c in palMenu.Controls)
					{
						string dishid=((Button)c).Tag.ToString().Trim();
						if(dishid!="" && ((Button)c).Image!=null)
						{
							DataRow dr=CNN.menudatatable.Rows.Find(dishid);
							if(dr!=null)
							{   
								DataRow[] ckRows=CNN.printsettable.Select("DishID='" + dishid  + "' and  printerid =" + i.ToString());
								if(ckRows.Length>0)
								{
									sqlstr="delete from printset  where dishid = '" + dishid  + "' and printerid =" + i.ToString();
									mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
									if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
								}
							}
							//子菜
							DataRow[] sameDTrows = CNN.menudatatable.Select(" parentid ='" + dishid + "' ");
							if(sameDTrows.Length>0)
							{
								foreach(DataRow sameDTrow in sameDTrows)
								{
									sqlstr="delete from printset  where dishid = '" + sameDTrow["Submenuid"].ToString() + "' and printerid =" + i.ToString();
									mydbc.UpdateDB(mydbc.Mysqlconn,sqlstr);
									if(!(CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")))  mydblite.UpdateDB(mydblite.Sqliteconn,sqlstr);
								}
							}
						}
					}
				}
			}
			 
			// SQLite is closed before the buffetconfig update, which goes to MySQL only.
			mydblite.Sqliteconn.Close();
			mydblite.Sqliteconn.Dispose();
			mydblite = null;

			string wssnsql="UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'"; 
			wssnsql += "  WHERE name='WS_SN'";
			mydbc.UpdateDB(mydbc.Mysqlconn,wssnsql); 
			mydbc.Mysqlconn.Close();
			mydbc.Mysqlconn.Dispose();
			mydbc = null;
			
			// After saving, the form returns to the category editor and the dish marks are
			// cleared.
			gbPrintSet.Visible=false;
			gbCataEdit.Visible=true;
			gbMenuEdit.Visible=false;
			gbSpecialEdit.Visible=false;
			lbQspID.Text="";
			ClearPrtImg();

			MainLib.loadMENUtableSet();
		}

		private void btPrtClose_Click(object sender, System.EventArgs e)
		{
			// Closing leaves the panel without writing anything, and the dish marks are cleared as
			// after a save.
			gbPrintSet.Visible=false;
			gbCataEdit.Visible=true;
			gbMenuEdit.Visible=false;
			gbSpecialEdit.Visible=false;
			lbQspID.Text="";
			ClearPrtImg();
		}

		private void btAllDishs_Click(object sender, System.EventArgs e)
		{
			chAllDishs.Checked=true;

			foreach(Control c in palMenu.Controls)
			{
				// Every button with a dish id in its Tag gets the pbYes image, the mark
				// btPrtSave_Click uses to choose which dishes to change.
				if(((Button)c).Tag.ToString().Trim()!="")
				{
					((Button)c).ImageAlign=ContentAlignment.BottomRight;
					((Button)c).Image=pbYes.Image;
				}
			}
		}
	}
}

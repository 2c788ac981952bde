/*
 * Handles the menu setup form's per-printer dish marking, the auto-linked dish editor, the
 * category colour and several dialog and on-screen keyboard buttons. The printer add and delete
 * buttons toggle a pair of checkboxes that exclude each other. When the all-dishes box is off,
 * they query printset for the current category's dishes routed to that printer and mark the
 * matching palMenu buttons with the pbYes image; ClearPrtImg removes those marks. Menu reads use
 * SQLite unless DirectAccessMysqlNotNeedSqliteMenu is set, in which case they use MySQL. The
 * auto-link editor loads the current dish's AutoDish ids into the pipe-wrapped autoLinkDIshIDs
 * field. Saving writes that field back to submenu.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using POSLink;

namespace NorraRo
{
	public partial class frmMenuSet : System.Windows.Forms.Form
	{
		#region 编辑菜单模块

		private void MyButtonPrt(object sender, System.EventArgs e)
		{
			// The printer id is the numeric suffix of the button name, so "AddPrinter4" gives 4; a
			// name without a numeric suffix makes int.Parse throw.
			int printerID = int.Parse(((Button)sender).Name.Replace("AddPrinter",""));

			// getControl is indexed at [0], so a checkbox named ChAddPrinter plus the id must
			// exist or this line throws.
			CheckBox ch= (CheckBox)getControl("ChAddPrinter"+printerID.ToString().Trim())[0];

			ch.Checked=!ch.Checked;

			CheckBox ch2= (CheckBox)getControl("ChDelPrinter"+printerID.ToString().Trim())[0];
			// Unchecking the matching delete box keeps add and delete exclusive for one printer.
			ch2.Checked=false;

			//if trun all dishs off and checked ,show the dishs under this catagory
			if(!chAllDishs.Checked && ch.Checked){
				DataTable menudish = new DataTable();
				MyDBLite dblite=new MyDBLite();

                MyDBC dbc = new MyDBC();

                // Selects the dish ids assigned to this printer in printset, limited to submenu
                // rows of the current category.
                string sql = "select dishid from printset  where   printerid =" + printerID + " and dishid in(select SubmenuID from submenu  where MenuCatagoryID=" + CurrentCataID + " ) ";


                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    dblite.TableFill(dblite.Sqliteconn, sql, ref menudish);
                }
                else
                {
                    dbc.TableFill(dbc.Mysqlconn, sql, ref menudish);
                }


				// Each returned dish id is compared with the Tag of every palMenu control, and
				// each control is cast to Button. Matches get the pbYes image in the bottom-right
				// corner. Earlier marks are not cleared here, so they stay until ClearPrtImg runs.
				for(int i=0;i<menudish.Rows.Count;++i)
				{
					foreach(Control c in palMenu.Controls)
					{
						if(((Button)c).Tag.ToString().Trim()==menudish.Rows[i]["dishid"].ToString().Trim())
						{
							((Button)c).ImageAlign =ContentAlignment.BottomRight;
							((Button)c).Image=pbYes.Image;
						}
					}
				}

                // Both connection objects were created above whichever one served the query, so
                // both are closed and disposed.
                dbc.Mysqlconn.Close();
                dbc.Mysqlconn.Dispose();
                dbc = null;
                dblite.Sqliteconn.Close();
				dblite.Sqliteconn.Dispose();
				dblite = null;
			}
		}

		private void MyButtonPrt2(object sender, System.EventArgs e)
		{
			// Mirrors MyButtonPrt for the delete side: "DelPrinter4" gives 4, and the delete box
			// is toggled instead of the add box.
			int printerID = int.Parse(((Button)sender).Name.Replace("DelPrinter",""));

			CheckBox ch2= (CheckBox)getControl("ChDelPrinter"+printerID.ToString().Trim())[0];

			ch2.Checked=!ch2.Checked;

			CheckBox ch= (CheckBox)getControl("ChAddPrinter"+printerID.ToString().Trim())[0];
			ch.Checked=false;

			//if trun all dishs off and checked ,show the dishs under this catagory
			if(!chAllDishs.Checked && ch2.Checked){
				DataTable menudish = new DataTable();
				MyDBLite dblite=new MyDBLite();

                MyDBC dbc = new MyDBC();

                // The same printer query runs here, so checking delete also marks the dishes
                // currently routed to this printer.
                string sql= "select dishid from printset  where   printerid =" + printerID + " and dishid in(select SubmenuID from submenu  where MenuCatagoryID=" + CurrentCataID + " ) ";

                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    dblite.TableFill(dblite.Sqliteconn, sql, ref menudish);
                }
                else
                {
                    dbc.TableFill(dbc.Mysqlconn, sql, ref menudish);
                }


                for (int i = 0; i < menudish.Rows.Count; ++i)
				{
					foreach(Control c in palMenu.Controls)
					{
						if(((Button)c).Tag.ToString().Trim()==menudish.Rows[i]["dishid"].ToString().Trim())
						{
							((Button)c).ImageAlign =ContentAlignment.BottomRight;
							((Button)c).Image=pbYes.Image;
						}
					}
				}

                // Both connections are closed, as in MyButtonPrt, because both were opened
                // regardless of the config switch.
                dbc.Mysqlconn.Close();
                dbc.Mysqlconn.Dispose();
                dbc = null;

                dblite.Sqliteconn.Close();
				dblite.Sqliteconn.Dispose();
				dblite = null;

			}
		}

		private void MyLabelT_Click(object sender, System.EventArgs e)
		{
			// The id comes from the label name, e.g. "lbPrinter4" gives 4; unlike the buttons,
			// this leaves both checkboxes as they are and only marks dishes.
			int printerID = int.Parse(((Label)sender).Name.Replace("lbPrinter",""));

			//if trun all dishs off ,show the dishs under this catagory
			if(!chAllDishs.Checked ){
				DataTable menudish = new DataTable();
				MyDBLite dblite=new MyDBLite();

                MyDBC dbc = new MyDBC();

                string sql = "select dishid from printset  where   printerid =" + printerID + " and dishid in(select SubmenuID from submenu  where MenuCatagoryID=" + CurrentCataID + " ) ";

                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    dblite.TableFill(dblite.Sqliteconn, sql, ref menudish);
                }
                else
                {
                    dbc.TableFill(dbc.Mysqlconn, sql, ref menudish);
                }


				for(int i=0;i<menudish.Rows.Count;++i)
				{
					foreach(Control c in palMenu.Controls)
					{
						if(((Button)c).Tag.ToString().Trim()==menudish.Rows[i]["dishid"].ToString().Trim())
						{
							((Button)c).ImageAlign =ContentAlignment.BottomRight;
							((Button)c).Image=pbYes.Image;
						}
					}
				}
                dbc.Mysqlconn.Close();
                dbc.Mysqlconn.Dispose();
                dbc = null;


                dblite.Sqliteconn.Close();
				dblite.Sqliteconn.Dispose();
				dblite = null;

			}
		}


		/// <summary>
		/// Strips the image from every palMenu control, cast to Button, which removes printer marks
		/// and auto-link marks alike.
		/// </summary>
		private void ClearPrtImg()
		{
			foreach(Control c in palMenu.Controls)
			{
				((Button)c).Image=null;
			}
		}

		#endregion

		private void btUnSeleAllDishs_Click(object sender, System.EventArgs e)
		{
			chAllDishs.Checked = false;
			ClearPrtImg();
		}

		private void btSpecial_Click(object sender, System.EventArgs e)
		{
			// The category dialog opens in edit mode; only when it reports status true is its
			// SpCataID passed on to frmSpItemSet.
			frmSpCatagory frm = new frmSpCatagory();
			frm.editsp = true;
			frm.ShowDialog();

			if (frm.status == true)
			{
				int spcataid = frm.SpCataID;
				frmSpItemSet frm1 = new frmSpItemSet(spcataid);
				frm1.ShowDialog();
				frm1.Dispose();
			}

			// The first dialog is disposed only after its SpCataID has been read.
			frm.Dispose();
		}

        private void btHide_Click(object sender, System.EventArgs e)
		{
			palRowCol.Visible = false;
		}

		private void btRowCol_Click(object sender, System.EventArgs e)
		{
			palRowCol.Visible = true;
			// Places palRowCol 30 pixels below and 100 pixels right of palSaleOp's top-left
			// corner.
			palRowCol.Top		= palSaleOp.Top  + 30;
			palRowCol.Left		= palSaleOp.Left + 100;
		}

		private void btComboDish_Click(object sender, System.EventArgs e)
		{
			frmComboDish frm = new frmComboDish();
			// Shown non-modally as a child of this form's MDI parent, at this form's size.
			frm.MdiParent = this.MdiParent;
			frm.Height = this.Height;
			frm.Width  = this.Width;
			frm.Show();
		}

		#region 自动联动菜品
		private void btAutoDish_Click(object sender, System.EventArgs e)
		{
			// The auto-link box takes gbMenuEdit's position; the two are swapped by visibility at
			// the end.
			gbAutoLinkDish.Left = gbMenuEdit.Left;
			gbAutoLinkDish.Top  = gbMenuEdit.Top;

			string autoDishs = "";
			// Rows.Find looks up CurrentMenuID by the table's primary key; when no row is found,
			// autoDishs stays empty.
			DataRow dr = CNN.menudatatable.Rows.Find(CurrentMenuID);
			if (dr != null)
			{
				autoDishs = dr["AutoDish"].ToString().Trim();
			}

			listLinkDish.Items.Clear();
			// autoLinkDIshIDs keeps ids wrapped in pipes, and "|" is the empty set. AutoDish
			// "12|15" becomes "|12|15|", so every id has a pipe on both sides.
			autoLinkDIshIDs = "|";

			if ( autoDishs.Length > 0 )
			{
				autoLinkDIshIDs = "|"+autoDishs+"|";
				string[] autoDish = autoDishs.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
				for ( int i = 0 ; i < autoDish.Length ; i ++ )
				{
					string linkDishName = "";
					// Ids whose name lookup returns empty text are left out of the list, but they
					// remain in autoLinkDIshIDs and are still marked below.
					CNN.getDishName(autoDish[i].ToString(),CNN.enLang,ref linkDishName);
					if ( linkDishName != "" )
					{
						listLinkDish.Items.Add(linkDishName);
					}
				}

				foreach(Control c in palMenu.Controls)
				{
					for ( int i = 0 ; i < autoDish.Length ; i ++ )
					{
						// The Tag is trimmed but the split id is not, so an id stored with
						// surrounding spaces will not match any button.
						if(((Button)c).Tag.ToString().Trim()==autoDish[i].ToString())
						{
							((Button)c).ImageAlign = ContentAlignment.BottomRight;
							((Button)c).Image=pbYes.Image;
						}
					}
				}
			}

			gbAutoLinkDish.Visible = true;
			gbMenuEdit.Visible	   = false;
		}

		//保存联动菜品
		private void btAutoLinkSave_Click(object sender, System.EventArgs e)
		{
			string muqianYunxingD= autoLinkDIshIDs;

			// Trimming the outer pipes turns "|12|15|" into "12|15", the stored AutoDish format;
			// the empty set "|" becomes "".
			string autoDish= muqianYunxingD.Trim(new char[]{'|'});

            MyDBC con = new MyDBC();
            MyDBLite sqlcon = new MyDBLite();

            // SqlText doubles the single quotes in both values before they go into the literal.
            string sql = "update submenu  set AutoDish ='" + SqlText(autoDish) + "'  where submenuid ='" + SqlText(CurrentMenuID) + "'";

            // MySQL is always updated; the SQLite copy is updated only when the local menu is in
            // use, matching the read-side switch.
            con.UpdateDB(con.Mysqlconn, sql, null);

            if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) sqlcon.UpdateDB(sqlcon.Sqliteconn, sql, null);

            sqlcon.Sqliteconn.Close();
            sqlcon.Sqliteconn.Dispose();
            sqlcon = null;


            // After the dish update, the WS_SN row in buffetconfig gets custom1 set to 'Menu
            // Synchronization'.
            sql = "UPDATE buffetconfig  SET custom1 =  'Menu Synchronization'  WHERE name='WS_SN'";
            con.UpdateDB(con.Mysqlconn, sql, null);
            con.Mysqlconn.Close();
            con.Mysqlconn.Dispose();
            con = null;

			ClearPrtImg();
			gbAutoLinkDish.Visible  = false;
			gbMenuEdit.Visible		= true;
           
            // The menu table set is reloaded after both databases are written and the panels are
            // swapped back.
            MainLib.loadMENUtableSet();
		}

		private static string SqlText(string value)
		{
			// Null gives "", and otherwise each quote is doubled, so O'Brien becomes O''Brien.
			return value == null ? "" : value.Replace("'", "''");
		}

		//清空联动菜品
		private void btLinkClear_Click(object sender, System.EventArgs e)
		{
			ClearPrtImg();
			listLinkDish.Items.Clear();
			// Resets to the empty set; nothing reaches the database until the save button runs.
			autoLinkDIshIDs = "|";
		}

		//退出联动菜品设置
		private void btLinkClose_Click(object sender, System.EventArgs e)
		{
			// Closing discards any unsaved links, because nothing is written to the database here.
			ClearPrtImg();
			listLinkDish.Items.Clear();
			autoLinkDIshIDs = "|";

			gbAutoLinkDish.Visible  = false;
			gbMenuEdit.Visible		= true;
		}

		#endregion

		#region 键盘加文本输入

		private void btKeyboard_Click(object sender, System.EventArgs e)
		{
			// BringToFront keeps the keyboard above the other controls whenever it is toggled on.
			keyboard21.Visible = ! keyboard21.Visible;
			keyboard21.BringToFront();
		}

		private void txtEnglish_Enter(object sender, System.EventArgs e)
		{
			// Each Enter handler points the keyboard at the focused box. English and Chinese boxes
			// also set imeCN, while the numeric and time boxes leave it as last set.
			keyboard21.InputControl	=	txtEnglish;
			keyboard21.imeCN		=	false;
		}

		private void txtChinese_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtChinese;
			keyboard21.imeCN		=	true;
		}

		private void txtRows_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtRows;
		}
		
		private void txtSeq_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtSeq;
		}
		
		private void txtTaxType_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtTaxType;
		}

		private void txtStartTime_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtStartTime;
		}

		private void txtEndTime_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtEndTime;
		}

		private void txtNoShowWDays_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtNoShowWDays;
		}

		private void txtEnMenu_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtEnMenu;
			keyboard21.imeCN		=	false;
		}

		private void txtCnMenu_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtCnMenu;
			keyboard21.imeCN		=	true;
		}

		private void txtEatInPrice_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtEatInPrice;
		}

		private void txtTakeOutPrice_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtTakeOutPrice;
		}

        private void txtPrice3_Enter(object sender, EventArgs e)
        {
            keyboard21.InputControl = txtPrice3;
        }


        private void txtENSection_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtENSection;
			keyboard21.imeCN		=	false;
		}

		private void txtCNSection_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl	=	txtCNSection;
			keyboard21.imeCN		=	true;
		}

		#endregion

        //设置菜单按钮颜色
        private void btCataColor_Click(object sender, System.EventArgs e)
        {
            // The category's current colour tag becomes the dialog's starting selection.
            string color = CNN.getCataColorTag(CurrentCataID.ToString());

            frmSetColor setcolorform = new frmSetColor();
            setcolorform.selectColor = color;
            setcolorform.ShowDialog();


            bool hasrecord = false;

            // The "|" prefix makes every entry, including the first, start with a pipe, and it
            // also makes the length check below always true.
            string catacolors = "|" + CNN.config("MenuCatagoryColor");//格式如下
            //	catacolors= 1:Firebrick|31:MediumVioletRed|32:MediumVioletRed|33:MediumVioletRed
            //save color show
            if (catacolors.Length > 0)
            {
                string[] cataColor = catacolors.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < cataColor.Length; i++)
                {
                    string catacolor = "|" + cataColor[i].Trim();

                    // The trailing colon keeps ids apart. With CurrentCataID 3, "|3:" is not found
                    // in "|31:MediumVioletRed", while an entry "3:Red" matches at index 0.
                    int f = catacolor.IndexOf("|" + CurrentCataID.ToString().Trim() + ":");//查找颜色相应的类别

                    if (f != -1)//找到该类别，删除原来的旧数据
                    {
                        hasrecord = true;
                        catacolors = catacolors.Replace(catacolor, "");//去掉原来的记录值

                        // An empty selection (Clear) leaves the category with no entry, which
                        // deletes its colour. Close keeps the colour the dialog opened with.
                        if (setcolorform.selectColor.Length > 0)//添加新纪录
                        {
                           catacolors=catacolors+"|"+ CurrentCataID + setcolorform.selectColor;
                        }

                    }


                }
            }


            if (!hasrecord)
            {
                if (setcolorform.selectColor.Length > 0)//添加新记录
                {
                    catacolors = catacolors + "|" + CurrentCataID + setcolorform.selectColor;
                }
            }

            // Drops the outer pipes, including the prefix added above, before the string is saved.
            catacolors = catacolors.Trim(new char[] { '|' });


            setcolorform.Dispose();

            CNN.SaveConfig("MenuCatagoryColor", catacolors);


            // The config is reloaded after saving so that getCataColor2 reads the new value for
            // the button colour.
            MainLibLite.loadConfig();


            btCataColor.BackColor = CNN.getCataColor2(CurrentCataID.ToString());
        }

        private void btNextCat_Click(object sender, EventArgs e)
        {
            frmCategorySelect s = new frmCategorySelect();
            s.ShowDialog();
            // The id is read before Dispose; -1 means no category was chosen, and the text box
            // keeps its old value.
            int id = s.id;
            s.Dispose();
            if (id == -1) return;
            txtNextCat.Text = id.ToString();
        }

        private void btnDishJumpCat_Click(object sender, EventArgs e)
        {
            frmCategorySelect s = new frmCategorySelect();
            s.ShowDialog();
            int id = s.id;
            s.Dispose();
            // As in btNextCat_Click, -1 leaves txtDishJumpCat unchanged.
            if (id == -1) return;
            txtDishJumpCat.Text = id.ToString();

        }

        private void btBatPrice_Click(object sender, EventArgs e)
        {
            frmBatchPrice s = new frmBatchPrice(CurrentCataID);
            s.ShowDialog();
            // NewShow redraws only when the dialog reports an edit, and isEdit is read before the
            // dialog is disposed.
            if (s.isEdit) NewShow();
            s.Dispose();
        }
	}
}

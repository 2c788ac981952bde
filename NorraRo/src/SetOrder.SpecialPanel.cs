/*
 * Drives the order form's menu, section and special-instruction panels. It gives recycled buttons
 * names, colors and Click handlers, and lays out section radio buttons from the room table. It
 * steps selected order rows up or down in quantity, strips specials from selected dishes and
 * derives each order row's print sequence from the submenu tree. Every button setter first
 * detaches prior handlers through myButtonClear, because buttons are reused. Quantity changes run
 * SearchModifiedDish with a per-row delegate, then UpdateQtySubItem for each entry in
 * mainItemArray and ShowList. The special grid refreshes dishindexlist for its colors and
 * re-checks the radio matching method, which the method radios set.
 */
namespace NorraRo
{
    using CommonBase;
    using DSICLIENTXLib;
    using MapPoint;
    using MySql.Data.MySqlClient;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Net.Sockets;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using ThoughtWorks.QRCode.Codec;
    using AxMapPoint;

    public partial class SetOrder : Form
    {
        /// <summary>
        /// Detaches nine Click handlers used by menu, paging and special buttons, so a recycled
        /// button fires only the handler assigned after it. Removing a handler that is not attached
        /// leaves the event unchanged, and handlers not listed here stay attached.
        /// </summary>
        public void myButtonClear(Button mybutton)
        {
            mybutton.Click -= new EventHandler(btnSubMenuReturn_Click);
            mybutton.Click -= new EventHandler(MyQuickSPbuton_click);
            mybutton.Click -= new EventHandler(bnpvmenu_Click);
            mybutton.Click -= new EventHandler(bnnemenu_Click);
            mybutton.Click -= new EventHandler(bnpvmenu1_Click);
            mybutton.Click -= new EventHandler(bnnemenu1_Click);
            mybutton.Click -= new EventHandler(Mybuton_click);
            mybutton.Click -= new EventHandler(btnSpNextPage_Click);
            mybutton.Click -= new EventHandler(btnSpPrevPage_Click);
        }

        /// <summary>
        /// Recycles a button for a role: after clearing old handlers it sets name and text and
        /// re-enables it, then type picks color and handler. Type 1 is a dish button, 2 a
        /// quick-special button, 3 and 4 only get a color and no handler, and 5 returns from a sub
        /// menu. Any other type keeps the previous BackColor and gets no Click handler.
        /// </summary>
        public void SETmybut1(Button mubtton, string name, string text, int type)
        {
            Color orange = Color.PaleTurquoise;
            Color blue = Color.Lavender;
            this.myButtonClear(mubtton);
            mubtton.Name = name;
            mubtton.Text = text;
            mubtton.Enabled = true;
            switch (type)
            {
                case 1:
                    mubtton.BackColor = orange;
                    mubtton.Click += new EventHandler(Mybuton_click);
                    // ishot receives text by reference and may rewrite it, so a hot dish shows the
                    // returned text on a Tomato background.
                    if (CNN.ishot(ref text) == 1)
                    {
                        mubtton.BackColor = Color.Tomato;  //番茄红
                        mubtton.Text = text;
                    }
                    // Both strings are upper-cased first, so the separator test ignores case; a
                    // separator match turns Tomato even when the dish is not hot.
                    if (CNN.isComboSeparator(GlobalConstants.strComboSeparator.ToUpper(), name.ToUpper()))
                    {
                        mubtton.BackColor = Color.Tomato;  //番茄红
                    }
                    // ForeColor is set on both branches because a recycled button may still carry
                    // Gray from a disabled dish shown on it earlier.
                    if (CNN.SoldOutFunction && GlobalFunctions.isDishDisabled(name))
                    {
                        mubtton.ForeColor = Color.Gray;
                    }
                    else
                    {
                        mubtton.ForeColor = Color.Black;
                    }
                    return;

                case 2:
                    mubtton.BackColor = blue;
                    mubtton.Click += new EventHandler(MyQuickSPbuton_click);
                    return;

                case 3:
                    mubtton.BackColor = orange;
                    return;

                case 4:
                    mubtton.BackColor = blue;
                    return;

                case 5:
                    mubtton.BackColor = Color.FromArgb(0x80, 0x80, 0xff);
                    mubtton.Click += new EventHandler(btnSubMenuReturn_Click);
                    return;
            }
        }

        /// <summary>
        /// Leaves a sub menu: clears isFirstTime, detaches itself from the clicked button, and
        /// reruns Myradiobutton_CheckedChanged for CurrentRadioButton with the same event args.
        /// </summary>
        private void btnSubMenuReturn_Click(object sender, EventArgs e)
        {
            this.isFirstTime = "";
            Button button = (Button)sender;
            button.Click -= new EventHandler(btnSubMenuReturn_Click);
            Myradiobutton_CheckedChanged(this.CurrentRadioButton, e);
        }

        public void SetmyRd1(RadioButton rd, string name, string text, string tagstring)
        {
            rd.Name = name;
            rd.Text = text;
            rd.Tag = tagstring;
        }

        /// <summary>
        /// Configures the back and forward paging buttons; IsSp selects the handlers ending in 1
        /// instead of the plain ones. pagenum counts from 1 while lindex counts from 0: with
        /// totalpages 3, back is enabled for pagenum 2 and 3, and forward is disabled once lindex
        /// reaches 2.
        /// </summary>
        public void Setmycontrol1(Button btn1, Button btn2, int pagenum, int lindex, int totalpages, bool IsSp)
        {
            this.myButtonClear(btn1);
            btn1.BackColor = Color.FromArgb(0x80, 0xff, 0x80);
            btn1.Text = "<=";
            if (IsSp)
            {
                btn1.Click += new EventHandler(this.bnpvmenu1_Click);
            }
            else
            {
                btn1.Click += new EventHandler(this.bnpvmenu_Click);
            }
            btn1.Enabled = pagenum > 1;
            this.myButtonClear(btn2);
            btn2.BackColor = Color.FromArgb(0x80, 0xff, 0x80);
            btn2.Text = "=>";
            if (IsSp)
            {
                btn2.Click += new EventHandler(this.bnnemenu1_Click);
            }
            else
            {
                btn2.Click += new EventHandler(this.bnnemenu_Click);
            }
            btn2.Enabled = lindex < (totalpages - 1);
        }

        private void rd16_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Returns 1 when closing is refused after a warning, otherwise 0. Checks run only when
        /// bSendOrderBeforeClose is on and the order's default view has rows, so an empty order can
        /// always close. With bSendSelectedDish the test needs both IfnonFinished and
        /// IfnonScheduled; otherwise it uses IsAllOrderItemSentOrScheduled.
        /// </summary>
        public int CanBeClose()
        {
            if (CNN.bSendOrderBeforeClose)
            {
                if (this.OrderDetailDataTable.DefaultView.Count > 0)
                {
                    if (CNN.bSendSelectedDish)
                    {
                        if (this.IfnonFinished() && this.IfnonScheduled())
                        {
                            MessageBox.Show("You must send order before close it!", "Warning", MessageBoxButtons.OK);
                            return 1;
                        }
                    }
                    else if (!this.IsAllOrderItemSentOrScheduled())
                    {
                        MessageBox.Show("You must send all dish(es) before close the order!", "Warning", MessageBoxButtons.OK);
                        return 1;
                    }
                }
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// Fills printseq in every OrderDetailDataTable row. It loads each submenu's id, parent and
        /// summed print sequence, keys that table by submenuid, then resolves each row's dish
        /// through up to two parent links; rows whose dish is not found get 0.
        /// </summary>
        private void updatePrintSeqInformation()
        {
            string cnstr = CNN.GetConnectionString();
            IDbConnection conn = GlobalLib.InitDB(cnstr);
            DataTable tbl;
            DataTable submenutable;
            string strGuid = GlobalFunctions.GuidAvoidCache();
            // Each submenu gets printseq = its category's printseq + its own dishprintseq, e.g.
            // 100 and 5 give 105. The second and third selects only repeat rows of the first
            // select, and UNION drops duplicates, so each submenuid appears once and can serve as
            // the primary key below.
            string strSQL = " select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq" +

                            " as printseq from submenu sm, menucatagory mc " +
                            " where '{0}' = '{0}' and " +
                            " sm.MenuCatagoryID = mc.MenuCatagoryID " +
                            " union select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq" +
                            " as printseq from submenu sm, submenu sm2, menucatagory mc " +
                            " where '{0}' = '{0}' and " +
                            " sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and" +
                            " sm2.parentid = sm.submenuid and sm2.parentid != 0 " +
                            " union select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq" +
                            " as printseq from submenu sm, submenu sm2, submenu sm3, menucatagory mc " +
                            " where '{0}' = '{0}' and " +
                            " sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and" +
                            " sm2.parentid = sm.submenuid and sm2.parentid = 0 and sm3.parentid =  sm2.submenuid and sm3.parentid !=0";
            // Both {0} placeholders receive the GuidAvoidCache value, forming a comparison that
            // holds for every row, so the filter keeps all rows while the statement text carries
            // that value.
            strSQL = string.Format(strSQL, strGuid);
            tbl = GlobalLib.TableFill(conn, strSQL, null);
            submenutable = tbl;
            // Rows.Find needs this primary key; submenutable refers to the same table object as
            // tbl.
            DataColumn[] keys = { tbl.Columns["submenuid"] };
            submenutable.PrimaryKey = keys;
            int i;
            for (i = 0; i <= (OrderDetailDataTable.Rows.Count - 1); i++)
            {
                DataRow drDishRow;
                drDishRow = OrderDetailDataTable.Rows[i];
                var SDishID = Convert.ToString(drDishRow["DishID"]);
                var drSubmenuRow = tbl.Rows.Find(SDishID);
                if (drSubmenuRow == null)
                {
                    drDishRow["printseq"] = 0;
                    continue;
                }

                // A dish whose parent is null or 0 is top level and uses its own printseq;
                // otherwise the sequence comes from an ancestor.
                if (drSubmenuRow["parentID"] == System.DBNull.Value)
                {
                    drDishRow["printseq"] = drSubmenuRow["printseq"];

                }
                else if (Convert.ToString(drSubmenuRow["parentid"]) == "0")
                {
                    drDishRow["printseq"] = drSubmenuRow["printseq"];;
                }
                else
                {
                    // First hop: a parent that is not found gives 0, and a top-level parent gives
                    // its own printseq.
                    var SDishPID = Convert.ToString(drSubmenuRow["parentid"]);
                    DataRow drSubmenuRow1 = tbl.Rows.Find(SDishPID);
                    if (drSubmenuRow1 == null)
                    {
                        drDishRow["printseq"] = 0;
                    }
                    else if (drSubmenuRow1["parentID"] == System.DBNull.Value)
                    {
                        drDishRow["printseq"] = drSubmenuRow1["printseq"];

                    }
                    else if (Convert.ToString(drSubmenuRow1["parentid"]) == "0")
                    {
                        drDishRow["printseq"] = drSubmenuRow1["printseq"];;
                    }
                    else
                    {
                        // Second hop: the grandparent's printseq is used whatever its own parent
                        // is, so the climb stops after two links. E.g. dish 30 under 20 under 10
                        // under 0 takes row 10's printseq, and it would still do so if 10 had a
                        // parent.
                        var SDishPPID = Convert.ToString(drSubmenuRow1["parentid"]);
                        DataRow drSubmenuRow2 = tbl.Rows.Find(SDishPPID);
                        if (drSubmenuRow2 == null)
                        {
                            drDishRow["printseq"] = 0;
                        }
                        else if (drSubmenuRow2["parentID"] == System.DBNull.Value)
                        {
                            drDishRow["printseq"] = drSubmenuRow2["printseq"];

                        }
                        else if (Convert.ToString(drSubmenuRow2["parentid"]) == "0")
                        {
                            drDishRow["printseq"] = drSubmenuRow2["printseq"];;
                        }
                        else
                        {
                            drDishRow["printseq"] = drSubmenuRow2["printseq"];;
                        }
                    }
                }
                // 判断是不是套餐菜品
                int kk = 0;
                // kk is the combo's ItemCount: the kk rows after the title take its printseq and
                // are skipped by the outer loop.
                if (this.isComboDishTitle(SDishID, ref kk))
                {
                    // The second condition stops at the table's last row; a combo title in the
                    // next-to-last row with ItemCount 3 copies its printseq to one row only.
                    for (int k = 1; k <= kk && i + 1 < OrderDetailDataTable.Rows.Count; k++)
                    {
                        i++;
                        OrderDetailDataTable.Rows[i]["printseq"] = drDishRow["printseq"];
                    }
                }
            }
            conn.Close();
        }

        /// <summary>
        /// Treats a dish as a combo title when comboinfotable has any row with that menuid; DishID
        /// is placed in the filter between single quotes. countItem receives the first match's
        /// ItemCount and is left as passed when nothing matches.
        /// </summary>
        public bool isComboDishTitle(string DishID, ref int countItem)
        {
            DataRow[] DR;
            bool flag = false;
            DR = CNN.comboinfotable.Select("menuid='" + DishID + "'");

            if (DR.Length > 0)
            {
                flag = true;
                countItem = Convert.ToInt32(DR[0]["ItemCount"]);
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        private void lblTipDel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles the language index between 0 and 1 and reloads the category tables. The carryout
        /// load gets true only when the eat-in and carryout section ids differ. It then relabels
        /// sections, categories, the list and the system buttons, and refreshes the special panel
        /// if it is visible. Last, it clears isFirstTime and reruns CurrentRadioButton's handler
        /// with null args.
        /// </summary>
        private void Button4_Click(object sender, EventArgs e)
        {
            CNN.clang = 1 - CNN.clang;
            CNN.langstr = CNN.languages[CNN.clang];
            CNN.loadMenuCategoryEatin();

            if (GlobalConstants.intSectionIdforEatin != GlobalConstants.intSectionIdforCarryout)
            {
                CNN.loadMenuCategoryCarryout(true);
            }
            else
            {
                CNN.loadMenuCategoryCarryout(false);
            }

            this.ShowSection1();
            this.ShowMenuCategory(this.sectionid);
            this.ShowList();
            this.ShowSystemButtonEn();
            if (this.plSpecialEdit.Visible)
            {
                this.showspecial(filter, SpMenuPageNum);
                this.showspecialcat(SpCatPageNum);
                this.loadMethod();
            }
            isFirstTime = "";
            Myradiobutton_CheckedChanged(this.CurrentRadioButton, null);
        }

        /// <summary>
        /// Searches all nested controls by name; the result is an empty array when nothing matches,
        /// so callers test Length.
        /// </summary>
        private Control[] getControl(string controlname)
        {
            Control[] controlArray = base.Controls.Find(controlname, true);
            return controlArray;
        }

        /// <summary>
        /// Lays out section slots from roomdatatable and sets sectionRows and CurrentRadioButton.
        /// Fewer than 2 rooms gives 0 rows and rd1, and 2 rooms give 1 row and rd3. 3 rooms blank
        /// slot 4 and give 2 rows and rd5. 4 rooms fill slot 4 and keep rd5. With at most 4 rooms,
        /// rd5–rd8 are wired to Myradiobutton_CheckedChanged.
        /// </summary>
        private void ShowSection()
        {
            string columnname = "CnName";
            if (CNN.langstr == "en-US")
            {
                columnname = "enname";
            }
            if (CNN.roomdatatable.Rows.Count >= 2)
            {
                this.ShowSectionBt(1, CNN.roomdatatable.Rows[0][columnname].ToString(), CNN.roomdatatable.Rows[0]["roomid"].ToString());
                this.ShowSectionBt(2, CNN.roomdatatable.Rows[1][columnname].ToString(), CNN.roomdatatable.Rows[1]["roomid"].ToString());
                this.sectionRows = 1;
                this.CurrentRadioButton = this.rd3;
            }
            else
            {
                this.sectionRows = 0;
                this.CurrentRadioButton = this.rd1;
            }
            if (CNN.roomdatatable.Rows.Count >= 3)
            {
                this.ShowSectionBt(3, CNN.roomdatatable.Rows[2][columnname].ToString(), CNN.roomdatatable.Rows[2]["roomid"].ToString());
                this.CurrentRadioButton = this.rd5;
                this.ShowSectionBt(4, "", "");
                this.sectionRows = 2;
            }
            if (CNN.roomdatatable.Rows.Count >= 4)
            {
                this.ShowSectionBt(4, CNN.roomdatatable.Rows[3][columnname].ToString(), CNN.roomdatatable.Rows[3]["roomid"].ToString());
                this.sectionRows = 2;
            }
            if (CNN.roomdatatable.Rows.Count <= 4)
            {
                this.rd5.CheckedChanged += new EventHandler(this.Myradiobutton_CheckedChanged);
                this.rd6.CheckedChanged += new EventHandler(this.Myradiobutton_CheckedChanged);
                this.rd7.CheckedChanged += new EventHandler(this.Myradiobutton_CheckedChanged);
                this.rd8.CheckedChanged += new EventHandler(this.Myradiobutton_CheckedChanged);
            }
            // From 5 rooms an odd count is padded with a blank slot, sectionRows is half the
            // padded count, and the radio just past it becomes current. E.g. with 5 rooms, slot 6
            // is blanked, sectionRows is 3 and rd7 is current. In the loop, room slots switch to
            // rdA_CheckedChanged_1, slots from rd7 on get Myradiobutton_CheckedChanged, and padded
            // slot 6 gets neither.
            if (CNN.roomdatatable.Rows.Count >= 5)
            {
                int rowNum = CNN.roomdatatable.Rows.Count;
                if ((rowNum % 2) == 1)
                {
                    this.ShowSectionBt(++rowNum, "", "");
                }
                this.sectionRows = rowNum / 2;
                Control[] cs1 = this.getControl("rd" + ++rowNum);
                if (cs1.Length > 0)
                {
                    this.CurrentRadioButton = (RadioButton)cs1[0];
                }
                for (int i = 5; i <= CNN.maxSection; i++)
                {
                    string controlname = "rd" + i.ToString();
                    Control[] controlArray = this.getControl(controlname);
                    if (controlArray.Length > 0)
                    {
                        if (i <= CNN.roomdatatable.Rows.Count)
                        {
                            this.ShowSectionBt(i, CNN.roomdatatable.Rows[i - 1][columnname].ToString(), CNN.roomdatatable.Rows[i - 1]["roomid"].ToString());
                            ((RadioButton)controlArray[0]).CheckedChanged += new EventHandler(this.rdA_CheckedChanged_1);
                            ((RadioButton)controlArray[0]).CheckedChanged -= new EventHandler(this.Myradiobutton_CheckedChanged);
                        }
                        if (i >= rowNum)
                        {
                            ((RadioButton)controlArray[0]).CheckedChanged += new EventHandler(this.Myradiobutton_CheckedChanged);
                        }
                    }
                }
            }
            // Each section row takes one row from the category table: 5 rooms give 13 - 3 = 10.
            category_table_row_size = 13 - this.sectionRows;
            int secidtemp = 0;
            // Order types 1 and 4 start in the eat-in section and every other type in carryout.
            // The single | evaluates both tests, which changes nothing for plain comparisons.
            if ((OrderType == 1) | (OrderType == 4))
            {
                secidtemp = GlobalConstants.intSectionIdforEatin;
            }
            else
            {
                secidtemp = GlobalConstants.intSectionIdforCarryout;
            }
            // Only section ids 1 to 4 select a radio here, and another id selects none. Without
            // section rows, SetSection(1) is used instead.
            if (sectionRows >= 1)
            {
                switch (secidtemp)
                {
                    case 1:
                        this.rdA_CheckedChanged_1(this.rd1, null);
                        break;

                    case 2:
                        this.rdA_CheckedChanged_1(this.rd2, null);
                        break;

                    case 3:
                        this.rdA_CheckedChanged_1(this.rd3, null);
                        break;

                    case 4:
                        this.rdA_CheckedChanged_1(this.rd4, null);
                        break;
                }
            }
            else
            {
                this.SetSection(1);
            }
        }

        /// <summary>
        /// Refreshes only the section captions for the current language. Unlike ShowSection, it
        /// wires no handlers and leaves the layout and CurrentRadioButton alone. rd1 and rd2 are
        /// relabeled only when there are at least 2 rooms.
        /// </summary>
        private void ShowSection1()
        {
            string columnname = "CnName";
            if (CNN.langstr == "en-US")
            {
                columnname = "enname";
            }
            if (CNN.roomdatatable.Rows.Count >= 2)
            {
                this.rd1.Text = CNN.roomdatatable.Rows[0][columnname].ToString();
                this.rd2.Text = CNN.roomdatatable.Rows[1][columnname].ToString();
            }
            if (CNN.roomdatatable.Rows.Count >= 3)
            {
                this.rd3.Text = CNN.roomdatatable.Rows[2][columnname].ToString();
            }
            if (CNN.roomdatatable.Rows.Count >= 4)
            {
                this.rd4.Text = CNN.roomdatatable.Rows[3][columnname].ToString();
            }
            if (CNN.roomdatatable.Rows.Count >= 5)
            {
                for (int i = 5; i <= CNN.maxSection; i++)
                {
                    string csName = "rd" + i.ToString();
                    Control[] cs2 = this.getControl(csName);
                    if (cs2.Length > 0)
                    {
                        // Rows[i - 1] throws for slots past the room count; the empty catch leaves
                        // those captions unchanged and continues the loop.
                        try
                        {
                            cs2[0].Text = CNN.roomdatatable.Rows[i - 1][columnname].ToString();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the UI thread's CurrentUICulture to langstr, which stays in effect for later
        /// lookups on this thread. It then reads each caption from SetOrder's resources for that
        /// culture. A missing key yields null, which a control shows as empty text.
        /// </summary>
        private void ShowSystemButtonEn()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(CNN.langstr);
            ResourceManager resourceManager = new ResourceManager(typeof(SetOrder));
            this.bnAdd.Text = resourceManager.GetString("bnAdd.Text");
            this.bnAddSpDish.Text = resourceManager.GetString("bnAddSpDish.Text");
            this.bnChangeOrderType.Text = resourceManager.GetString("bnChangeOrderType.Text");
            this.bnClear.Text = resourceManager.GetString("bnClear.Text");
            this.bnCustomer.Text = resourceManager.GetString("bnCustomer.Text");
            this.bnDiscount.Text = resourceManager.GetString("bnDiscount.Text");
            this.bndn.Text = resourceManager.GetString("bndn.Text");
            this.bnFreeDish.Text = resourceManager.GetString("bnFreeDish.Text");
            this.bnnecat.Text = resourceManager.GetString("bnnecat.Text");
            this.bnNextOrder.Text = resourceManager.GetString("bnNextOrder.Text");
            this.bnpl.Text = resourceManager.GetString("bnpl.Text");
            this.bnPrevOrder.Text = resourceManager.GetString("bnPrevOrder.Text");
            this.bnprintall.Text = resourceManager.GetString("bnprintall.Text");
            this.bnpvcat.Text = resourceManager.GetString("bnpvcat.Text");
            this.bnReall.Text = resourceManager.GetString("bnReall.Text");
            this.bnSAll.Text = resourceManager.GetString("bnSAll.Text");
            this.bnSet.Text = resourceManager.GetString("bnSet.Text");
            this.bnShowSp.Text = resourceManager.GetString("bnShowSp.Text");
            this.bnspecial.Text = resourceManager.GetString("bnspecial.Text");
            this.bnSpecialAmount.Text = resourceManager.GetString("bnSpecialAmount.Text");
            this.bnSpecialPrice.Text = resourceManager.GetString("bnSpecialPrice.Text");
            this.bnSplitPackager.Text = resourceManager.GetString("bnSplitPackager.Text");
            this.bnSpSpecial.Text = resourceManager.GetString("bnSpSpecial.Text");
            this.bnsu.Text = resourceManager.GetString("bnsu.Text");
            this.bnTAXchange.Text = resourceManager.GetString("bnTAXchange.Text");
            this.bnUnall.Text = resourceManager.GetString("bnUnall.Text");
            this.bnUp.Text = resourceManager.GetString("bnUp.Text");
            this.btnclose.Text = resourceManager.GetString("btnclose.Text");
            this.btnDelete.Text = resourceManager.GetString("btnDelete.Text");
            this.btnPay.Text = resourceManager.GetString("btnPay.Text");
            this.btnPrint.Text = resourceManager.GetString("btnPrint.Text");
            this.btnQuick.Text = resourceManager.GetString("btnQuick.Text");
            this.btnTipRate.Text = resourceManager.GetString("btnTipRate.Text");
            this.Button1.Text = resourceManager.GetString("Button1.Text");
            this.Button4.Text = resourceManager.GetString("Button4.Text");
            this.ltSubtotal.Text = resourceManager.GetString("ltSubtotal.Text");
            this.ltTax.Text = resourceManager.GetString("ltTax.Text");
            this.ltTip.Text = resourceManager.GetString("ltTip.Text");
            this.ltTotal.Text = resourceManager.GetString("ltTotal.Text");
            this.rdact.Text = resourceManager.GetString("rdact.Text");
            this.rdOP.Text = resourceManager.GetString("rdOP.Text");
            this.rdquic.Text = resourceManager.GetString("rdquic.Text");
            this.RadioButtonQuickCasher.Text = resourceManager.GetString("RadioButtonQuickCasher.Text");
            btnSubst.Text = resourceManager.GetString("btnSubst.Text");
            bnKeyIn.Text = resourceManager.GetString("bnKeyIn.Text");
            btremove.Text = resourceManager.GetString("btremove.Text");
            bnShowall.Text = resourceManager.GetString("bnShowall.Text");
            Button9.Text = resourceManager.GetString("Button9.Text");
            btnSpQuan.Text = resourceManager.GetString("btnSpQuan.Text");
            btnSpPrice.Text = resourceManager.GetString("btnSpPrice.Text");
            // This caption is chosen straight from clang: 0 gives the English text, and any other
            // value gives the Chinese one.
            btSetLabel.Text = CommonBase.CNN.clang == 0 ? "Set/UnSet Label" : "設置/取消 標簽";
        }

        /// <summary>
        /// Adds one unit, or one scale reading, to each selected row through AddOnemodifier. The
        /// out-of-time and buffet flags are reset first because the per-row delegate records into
        /// them, and the out-of-time names are reported in one message after the pass. Entries
        /// collected in mainItemArray then get their sub items updated before the list is redrawn.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            this.someDishOutTime = false;
            this.OutTimeDish = "";
            this.buffetDishadd = true;
            if (this.SelectedOK(true))
            {
                modifier myModifier = new modifier(this.AddOnemodifier);
                SearchModifiedDish(myModifier);

                if (mainItemArray.Count > 0)
                {
                    for (int i = 0; i <= (mainItemArray.Count - 1); i++)
                    {
                        UpdateQtySubItem(Convert.ToInt32(mainItemArray[i]));
                    }
                    ShowList();

                }
            }

            if (someDishOutTime)
            {
                MessageBox.Show("Some Dish that your select is Out of Time.\r\n" + this.OutTimeDish.Trim());
            }

            if (!buffetDishadd)
            {
                MessageBox.Show("Please Select  Buffet price first. ");
            }

        }


        /// <summary>
        /// Per-row increase. It skips combo items with children unless ComboItemModiQty is set, and
        /// sent rows unless IsAddAfterSendAll is set. Out-of-time dishes are recorded for the
        /// caller's message, dishes failing the buffet check are warned about per row, and locked
        /// dishes on rows not in Added state are skipped.
        /// </summary>
        private void AddOnemodifier(DataRowView myDataRowView)
        {
            bool bDishHasChild = false;
            String myDishID = "";
            String mydishName = "";
            bool bIsComboItem = false;
            string sDishDesc = "";

            myDishID = myDataRowView["DishID"].ToString();
            int iindexs = Convert.ToInt32(myDataRowView["indexs"]);

            if (CNN.getDishName(myDishID, CNN.langstr, ref mydishName, ref bDishHasChild, ref bIsComboItem))
            {
                if (bIsComboItem)
                {
                    if (bDishHasChild && !CNN.ComboItemModiQty)
                    {
                        return;
                    }
                }

            }

            
            if (CNN.GetBoolean(myDataRowView["finished"]) && (!CNN.IsAddAfterSendAll)) return;

            if (GlobalFunctions.isDishOutTime(myDishID))
            {
                // A name is appended only when its text does not already occur in OutTimeDish, so
                // each name is listed once.
                if (this.OutTimeDish.IndexOf(mydishName) == -1)
                {
                    this.OutTimeDish = this.OutTimeDish + "   " + mydishName;
                }
                this.someDishOutTime = true;
                return;
            }

            if (!GlobalFunctions.isBuffetDishAdd(myDishID, OrderType, OrderDetailDataTable))
            {
                MessageBox.Show("Please Select  Buffet price first. ");
                return;
            }

            double dbIQTY = Convert.ToDouble(myDataRowView["quantity"]);

            // A locked dish can still change on a row added since the table's last AcceptChanges.
            if (this.CheckLock(myDishID)) if (myDataRowView.Row.RowState != DataRowState.Added) { return; }

            sDishDesc = CNN.get_DishDesc(myDishID);
             // Scale items grow by the weight GetScaleWeight leaves in DScaleWeight instead of by
             // 1; e.g. 1.5 plus a reading of 0.75 gives 2.25.
             if (CNN.IsScaleItem(sDishDesc))
                {
                    double dScaleWeight = 0;
                    CNN.GetScaleWeight(iScaleInterval);
                    dScaleWeight = CNN.DScaleWeight;
                    myDataRowView["quantity"] = dbIQTY + dScaleWeight;
                }
                else
                {
                    myDataRowView["quantity"] = dbIQTY + 1;
                }
            ShowList();
            // Display types 2 and 1 send the summary text to an LED display; any other type shows
            // this row's dish price together with the summary.
            if (CNN.CustDispWhenOrder)
            {
                if (CNN.customerdisplayType == 2)
                {
                    CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                }
                else if (CNN.customerdisplayType == 1)
                {
                    CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                }
                else
                {
                    CNN.customerdisplay(Convert.ToDouble(myDataRowView["dishprice"]), this.lbconclusion.Text, "Dish Price");
                }
            }
        }

       

        /// <summary>
        /// Follows the same flow as Button3_Click with MinusOnemodifier, except that SelectedOK is
        /// called without the argument and no out-of-time or buffet message follows.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            if (this.SelectedOK())
            {
                modifier myModifier = new modifier(this.MinusOnemodifier);
                SearchModifiedDish(myModifier);
                if (mainItemArray.Count > 0)
                {
                    for (int i = 0; i <= (mainItemArray.Count - 1); i++)
                    {
                        UpdateQtySubItem(Convert.ToInt32(mainItemArray[i]));
                    }
                    ShowList();
                }
            }
        }


        /// <summary>
        /// Per-row decrease. Sent rows are never reduced here, with no IsAddAfterSendAll exception.
        /// Scale items lose the current weight reading and are floored at 0; all other items lose
        /// 1.
        /// </summary>
        private void MinusOnemodifier(DataRowView myDataRowView)
        {
            bool bDishHasChild = false;
            string myDishID;
            string mydishName = "";
            bool bIsComboItem = false;
            string sDishDesc = "";
            myDishID = myDataRowView["DishID"].ToString();
            int iindexs = Convert.ToInt32(myDataRowView["indexs"]);

            if (CNN.getDishName(myDishID, CNN.langstr, ref mydishName, ref bDishHasChild, ref bIsComboItem))
            {
                if (bIsComboItem)
                {
                    if (bDishHasChild && !CNN.ComboItemModiQty)
                    {
                        return;
                    }
                }
            }
            if (CNN.GetBoolean(myDataRowView["finished"])) return;
            double dbIQTY = Convert.ToDouble(myDataRowView["quantity"]);
            sDishDesc = CNN.get_DishDesc(myDishID);
            if (CNN.IsScaleItem(sDishDesc))
            {
                double dScaleWeight = 0;

                CNN.GetScaleWeight(iScaleInterval);

                dScaleWeight = CNN.DScaleWeight;

                dbIQTY = dbIQTY - dScaleWeight;

                if (dbIQTY < 0) dbIQTY = 0;
           }
            else
            {
                dbIQTY = dbIQTY - 1;
            }
            // At zero or below, the row goes to DeleteModifier before any lock check, except a
            // combo item without children, which is left unchanged.
            if (dbIQTY <= 0)
            {
                if (!bDishHasChild)
                {
                    if (bIsComboItem)
                    {
                        return;
                    }
                }
                DeleteModifier(myDataRowView);
                return;
            }
            else
            {
                if (this.CheckLock(myDishID)) if (myDataRowView.Row.RowState != DataRowState.Added) { return; }
                // The discount is spread evenly per unit, and both lines read the old quantity, so
                // quantity must be written last. E.g. quantity 4 with discount 2.00 reduced to 3:
                // the form's Discount drops by 1 × 0.5 = 0.5 and the row keeps 3 × 0.5 = 1.5.
                this.Discount = this.Discount - ((Convert.ToDouble(myDataRowView["quantity"]) - dbIQTY) * (Convert.ToDouble(myDataRowView["discount"]) / Convert.ToDouble(myDataRowView["quantity"])));
                myDataRowView["discount"] = dbIQTY * (Convert.ToDouble(myDataRowView["discount"]) / Convert.ToDouble(myDataRowView["quantity"]));
                myDataRowView["quantity"] = dbIQTY;
            }
            ShowList();

            if (CNN.CustDispWhenOrder)
            {
                if (CNN.customerdisplayType == 2)
                {
                    CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                }
                else if (CNN.customerdisplayType == 1)
                {
                    CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                }
                else
                {
                    CNN.customerdisplay(Convert.ToDouble(myDataRowView["dishprice"]), this.lbconclusion.Text, "Dish Price");
                }
            }
        }

        /// <summary>
        /// Deletes every special attached to the selected dish indexes. It then runs ProcessSpecial
        /// once and RecaculateFee per index, summing the per-dish fees for the customer display,
        /// and redraws the special grid for the new selection.
        /// </summary>
        private void btremove_Click(object sender, EventArgs e)
        {
            int myDishIndex;
            DataRow[] drs;
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {

                foreach (int i in dishindexlist)
                {
                    myDishIndex = i;
                    drs = SpecialDetailTable.Select("DishIDindex=" + myDishIndex);
                    for (int j = 0; j <= drs.Length - 1; j++)
                    {
                        // Select returns current rows only. Delete marks a row deleted, or removes
                        // it outright when it was added since the last AcceptChanges.
                        drs[j].Delete();
                    }
                }
                this.ProcessSpecial();
                double singlefee = 0;
                double fee = 0;
                foreach (int i in dishindexlist)
                {
                    myDishIndex = i;
                    singlefee = 0;
                    RecaculateFee(myDishIndex, ref singlefee);
                    fee = fee + singlefee;
                }
                ShowList();
                showspecial(filter, SpMenuPageNum);
                if (CNN.CustDispWhenOrder)
                {
                    if (CNN.customerdisplayType == 2)
                    {
                        CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                    }
                    else if (CNN.customerdisplayType == 1)
                    {
                        CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                    }
                    else
                    {
                        CNN.customerdisplay(fee, this.lbconclusion.Text, "Special Fee");
                    }
                }
            }
        }

        /// <summary>
        /// All method radios follow this pattern: checking sets the method code (1 here, up to 8
        /// for rtbEmpty) and a white background, and unchecking restores colors at the same index.
        /// The codes match the color indexes getcolor returns and the cases showspecial re-checks.
        /// </summary>
        private void rtbAdd_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rtbAdd.Checked)
            {
                method = 1;
                this.rtbAdd.BackColor = Color.White;
            }
            else
            {
                this.rtbAdd.BackColor = this.colors[1];
            }
        }

        private void rtbadd2_Click(object sender, EventArgs e)
        {
            if (this.rtbadd2.Checked)
            {
                method = 2;
                this.rtbadd2.BackColor = Color.White;
            }
            else
            {
                this.rtbadd2.BackColor = this.colors[2];
            }
        }

        private void rtbadd3_Click(object sender, EventArgs e)
        {
            if (this.rtbadd3.Checked)
            {
                method = 3;
                this.rtbadd3.BackColor = Color.White;
            }
            else
            {
                this.rtbadd3.BackColor = this.colors[3];
            }
        }

        private void rtbsub_Click(object sender, EventArgs e)
        {
            if (this.rtbsub.Checked)
            {
                method = 4;
                this.rtbsub.BackColor = Color.White;
            }
            else
            {
                this.rtbsub.BackColor = this.colors[4];
            }
        }

        private void rtbsub2_Click(object sender, EventArgs e)
        {
            if (this.rtbsub2.Checked)
            {
                method = 5;
                this.rtbsub2.BackColor = Color.White;
            }
            else
            {
                this.rtbsub2.BackColor = this.colors[5];
            }
        }

        private void rtbw_Click(object sender, EventArgs e)
        {
            if (this.rtbw.Checked)
            {
                method = 6;
                this.rtbw.BackColor = Color.White;
            }
            else
            {
                this.rtbw.BackColor = this.colors[6];
            }
        }

        private void rtbOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rtbOnly.Checked)
            {
                method = 7;
                this.rtbOnly.BackColor = Color.White;
            }
            else
            {
                this.rtbOnly.BackColor = this.colors[7];
            }
        }

        private void rtbEmpty_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rtbEmpty.Checked)
            {
                method = 8;
                this.rtbEmpty.BackColor = Color.White;
            }
            else
            {
                this.rtbEmpty.BackColor = this.colors[8];
            }
        }

        private void rtbCancel_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds one page of 24 special buttons from the filtered special table. dishindexlist
        /// is refreshed first because getcolor reads it for each button's color. The filter and
        /// sort are set on the shared DefaultView of CNN.specialdatatable, so they remain for other
        /// readers of that view.
        /// </summary>
        private void showspecial(string filter, int pagenum)
        {
            dishindexlist = GetDishIndexIDForSp();
            DataView view = CNN.specialdatatable.DefaultView;
            view.RowFilter = filter;
            int v = view.Count;

            // Pages count from 1, so page 2 covers view rows 24 to 47. A page starting past the
            // last row returns early and leaves the old buttons and paging visibility as they
            // were. E.g. 30 specials on page 2 give rows 24–29, back visible and next hidden.
            int startIndex = (pagenum - 1) * 24;
            if (startIndex > v - 1) return;

            btnSpPrevPage.Visible = (pagenum > 1);

            int endIndex = pagenum * 24 - 1;
            if (endIndex > v - 1) endIndex = v - 1;

            btnSpNextPage.Visible = (endIndex < v - 1);

            // The controls are copied out before Clear so each can be disposed after removal,
            // because Clear does not dispose them.
            Control[] oldButtons = new Control[plsp.Controls.Count];
            plsp.Controls.CopyTo(oldButtons, 0);
            plsp.Controls.Clear();
            foreach (Control oldButton in oldButtons)
            {
                oldButton.Dispose();
            }

            System.GC.Collect();


            // The sort is set after counting, which it does not change, and before rows are read
            // by position, so view[j] follows the new order.
            if (CNN.sSortSpecialBy.Equals("id"))
            {
                CNN.specialdatatable.DefaultView.Sort = "showseq ASC";
            }
            else
            {
                CNN.specialdatatable.DefaultView.Sort = "enContent ASC";
            }

            int j;

            int x;
            int xindex;
            int yindex;

            for (j = startIndex; j <= endIndex; j++)
            {
                Button button;
                Size size;
                int index;
                string s;
                index = j - startIndex;
                // Six columns: the x position is index % 6 times twidth, and the y position is
                // index / 6 times 45 pixels. E.g. index 13 lands in column 1 at y 90.
                xindex = index % 6;
                yindex = (int)(Math.Floor((double)((double)index / 6)) * 45);

                DataRowView r = view[j];
                int k = Convert.ToInt32(r["S_ID"]);
                if (CNN.langstr == "en-US")
                {
                    s = r["enContent"].ToString();
                }
                else
                {
                    s = r["Content"].ToString();
                }

                button = new Button();
                x = xindex * twidth;
                size = new Size(twidth, theight);
                CNN.SetMyButton(button, k.ToString(), s, x, yindex, size, j, FlatStyle.Flat, this.specialfont);
                button.BackColor = this.colors[Convert.ToInt32(this.getcolor(k))];
                this.plsp.Controls.Add(button);
                button.Click += new EventHandler(this.SPbutton_click);
            }
            // Re-checks the radio for the current method code so the choice stays visible after
            // the rebuild; codes outside 1–8 check none.
            switch (this.method)
            {
                case 1:
                    this.rtbAdd.Checked = true;
                    break;

                case 2:
                    this.rtbadd2.Checked = true;
                    break;

                case 3:
                    this.rtbadd3.Checked = true;
                    break;

                case 4:
                    this.rtbsub.Checked = true;
                    break;

                case 5:
                    this.rtbsub2.Checked = true;
                    break;

                case 6:
                    this.rtbw.Checked = true;
                    break;

                case 7:
                    this.rtbOnly.Checked = true;
                    break;

                case 8:
                    this.rtbEmpty.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Gives the color shared by all selected dishes for one special, or 7 as soon as any dish
        /// differs; e.g. per-dish values 1, 1, 3 give 7. It reads dishindexlist[0], so the list
        /// must hold at least one index.
        /// </summary>
        private int getcolor(int spid)
        {
            int min = this.getcolor(Convert.ToInt32(dishindexlist[0]), spid);
            foreach (int i in this.dishindexlist)
            {
                if (min != this.getcolor(i, spid))
                {
                    return 7;
                }
            }
            return min;
        }

        /// <summary>
        /// Fills the method captions from str. Index 0 labels the normal option, and indexes 1–8 go
        /// to the radios for method codes 1–8, e.g. str[4] to rtbsub and str[5] to rtbsub2. The
        /// array needs at least 9 entries. A blank str[8] is replaced by a placeholder in the
        /// current language.
        /// </summary>
        private void loadMethod(string[] str)
        {
            this.rtbAdd.Text = str[1].ToString();
            this.rtbadd2.Text = str[2].ToString();
            this.rtbadd3.Text = str[3].ToString();
            this.rtbsub2.Text = str[5].ToString();
            this.rtbsub.Text = str[4].ToString();
            this.rtbw.Text = str[6].ToString();
            this.rtbOnly.Text = str[7].ToString();
            this.rdnormal.Text = str[0].ToString();
            if (str[8].ToString() == "")
            {
                if (CNN.langstr == "en-US")
                {
                    this.rtbEmpty.Text = "(Empty)";
                }
                else
                {
                    this.rtbEmpty.Text = "(空)";
                }
            }
            else
            {
                this.rtbEmpty.Text = str[8].ToString();
            }
        }
    }
}

/*
 * Event handlers on the order-entry form for saving an order, editing special fees and quantities,
 * adding free-text specials, opening the on-screen keyboard, and splitting an order. The
 * special-fee panel is rebuilt from scratch by btSpFee_Click. It stores the selected dish indexes
 * in dishindexlist and tags each row's controls with "dishindex_specialid". The delete, quantity
 * and fee handlers parse that tag back, change the last matching row of SpecialDetailTable, and
 * recompute fees through RecaculateFee. Most handlers set EditSuatu after a change. Saving and
 * splitting use that flag to decide whether SaveOrder must run first.
 */
using System;
using System.Collections;
using System.Data;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing;
using MySql.Data.MySqlClient;
using LanriRo;

namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Hides the editing panels and saves pending edits. It then starts a new order and picks
        /// the next screen from configuration. If a save is needed and fails, the user sees a
        /// message and stays on the current order, because the method returns before NewOrder.
        /// </summary>
        private void btSaveOrder_Click(object sender, EventArgs e)
        {
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            MultiSelect = false;

            if (EditSuatu)
            {
                // A save is attempted only when something was edited and the order either already
                // exists (OrderID is not -1) or has detail rows, so an untouched empty order is
                // never written.
                if (OrderID != -1
                || OrderDetailDataTable.Rows.Count > 0)
                {
                    if (!SaveOrder(false, 0))
                    {
                        frmShowMess frmShowMess = new frmShowMess("Order NOT Save, No Change.", 5);
                        frmShowMess.ShowDialog();
                        frmShowMess.Dispose();
                        return;
                    }
                }
            }

            NewOrder();

            // The table screen is opened only when OrderType is 1 or SetTableMap is 1, and
            // DefaultLoadPage is 2. AutoLoadtable is cleared right after btTable_Click.
            if ((OrderType == 1 || CNN.intConfig("SetTableMap") == 1) && CNN.DefaultLoadPage == 2)
            {                
                btTable_Click(sender, e);
                AutoLoadtable = false;
            }
            else
            {
                // Without NotStayOnOrderPageAfterSaveOrder the form stays on the fresh order. With
                // it, the branches below hand control to the table form or the main menu.
                if (CNN.boolConfig("NotStayOnOrderPageAfterSaveOrder"))
                {
                    // For OrderType 1, a DefaultLoadPage other than 2 is reset to the configured
                    // DefaultLoadPage before it decides the next screen.
                    if (CNN.DefaultLoadPage != 2 && OrderType == 1)
                    {
                        CNN.DefaultLoadPage = CNN.intConfig("DefaultLoadPage");
                    }

                    if (CNN.DefaultLoadPage == 2
                        || MainLoadTable)
                    {
                        ClearOrder();
                        CNN.TableForm.Show();
                        CNN.TableForm.Activate();
                        CNN.TableForm.BringToFront();
                        CNN.TableAutoRefresh = true;
                        Hide();
                    }
                    else if (isNewOrder && OrderID == -1 && CNN.DefaultLoadPage == 3)
                    {
                        ClearOrder();
                        // The waiter is cleared on leaving unless MainMenuWaiterLogin is set, so
                        // the next order starts without a waiter.
                        if (!CNN.boolConfig("MainMenuWaiterLogin"))
                        {
                            WaiterID = -1;
                            CNN.WaiterID = -1;
                            lbWaiter.Text = "";
                        }

                        // A disposed main menu is recreated and attached to the same MDI parent
                        // before it is shown.
                        if (CNN.HomeForm.IsDisposed)
                        {
                            CNN.HomeForm = new frmMainMenu();
                            CNN.HomeForm.MdiParent = this.MdiParent;
                        }
                        CNN.HomeForm.Show();
                        CNN.HomeForm.Activate();
                        CNN.HomeForm.BringToFront();
                        Hide();
                    }
                }
            }
        }
        /// <summary>
        /// Stops the panel-hide timer while the pointer is over the quick-special text box, so the
        /// panel stays open while typing.
        /// </summary>
        private void txtQSpTxt_MouseEnter(object sender, EventArgs e)
        {
            TimerHidepal.Enabled = false;
        }
        /// <summary>
        /// Puts focus on the quick-special box first so the Ctrl+Space keystroke sent below reaches
        /// that box.
        /// </summary>
        private void btEnCn_Click(object sender, EventArgs e)
        {
            TimerHidepal.Enabled = false;
            txtQSpTxt.Focus();
            System.Windows.Forms.SendKeys.Send("^( )");//必须用此语句方可控制中英文切换
        }
        /// <summary>
        /// Adds the typed text as a new special in the database, under a category named "Other",
        /// and attaches it to the selected dishes. Empty or blank text does nothing. The dish
        /// selection is read before the panels are hidden further down.
        /// </summary>
        private void btQSpTxt_Click(object sender, EventArgs e)
        {
            TimerHidepal.Enabled = false;
            string sEnName = txtQSpTxt.Text.Trim();
            if (sEnName.Length == 0) return;

            ArrayList arrayDishIndexList = GetDishIndexID(false);

            MyDBC insertdbc = new MyDBC();
            int spcatid1 = 0;
            string sqlselect1 = "select spcatid from spcat  where enname='Other'";
            insertdbc.readfill(insertdbc.Mysqlconn, ref spcatid1, sqlselect1);
            // If no "Other" category is found, spcatid1 stays 0 and a new category is created with
            // id max(spcatid)+1 and show order 100. The host copy of spcat is then refreshed.
            if (spcatid1 == 0)
            {
                sqlselect1 = "select max(spcatid)+1 from spcat";
                insertdbc.readfill(insertdbc.Mysqlconn, ref spcatid1, sqlselect1);
                sqlselect1 = "insert into spcat  (spcatid,enname,cnname,disabled,Showseq) values(" + spcatid1 + ",'Other','Other',0,100)";
                insertdbc.InsertDB(insertdbc.Mysqlconn, sqlselect1);
                CNN.getHostTable("spcat");
            }

            // The new special id is max(S_ID)+1. For example, with existing ids up to 57 it gets
            // 58. Both the Chinese and English text are the typed string, all six prices are 0 and
            // the show order is 99.
            int sIDNew = 0;
            sqlselect1 = "select max(S_ID)+1 from special";
            insertdbc.readfill(insertdbc.Mysqlconn, ref sIDNew, sqlselect1);
            sqlselect1 = "insert into special  (Catagory,S_ID,Content,enContent,p1,p2,p3,p4,p5,p6,disabled,showseq) values(" + spcatid1 + "," + sIDNew + ",'" + MySqlHelper.EscapeString(sEnName) + "','" + MySqlHelper.EscapeString(sEnName) + "',0,0,0,0,0,0,0,99)";
            insertdbc.InsertDB(insertdbc.Mysqlconn, sqlselect1);
            CNN.getHostTable("special");

            //重新填充特殊表及查询组
            sqlselect1 = "select * from special";
            insertdbc.TableFill(insertdbc.Mysqlconn, sqlselect1, ref CNN.specialdatatable);
            CNN.specialdatatable.TableName = "Special";
            CNN.specialdatatable.PrimaryKey = new DataColumn[] { CNN.specialdatatable.Columns["s_id"] };
            //spcat
            sqlselect1 = "select * from spcat";
            insertdbc.TableFill(insertdbc.Mysqlconn, sqlselect1, ref CNN.spcattable);
            CNN.spcattable.TableName = "SpCat";
            CNN.spcattable.PrimaryKey = new DataColumn[] { CNN.spcattable.Columns["spcatid"] };

            // The connection opened for these queries is closed and disposed here. Nothing below
            // uses insertdbc.
            insertdbc.Mysqlconn.Close();
            insertdbc.Mysqlconn.Dispose();
            insertdbc = null;


            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            MultiSelect = false;
            keyboard1.Visible = false;

            // With no dish selected, the special is only created and nothing is attached. The fee
            // of each selected dish is recomputed only when addsptodishs reports success. The list
            // is refreshed either way.
            if (arrayDishIndexList.Count > 0)
            {
                int seq = 8;//加特殊的做法                
                bool tag = addsptodishs(arrayDishIndexList, sIDNew, seq, SpecialDetailTable);
                if (tag)
                {

                    double sptotalfee = 0;
                    foreach (int dishindex in arrayDishIndexList)
                    {
                        RecaculateFee(dishindex, ref sptotalfee);
                    }
                }
                refreshPnlist();
            }

            // Clears the box so the same text is not added twice by a second click.
            txtQSpTxt.Text = "";
        }
        #region 屏幕键盘
        /// <summary>
        /// Toggles the on-screen keyboard at the left edge. When OrderKeyboardLocation is 1 it sits
        /// at the bottom of the form, otherwise 8 pixels from the top.
        /// </summary>
        private void btKeyboard_Click(object sender, EventArgs e)
        {
            TimerHidepal.Enabled = false;
            keyboard1.Left = 10;
            if (CNN.intConfig("OrderKeyboardLocation") == 1)
            {
                keyboard1.Top = Height - keyboard1.Height;
            }
            else
                keyboard1.Top = 8;
            keyboard1.Visible = !keyboard1.Visible;
            keyboard1.BringToFront();
        }
        #endregion
        /// <summary>
        /// Builds the special-fee panel for the selected dishes. Each dish gets a name label,
        /// followed by one row per special: a delete button, a method-and-name label, a fee box, an
        /// optional multiplier, and -1 and +1 buttons. Barcode scanning is paused until
        /// btSpFeeHide_Click resumes it.
        /// </summary>
        private void btSpFee_Click(object sender, EventArgs e)//手动加特殊价格
        {
            CNN.pauseBarCodeScan = true;

            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;
            MultiSelect = false;
            keyboard1.Visible = false;

            palSpFee.Left = palListEd.Left;
            palSpFee.Top = palListEd.Top;
            // InterfaceStyle 1 places the panel directly left of the order list instead of over
            // the list editor.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palSpFee.Left = Pnlist.Left - palSpFee.Width;
            }
            
            // Kept in a field because the delete, quantity and fee handlers recompute fees for
            // every dish in this list.
            dishindexlist = GetDishIndexID(false);

            DataRow[] dr;
            string sDishid = "";
            string sSpenDishName = "";
            string sSpText = "";
            int iLine = 1;
            int iLineSp = 0;
            // Row height is the font height plus 20. For example, a 20-pixel font gives 40-pixel
            // rows.
            int ButtonHeight = Convert.ToInt32(OperateBtFont.GetHeight()) + 20;


            // The panel is cleared and rebuilt on every call. This is why the quantity and delete
            // handlers call this method again to redraw.
            gbSpFee.Controls.Clear();
            if (dishindexlist.Count > 0)
            {
                #region 在餐单左侧显示特殊区域块
                // With AddSpecialShowFeePanel set, the specials editor is also opened and filled
                // if it is not already visible.
                if (CNN.boolConfig("AddSpecialShowFeePanel"))
                {
                    if (!plSpecialEdit.Visible)
                    {
                        showspecial(filter, SpMenuPageNum);
                        showspecialcat(SpCatPageNum);
                        loadMethod();
                        plSpecialEdit.BringToFront();
                        plSpecialEdit.Visible = true;
                    }
                }
                #endregion
                foreach (int dishindex in dishindexlist)
                {
                    sDishid = "";
                    // A selected index with no matching detail row, or with an empty dishid, adds
                    // nothing to the panel.
                    dr = OrderDetailDataTable.Select("indexs = " + dishindex);
                    if (dr.Length > 0)
                        sDishid = dr[0]["dishid"].ToString();
                    if (sDishid != "")
                    {
                        CNN.getDishName(sDishid, CNN.enLang, ref sSpenDishName);

                        Label laberdishName = new Label();
                        laberdishName.ForeColor = Color.Blue;
                        // Rows are placed at (iLine + iLineSp) * ButtonHeight. iLine counts dish
                        // labels, starting at 1, and iLineSp counts special rows across all
                        // dishes. With 40-pixel rows, the first dish label sits at 40 and its two
                        // specials at 80 and 120. The next dish label sits at 160.
                        Common.Globals.SetMyLabel(laberdishName, "SpFee" + sDishid, sSpenDishName.Trim(), 1, (iLine + iLineSp) * ButtonHeight, iButtonWidth, ButtonHeight, 79, FlatStyle.Flat, OperateBtFont);
                        laberdishName.TextAlign = ContentAlignment.MiddleLeft;
                        gbSpFee.Controls.Add(laberdishName);
                        iLine++;

                        // Specials of this dish are listed in addid order. The handlers below
                        // always change the last row that matches a dish and special id.
                        dr = SpecialDetailTable.Select("  DishIDindex=" + dishindex.ToString(), "addid");
                        if (dr.Length > 0)
                        {
                            foreach (DataRow drsp in dr)
                            {
                                int spid = Convert.ToInt32(drsp["specialid"]);
                                int methodid = Convert.ToInt32(drsp["methodid"]);
                                double fee = Convert.ToDouble(drsp["subfee"]);
                                int iItem = Convert.ToInt32(drsp["item"]);
                                CNN.getspecialname(spid, ref sSpText, CNN.enLang);

                                Button btnewspDel = new Button();
                                btnewspDel.BackColor = Color.LightGreen;
                                Common.Globals.SetMyButton(btnewspDel, "Spdel" + dishindex.ToString(), "-", 5, (iLine + iLineSp) * ButtonHeight, 50, ButtonHeight, 30 + dishindex, FlatStyle.Standard, OperateBtFont);
                                btnewspDel.Click += new System.EventHandler(Spdelclick);
                                // The tag "dishindex_specialid" is what the click and fee handlers
                                // split at the first underscore to find the row again.
                                btnewspDel.Tag = dishindex + "_" + spid.ToString();
                                gbSpFee.Controls.Add(btnewspDel);

                                Label labelsp = new Label();
                                Common.Globals.SetMyLabel(labelsp, "Spid" + spid.ToString(), CNN.getSpecialMethod(methodid).Trim()+" "+sSpText.Trim(), 50, (iLine + iLineSp) * ButtonHeight, iButtonWidth, ButtonHeight, 79, FlatStyle.Flat, OperateBtFont);
                                labelsp.TextAlign = ContentAlignment.MiddleLeft;
                                gbSpFee.Controls.Add(labelsp);

                                TextBox txtSpFee = new TextBox();
                                // The fee box carries the same tag. Editing it goes through
                                // SpFeeEnter and SpFeeTextChanged.
                                SetTextBox(txtSpFee, "SpTxt" + spid.ToString(), Common.Globals.rdm(fee).Trim(), 50 + iButtonWidth, (iLine + iLineSp) * ButtonHeight + 5, 60, ButtonHeight, dishindex + "_" + spid.ToString(), OperateBtFont);
                                gbSpFee.Controls.Add(txtSpFee);
                                txtSpFee.Enter += new System.EventHandler(SpFeeEnter);
                                txtSpFee.TextChanged += new System.EventHandler(SpFeeTextChanged);

                                // The multiplier label, for example "x3", appears only when the
                                // special's item count is above 1.
                                if (iItem > 1)
                                {
                                    Label labelsp1 = new Label();
                                    Common.Globals.SetMyLabel(labelsp1, "Spidx" + spid.ToString(), "x" + iItem.ToString().Trim(), 280, (iLine + iLineSp) * ButtonHeight, 35, ButtonHeight, 79, FlatStyle.Flat, OperateBtFont);
                                    labelsp1.TextAlign = ContentAlignment.MiddleLeft;
                                    gbSpFee.Controls.Add(labelsp1);
                                }

                                Button btnewspSub = new Button();
                                btnewspSub.BackColor = Color.LightGreen;
                                Common.Globals.SetMyButton(btnewspSub, "SpSub" + dishindex.ToString(), "- 1", 355, (iLine + iLineSp) * ButtonHeight, 50, ButtonHeight, 30 + dishindex, FlatStyle.Standard, OperateBtFont);
                                btnewspSub.Click += new System.EventHandler(SpSubclick);
                                btnewspSub.Tag = dishindex + "_" + spid.ToString();
                                gbSpFee.Controls.Add(btnewspSub);

                                Button btnewspAdd = new Button();
                                btnewspAdd.BackColor = Color.LightGreen;
                                Common.Globals.SetMyButton(btnewspAdd, "SpSub" + dishindex.ToString(), "+ 1", 410, (iLine + iLineSp) * ButtonHeight, 50, ButtonHeight, 30 + dishindex, FlatStyle.Standard, OperateBtFont);
                                btnewspAdd.Click += new System.EventHandler(SpAddclick);
                                btnewspAdd.Tag = dishindex + "_" + spid.ToString();
                                gbSpFee.Controls.Add(btnewspAdd);

                                // Without AddSpecialShowFeePanel, focus and the numeric keypad go
                                // to the very first special listed. With it, they go to the row
                                // where the running special count equals the current dish's last
                                // row index. For a single selected dish, that is its last special.
                                if ((iLineSp == 0 && !CNN.boolConfig("AddSpecialShowFeePanel")) ||
                                    (iLineSp == dr.Length - 1 && CNN.boolConfig("AddSpecialShowFeePanel")))
                                {
                                    txtSpFee.Focus();
                                    numKey1.InputControl = txtSpFee;
                                    numKey1.Enabled = true;
                                }

                                iLineSp++;
                            }
                        }

                    }
                }
            }
            // The group box only grows. It becomes tall enough for every row plus one spare row,
            // and the outer panel is kept 20 pixels taller.
            if (gbSpFee.Height < (iLine + iLineSp + 1) * ButtonHeight)
            {
                gbSpFee.Height = (iLine + iLineSp + 1) * ButtonHeight;
                palSpFee.Height = gbSpFee.Height + 20;
            }


            palSpFee.Visible = true;
            Refresh();
        }
        /// <summary>
        /// Removes the most recent matching special row for the tagged dish. It then recomputes the
        /// fees of all listed dishes and rebuilds the panel.
        /// </summary>
        private void Spdelclick(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    drs[drs.Length - 1].Delete();
                    SpecialDetailTable.AcceptChanges();

                    double sptotalfee = 0;
                    double sptotal = 0;
                    foreach (int dishindex in dishindexlist)
                    {
                        sptotalfee = 0;
                        RecaculateFee(dishindex, ref sptotalfee);
                        sptotal += sptotalfee;
                    }
                    EditSuatu = true;
                    ShowList();
                    btSpFee_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Opens the price dialog for one special. If the dialog returns a method id above 0, the
        /// special's method is changed. Otherwise the entered value becomes the fee of the last
        /// matching row. Only that dish's fee is recomputed.
        /// </summary>
        private void SpPriceClick(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string sSpName = "";
                CNN.getspecialname(Convert.ToInt32(sSpID), ref sSpName, CNN.enLang);
                frmSpChange a = new frmSpChange();
                a.showTitle = CNN.funcLang("Enter Price:") + sSpName;
                a.ShowDialog();
                if (a.status)
                {
                    string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                    DataRow[] drs = SpecialDetailTable.Select(strSelect);
                    if (drs.Length > 0)
                    {
                        if (a.methodid > 0)
                        {
                            EditSuatu = true;
                            changeSpMethos(a.methodid, sDishIndex, sSpID);
                        }
                        else
                        {
                            double txtvalue = double.Parse(a.value);
                            // The order is marked edited only when the new fee differs from the
                            // stored one. Re-entering the same price does not force a save.
                            if (Convert.ToDouble(drs[drs.Length - 1]["subfee"]) != txtvalue) EditSuatu = true;                            
                            drs[drs.Length - 1]["subfee"] = txtvalue;
                        }
                        SpecialDetailTable.AcceptChanges();

                        double sptotalfee = 0;
                        RecaculateFee(Convert.ToInt32(sDishIndex), ref sptotalfee);
                        ShowList();
                        
                        // The expanded special list is redrawn only while it is visible.
                        if (palSpecialList.Visible)
                            moreSpShow(Convert.ToInt32(sDishIndex));

                    }
                }
            }
        }
        /// <summary>
        /// Decreases the special's quantity for one dish. At quantity 1 the row is deleted instead,
        /// and CurrPageButtonNum is incremented. Afterwards only this dish's fee is recomputed, and
        /// the expanded special list is refreshed if shown.
        /// </summary>
        private void SpSubclick1(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    int sNum = Convert.ToInt32(drs[drs.Length - 1]["Item"]);
                    if (sNum > 1)
                    {
                        drs[drs.Length - 1]["item"] = sNum - 1;
                    }
                    else
                    {
                        drs[drs.Length - 1].Delete();
                        CurrPageButtonNum++;
                    }
                    SpecialDetailTable.AcceptChanges();

                    double sptotalfee = 0;
                    RecaculateFee(Convert.ToInt32(sDishIndex), ref sptotalfee);
                    EditSuatu = true;
                    ShowList();

                    if (palSpecialList.Visible)
                        moreSpShow(Convert.ToInt32(sDishIndex));
                }
            }
        }
        /// <summary>
        /// Decreases the quantity the same way, or deletes the row at 1. Unlike SpSubclick1, it
        /// recomputes every dish in dishindexlist and rebuilds the fee panel.
        /// </summary>
        private void SpSubclick(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    int sNum = Convert.ToInt32(drs[drs.Length - 1]["Item"]);
                    if (sNum > 1)
                    {
                        drs[drs.Length - 1]["item"] = sNum - 1;
                    }
                    else
                    {
                        drs[drs.Length - 1].Delete();
                        CurrPageButtonNum++;
                    }
                    SpecialDetailTable.AcceptChanges();
                    double sptotalfee = 0;
                    double sptotal = 0;
                    foreach (int dishindex in dishindexlist)
                    {
                        sptotalfee = 0;
                        RecaculateFee(dishindex, ref sptotalfee);
                        sptotal += sptotalfee;
                    }
                    EditSuatu = true;
                    ShowList();
                    btSpFee_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Adds one to the special's quantity for a single dish. It recomputes that dish's fee and
        /// refreshes the expanded special list if shown.
        /// </summary>
        private void SpAddclick1(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    int sNum = Convert.ToInt32(drs[drs.Length - 1]["item"]);
                    drs[drs.Length - 1]["item"] = sNum + 1;
                    SpecialDetailTable.AcceptChanges();

                    double sptotalfee = 0;
                    RecaculateFee(Convert.ToInt32(sDishIndex), ref sptotalfee);
                    EditSuatu = true;
                    ShowList();

                    if (palSpecialList.Visible)
                        moreSpShow(Convert.ToInt32(sDishIndex));
                }
            }
        }
        /// <summary>
        /// Adds one to the quantity. For example, 2 becomes 3 and the row then shows "x3". It then
        /// recomputes all listed dishes and rebuilds the fee panel.
        /// </summary>
        private void SpAddclick(object sender, EventArgs e)
        {
            Button cb = (Button)sender;
            string ss = cb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    int sNum = Convert.ToInt32(drs[drs.Length - 1]["item"]);
                    drs[drs.Length - 1]["item"] = sNum + 1;
                    SpecialDetailTable.AcceptChanges();

                    double sptotalfee = 0;
                    double sptotal = 0;
                    foreach (int dishindex in dishindexlist)
                    {
                        sptotalfee = 0;
                        RecaculateFee(dishindex, ref sptotalfee);
                        sptotal += sptotalfee;
                    }
                    EditSuatu = true;
                    ShowList();
                    btSpFee_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Points the numeric keypad at the entered fee box. It selects the text when the value is
        /// effectively zero, so typing replaces it.
        /// </summary>
        private void SpFeeEnter(object sender, EventArgs e)
        {
            TextBox cb = (TextBox)sender;
            numKey1.InputControl = cb;
            numKey1.Enabled = true;
            string ss = cb.Text.Trim();
            if (ss == "") ss = "0";
            try
            {
                // The text is selected for a blank box, "0" or "0.00". A value such as "0.0" is
                // not selected because it is neither shorter than 2 characters nor "0.00".
                // Non-numeric text is ignored by the catch.
                if (Convert.ToDouble(ss) < 0.01 && (ss.Length < 2 || ss == "0.00"))
                {
                    cb.SelectAll();
                }
            }
            catch
            { }
        }
        /// <summary>
        /// Runs on every keystroke in a fee box and writes the value straight into
        /// SpecialDetailTable. A blank box counts as 0. Text that does not parse, such as a lone
        /// ".", leaves the stored fee unchanged.
        /// </summary>
        private void SpFeeTextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string sFee = tb.Text.Trim();
            if (sFee == "")
            { 
                sFee = "0"; 
            }

            double dFee = 0;
            try
            {
                dFee = double.Parse(sFee);
            }
            catch
            {
                return;
            }
            string ss = tb.Tag.ToString().Trim();
            int pos = ss.IndexOf("_");
            if (pos > 0)
            {
                string sDishIndex = ss.Substring(0, pos);
                string sSpID = ss.Substring(pos + 1);
                string strSelect = "specialid=" + sSpID + " and DishIDindex=" + sDishIndex;
                DataRow[] drs = SpecialDetailTable.Select(strSelect);
                if (drs.Length > 0)
                {
                    drs[drs.Length - 1]["subfee"] = dFee;
                    SpecialDetailTable.AcceptChanges();


                    double sptotalfee = 0;
                    double sptotal = 0;
                    // Fees are recomputed for every selected dish, and only ShowList is refreshed.
                    // The panel is not rebuilt here, so the text box being typed into stays in
                    // place.
                    foreach (int dishindex in dishindexlist)
                    {
                        sptotalfee = 0;
                        RecaculateFee(dishindex, ref sptotalfee);
                        sptotal += sptotalfee;
                    }
                    EditSuatu = true;
                    ShowList();
                }
            }
        }

        /// <summary>
        /// Sets size, name, text, tag, position and font on a text box. The tag carries the
        /// "dishindex_specialid" key that the fee handlers parse.
        /// </summary>
        public void SetTextBox(TextBox myTextBox, string Name, string Text, int x, int y, int width, int height, string sTag, Font font)
        {
            myTextBox.Size = new Size(width, height);
            myTextBox.Name = Name;
            myTextBox.Text = Text;
            myTextBox.Tag = sTag;
            myTextBox.Location = new System.Drawing.Point(x, y);
            myTextBox.Font = font;
        }
        /// <summary>
        /// Closes the fee panel and resumes barcode scanning. With AddSpecialShowFeePanel set, the
        /// specials editor is hidden as well, even when SpecialPanlNotAutoHide keeps it open
        /// elsewhere.
        /// </summary>
        private void btSpFeeHide_Click(object sender, EventArgs e)
        {
            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            if (CNN.boolConfig("AddSpecialShowFeePanel"))
                plSpecialEdit.Visible = false;

            MultiSelect = false;
            keyboard1.Visible = false;

            palSpFee.Visible = false;
            CNN.pauseBarCodeScan = false;
        }
        /// <summary>
        /// This handler and the next three forward clicks on the charge, tip, discount and tax text
        /// to the handlers of the matching labels.
        /// </summary>
        private void ltdcharge_Click(object sender, EventArgs e)
        {
            lblDelievery_Click(sender, e);
        }

        private void ltTip_Click(object sender, EventArgs e)
        {
            lblTipDel_Click(sender, e);
        }

        private void ltDisc_Click(object sender, EventArgs e)
        {
            lblDiscountNew_Click(sender, e);
        }
        private void ltTax_Click(object sender, EventArgs e)
        {
            lblTax_Click(sender, e);
        }
        /// <summary>
        /// Clears CNN.isLogin before asking for a supervisor login. The cash payout window opens
        /// only when that login succeeds, sized 15 pixels smaller than the configured window in
        /// each direction.
        /// </summary>
        private void btCashPayOut_Click(object sender, EventArgs e)
        {
            CNN.isLogin = false;
            if (LoginLib.SuperLogin())
            {
                frmCashPayout frmcashpay = new frmCashPayout();
                frmcashpay.MdiParent = this.MdiParent;
                frmcashpay.Height = CNN.WinFormHeight - 15;
                frmcashpay.Width = CNN.WinFormWidth - 15;
                frmcashpay.Show();
            }
        }
        /// <summary>
        /// Starts splitting the current order. Pending edits are saved first, as in
        /// btSaveOrder_Click. The split window is then chosen by the order's split mode.
        /// </summary>
        private void btSplitOrder_Click(object sender, EventArgs e)
        {
            frmShowMess frmShowMess;
            // While a sub-order split tag is set, a message says the order will split
            // automatically and no split window opens.
            if(subOrderSplitTag>0)
            {
                frmShowMess = new frmShowMess("Sub Order Split Tag is exist. System will Auto Split order.", 5);
                frmShowMess.ShowDialog();
                frmShowMess.Dispose();
                return;
            }


            // An order showing fewer than 2 items is not split.
            if (Convert.ToInt32(lbItems.Text) < 2)
                return;

            palListEd.Visible = false;
            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            MultiSelect = false;

            if (EditSuatu)
            {
                if (OrderID != -1
                || OrderDetailDataTable.Rows.Count > 0)
                {
                    if (!SaveOrder(false, 0))
                    {
                        frmShowMess = new frmShowMess("Order NOT Save, No Change.", 5);
                        frmShowMess.ShowDialog();
                        frmShowMess.Dispose();
                        return;
                    }
                }
            }

            double payPaid = CNN.getOrderPaidAmount(OrderID);
            // Amount due is the displayed total minus what has already been paid. For example, a
            // 25.00 total with 25.00 paid gives 0, which is below 0.01, so no split window opens.
            double payDue = Convert.ToDouble(lbconclusion.Text) - payPaid;
            if (payDue < 0.01)
            {
                frmShowMess = new frmShowMess("This Order is Paided or Pay Zero.", 5);
                frmShowMess.ShowDialog();
                frmShowMess.Dispose();
                return;
            }

            string splitMode = CNN.SplitMode(OrderID);
            // Mode "0" opens the item split window without blocking and sets splitTagInOrder. Mode
            // "1" opens the split-by-amount window and also sets splitTagInOrder.
            if (splitMode == "0")
            {
                frmSplitOrders logfrm = new frmSplitOrders(OrderID);
                logfrm.MdiParent = this.MdiParent;
                logfrm.Show();
                CNN.splitTagInOrder = true;
            }
            else if (splitMode == "1")
            {
                int _OrderID = OrderID;

                // If this order was split from another, the amount split works on that source
                // order's id and split count instead of the current one.
                string splitFrom = CNN.SplitFrom(OrderID);
                if (splitFrom != "")
                    _OrderID = Convert.ToInt32(splitFrom);


                frmSplitByAmount logfrm = new frmSplitByAmount(_OrderID, CNN.SplitNum(_OrderID));
                logfrm.MdiParent = this.MdiParent;
                logfrm.Show();
                CNN.splitTagInOrder = true;
            }
            else
            {
                // Any other mode asks for the split method in a modal dialog and does not set
                // splitTagInOrder here.
                frmSplitOrderMethod frmmethod = new frmSplitOrderMethod(OrderID);
                frmmethod.ComeFromSetOrder = true;
                frmmethod.ShowDialog();
                frmmethod.Dispose();
            }
        }
        /// <summary>
        /// Puts dishes that have no split yet, up to a chosen index, into a new sub-order. Each
        /// press starts the next split id.
        /// </summary>
        private void btSubOrderTag_Click(object sender, EventArgs e)
        {
            if (OrderDetailDataTable.Rows.Count < 2)
                return;

            // No new split is started when getDetailSplitNum reports 1 for the current split id.
            if (getDetailSplitNum(subOrderSplitID) == 1)
                return;

            ArrayList arrayDishIndexList = GetDishIndexID(false);

            // The split id is incremented before any rows are matched, so it advances even if no
            // dish is assigned. For example, with dishes 1 to 5 where 1 and 2 are in split 1,
            // selecting dish 4 puts dishes 3 and 4 in split 2.
            subOrderSplitID++;
            subOrderSplitTag = subOrderSplitID;
            string beginIndex = "0";
            if (arrayDishIndexList.Count > 0)
            {
                beginIndex = arrayDishIndexList[0].ToString();
            }
            else
            {
                if ( !MultiSelect )
                {
                    beginIndex = (currentOldDishIndex + 1).ToString();
                }
            }
            // The upper limit is the first selected dish, otherwise the current dish (0-based
            // currentOldDishIndex, so + 1 for indexs) when nothing is multi-selected. When there
            // is neither, index "0" matches no dish.
            DataRow[] drs = OrderDetailDataTable.Select(" SplitID = 0 and indexs <=" + beginIndex);

            if (drs.Length > 0)
            {
                foreach (DataRow dr in drs)
                {
                    dr["SplitID"] = subOrderSplitID;
                    dr["SplitTag"] = subOrderSplitTag;
                }
                EditSuatu = true;
                ShowList();
            }
        }
        /// <summary>
        /// Removes dishes from their sub-order by resetting SplitID and SplitTag to 0. It needs at
        /// least two detail rows and at least one split created by btSubOrderTag_Click.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {

            if (OrderDetailDataTable.Rows.Count < 2)
                return;

            if (subOrderSplitID == 0)
                return;
            
            ArrayList arrayDishIndexList = GetDishIndexID(false);
            if (arrayDishIndexList.Count > 0)
            {
                foreach (int dishindex in arrayDishIndexList)
                {
                    // Selected dishes are addressed by row position dishindex - 1. This assumes
                    // the 1-based indexs values match the row order of OrderDetailDataTable.
                    OrderDetailDataTable.Rows[dishindex - 1]["SplitID"] = 0;
                    OrderDetailDataTable.Rows[dishindex - 1]["SplitTag"] = 0;
                }
                OrderDetailDataTable.AcceptChanges();
            }
            else
            {
                if ( !MultiSelect )
                {
                    // With no selection and MultiSelect off, currentOldDishIndex is used directly
                    // as the 0-based row position of the current dish.
                    OrderDetailDataTable.Rows[currentOldDishIndex]["SplitID"] = 0;
                    OrderDetailDataTable.Rows[currentOldDishIndex]["SplitTag"] = 0;                    
                }
            }
            EditSuatu = true;
            ShowList();
        }
    }
}

/*
 * Lays out the order screen's button grids and fixed buttons from panel sizes and configuration,
 * sets their captions in the current language, and loads a customer's saved card details.
 * SectionRD sizes the section strip and sets sectionRows, sectionNum, btCataWidth and
 * btCataHeight. CataRD then reads those values, and palSection.Height, to place the category panel
 * below it. SubMenuBt fills palMenu with a grid of buttons named "bn" plus an index. The first
 * subMenuRows*MenuCols of them hold menu items and the rest hold quick specials, which is the
 * boundary SubMenuBtClear and QSpecialBtClear reset on. The layout methods share and overwrite
 * form fields such as CataRows, CataCols, MenuCols and btWidth, so the order in which they are
 * called changes the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Management;
using MySql.Data.MySqlClient;
using Microsoft.Win32;
using Gecko;
using System.Runtime.InteropServices;
using ThoughtWorks.QRCode.Codec;
using Common;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true only when the decrypted card number is longer than 10 characters and the
        /// expiry is longer than 3. Both ref strings are emptied first, so a caller sees empty
        /// values whenever there is no matching row.
        /// </summary>
        bool LoadCustCreditInfo(int CustomerId, ref string CardNUm, ref string Expdate)
        {
            TripleDES des = new TripleDES();
            int k = -1;
            CardNUm = string.Empty;
            Expdate = string.Empty;
            bool result = false;
            // Joins each CreditInfo row to a customer whose currnumber equals the row's CC_Number,
            // limited to the given CustomerID.
            string qcm = "select ccinfo.* From CreditInfo ccinfo, customer  cuinfo where cuinfo.currnumber=ccinfo.cc_number and ccinfo.CustomerID=" + CustomerId;
            // With this setting on, the query also keeps only cards whose savetime equals today's
            // date.
            if (CNN.boolConfig("OnlyShowTodayCreditCardInCustInfo"))
            {
                // "Today" comes from MainLib.GetServerDateTime rather than the local clock, and
                // only its Date part is used in the comparison.
                DateTime todayTime = MainLib.GetServerDateTime();
                qcm = "select ccinfo.* From CreditInfo ccinfo, customer  cuinfo where   ccinfo.savetime= " + CNN.GetDateStr(todayTime.Date) + " and cuinfo.currnumber=ccinfo.cc_number and ccinfo.CustomerID=" + CustomerId;
            }

            // The connection is closed and disposed right after the fill, and the DataTable keeps
            // the rows it received.
            MyDBC ado = new MyDBC();
            DataTable dtbl = new DataTable();
            ado.TableFill(ado.Mysqlconn, qcm, ref dtbl);
            ado.Mysqlconn.Close();
            ado.Mysqlconn.Dispose();
            ado = null;
            k = dtbl.Rows.Count;
            if (dtbl == null || k == 0)
            {
                return result;
            }
            // When several rows match, the last row in the returned order is used for both the
            // expiry and the card number.
            Expdate = Convert.ToString(dtbl.Rows[k - 1]["CC_Exp"]);
            // The stored number is decrypted only when non-empty. Otherwise CardNUm stays empty
            // and the length check below returns false.
            if (Convert.ToString(dtbl.Rows[k - 1]["CC_Number"]).Length != 0)
            {
                //decrypt    
                CardNUm = des.Decrypt(Convert.ToString(dtbl.Rows[k - 1]["CC_Number"]));
            }
            // For example, a 16-character number with a 4-character expiry returns true. A
            // 3-character expiry returns false even when the number is valid.
            if (CardNUm.Length > 10 && Expdate.Length > 3)
                result = true;

            return result;
        }

        /// <summary>
        /// Places the fixed order-page buttons on a grid of btWidth by btHeight cells with its
        /// origin at topLeftx/topLefty, then calls ButtonLangue to set their captions. Coordinates
        /// are relative to each control's own container.
        /// </summary>
        void ButtonInitList_old()
        {
            // Right-aligns palPrice: form width, minus a 15-pixel margin, minus topLeftx, minus
            // its own width. Its top is row btRowNum-7 raised by 2 pixels. With btRowNum 11,
            // btHeight 60 and topLefty 10, the top is 10+240-2 = 248.
            palPrice.Left = CNN.WinFormWidth - 15 - topLeftx - palPrice.Width;
            palPrice.Top = topLefty + btHeight * (btRowNum - 7) - 2;

            // btExit takes the last grid row (btRowNum-1) at the same right-aligned column as
            // BtLang, which sits at row btRowNum-8.
            btExit.Left = CNN.WinFormWidth - 15 - btWidth - topLeftx;
            btExit.Top = topLefty + btHeight * (btRowNum - 1);
            btExit.Width = btWidth;
            btExit.Height = btHeight;

            BtLang.Left = CNN.WinFormWidth - 15 - btWidth - topLeftx;
            BtLang.Top = topLefty + btHeight * (btRowNum - 8);
            BtLang.Width = btWidth;
            BtLang.Height = btHeight;

            // bnspecial, bnsendall and bnCustomer share row btRowNum-4 in columns 0, 1 and 2.
            bnspecial.Left = topLeftx;
            bnspecial.Top = topLefty + btHeight * (btRowNum - 4);
            bnspecial.Width = btWidth;
            bnspecial.Height = btHeight;

            bnsendall.Left = topLeftx + btWidth;
            bnsendall.Top = topLefty + btHeight * (btRowNum - 4);
            bnsendall.Width = btWidth;
            bnsendall.Height = btHeight;

            bnCustomer.Left = topLeftx + 2 * btWidth;
            bnCustomer.Top = topLefty + btHeight * (btRowNum - 4);
            bnCustomer.Width = btWidth;
            bnCustomer.Height = btHeight;

            BtAddOne.Left = 0;
            BtAddOne.Top = 0;
            // btWidth is an int, so the division truncates before the doubling. For example,
            // 100/3*2 gives 33*2 = 66.
            BtAddOne.Width = Convert.ToInt32(btWidth / 3 * 2);
            BtAddOne.Height = btHeight;

            // BtMinsOne sits immediately right of BtAddOne at the same width, so the pair spans
            // four thirds of a cell.
            BtMinsOne.Left = BtAddOne.Width;
            BtMinsOne.Top = 0;
            BtMinsOne.Width = BtAddOne.Width;
            BtMinsOne.Height = btHeight;

            // bnUp and bndn receive the same rectangle, one row down and as wide as Pnlist minus
            // palPrice.
            bnUp.Left = 0;
            bnUp.Top = BtAddOne.Height;
            bnUp.Width = Pnlist.Width - palPrice.Width;
            bnUp.Height = btHeight;

            bndn.Left = 0;
            bndn.Top = BtAddOne.Height;
            bndn.Width = Pnlist.Width - palPrice.Width;
            bndn.Height = btHeight;


            // The 4-pixel spaceHeight gap shifts every row of the button block below.
            int spaceHeight = 4;
            // This column 0 block holds rows 1 to 3. Column 1 (from bnAddSpDish) holds rows 0 to
            // 3, and column 2 (from bnChangeOrderType) holds rows 2 and 3.
            bnSpSpecial.Left = 0;
            bnSpSpecial.Top = btHeight + spaceHeight;
            bnSpSpecial.Width = btWidth;
            bnSpSpecial.Height = btHeight;

            btnDelete.Left = 0;
            btnDelete.Top = btHeight * 2 + spaceHeight;
            btnDelete.Width = btWidth;
            btnDelete.Height = btHeight;

            bnPrtCheck.Left = 0;
            bnPrtCheck.Top = btHeight * 3 + spaceHeight;
            bnPrtCheck.Width = btWidth;
            bnPrtCheck.Height = btHeight;


            bnAddSpDish.Left = btWidth;
            bnAddSpDish.Top = spaceHeight;
            bnAddSpDish.Width = btWidth;
            bnAddSpDish.Height = btHeight;

            btnSubst.Left = btWidth;
            btnSubst.Top = btHeight + spaceHeight;
            btnSubst.Width = btWidth;
            btnSubst.Height = btHeight;

            btnPay.Left = btWidth;
            btnPay.Top = btHeight * 2 + spaceHeight;
            btnPay.Width = btWidth;
            btnPay.Height = btHeight;

            btOphide.Left = btWidth;
            btOphide.Top = btHeight * 3 + spaceHeight;
            btOphide.Width = btWidth;
            btOphide.Height = btHeight;


            // Buttons in the third column are 2 pixels narrower than a cell.
            bnChangeOrderType.Left = btWidth * 2;
            bnChangeOrderType.Top = btHeight * 2 + spaceHeight;
            bnChangeOrderType.Width = btWidth - 2;
            bnChangeOrderType.Height = btHeight;

            btnPrint.Left = btWidth * 2;
            btnPrint.Top = btHeight * 3 + spaceHeight;
            btnPrint.Width = btWidth - 2;
            btnPrint.Height = btHeight;


            // bnShowSp, bnSplitPackager and BtSchedulePrint take the same coordinates as
            // bnSpSpecial, btnDelete and bnPrtCheck. bnReall takes column 2, row 1.
            bnShowSp.Left = 0;
            bnShowSp.Top = btHeight + spaceHeight;
            bnShowSp.Width = btWidth;
            bnShowSp.Height = btHeight;

            bnSplitPackager.Left = 0;
            bnSplitPackager.Top = btHeight * 2 + spaceHeight;
            bnSplitPackager.Width = btWidth;
            bnSplitPackager.Height = btHeight;

            BtSchedulePrint.Left = 0;
            BtSchedulePrint.Top = btHeight * 3 + spaceHeight;
            BtSchedulePrint.Width = btWidth;
            BtSchedulePrint.Height = btHeight;

            bnReall.Left = btWidth * 2;
            bnReall.Top = btHeight + spaceHeight;
            bnReall.Width = btWidth - 2;
            bnReall.Height = btHeight;

            // palQcash is pinned 5 pixels from the left, with its bottom edge at the form height
            // minus topLefty and padding.
            palQcash.Left = 5;
            palQcash.Top = this.Height - palQcash.Height - topLefty - padding;

            ButtonLangue();
        }

        /// <summary>
        /// Computes the section grid from the room table: the row count is capped at CNN.maxSection
        /// and rounded up to full rows of sectionCols. It then sizes palSection and either rebuilds
        /// its "Section"+index radio buttons (MenuShowStyle 1) or repositions existing ones and
        /// hides the surplus. It sets sectionNum, sectionRows and the btCata cell size that CataRD
        /// relies on.
        /// </summary>
        void SectionRD()
        {
            // In MenuShowStyle 1, sections and categories share the configured category column
            // count, so both grids line up column for column.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                CataCols = CNN.CataCols;
                sectionCols = CNN.CataCols;
            }
            int t2 = CNN.roomdatatable.Rows.Count;

            // Rooms beyond CNN.maxSection get no button.
            if (t2 > CNN.maxSection)
                t2 = CNN.maxSection;


            // A count that is not a multiple of sectionCols is raised to the next multiple. For
            // example, 5 sections with 4 columns becomes 8, so the integer division below gives
            // 2 rows.
            if (t2 % sectionCols != 0)
            {
                // After this, t2 is 0 or an exact multiple of sectionCols.
                t2 += sectionCols - t2 % sectionCols;
            }
            // t2 of 0 or 1 gives no section rows. With sectionCols 1, a single room stays at t2 =
            // 1 and the strip gets zero height. With sectionCols 4, a single room rounds to 4 and
            // gives 1 row.
            sectionRows = (t2 < 2) ? 0 : 1;

            // Only counts beyond one full row use the division. For example, 8 sections with 4
            // columns gives 2 rows. Exactly sectionCols keeps the 1 set above.
            if (t2 >= (sectionCols + 1))
            {
                sectionRows = t2 / sectionCols;
            }
            // sectionNum keeps the rounded count, which CataRD compares against 1 to decide
            // whether the section strip is present.
            sectionNum = t2;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                // Cell size is palShow divided into the configured grid. For example, a
                // 660-pixel-high palShow with 11 rows gives 60-pixel cells.
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);

                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    // Right-aligns the section strip inside palShow, offset by its sectionCols
                    // cells.
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }

            // With at most one section, the strip collapses and categories move to the top.
            // palSection's height still becomes zero below because sectionRows is 0.
            if (t2 <= 1)
            {
                palSection.Width = 0;
                palSection.Top = 0;
                // Category and menu columns widen to btColNum only when categories were already
                // multi-column.
                if (CataCols > 1)
                {
                    MenuCols = CNN.btColNum;
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1)
                    CataRows = CNN.CataRows;
                palCata.Top = palSection.Top;
                // Style 1 lets the category panel fill palShow. Otherwise it spans CataRows rows
                // of btHeight.
                palCata.Height = btHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1)
                    palCata.Height = palShow.Height;
            }
            palSection.Top = 0;
            palSection.Width = btCataWidth * sectionCols;
            palSection.Height = btCataHeight * sectionRows;

            // Style 1 discards the old section buttons and creates new radio buttons, so any
            // handlers attached to the old ones are not carried over.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Controls.Clear();
                // cols is below sectionCols only when t2 is 0. In that case one full row of empty
                // buttons is still created.
                int cols = t2;
                if (cols < sectionCols)
                    cols = sectionCols;
                for (int i = 0; i < cols; i++)
                {
                    // Button i goes to column i % sectionCols and row i / sectionCols (already
                    // integer division, so Floor changes nothing). With 4 columns, i = 5 lands at
                    // column 1, row 1.
                    int t5 = (i % sectionCols) * btCataWidth;
                    int t6 = Convert.ToInt32(Math.Floor((double)(i / sectionCols)) * btCataHeight);
                    RadioButton bn = new RadioButton();
                    bn.BackColor = sectionBgcolor;
                    bn.SetMyRadioButton("Section" + i.ToString(), String.Empty, t5, t6, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    bn.TextAlign = ContentAlignment.MiddleCenter;
                    palSection.Controls.Add(bn);
                }
            }
            else
            {
                int cols = t2;
                if (cols < sectionCols)
                    cols = sectionCols;
                for (int i = 0; i < cols; i++)
                {
                    int t5 = (i % sectionCols) * btCataWidth;
                    int t6 = Convert.ToInt32(Math.Floor((double)(i / sectionCols)) * btCataHeight);
                    // Searches the whole form, including nested containers, for an existing
                    // "Section"+index control. Indices with no such control are skipped.
                    var foundControls = this.Controls.Find("Section" + i.ToString(), true);
                    if (foundControls.Length > 0)
                    {
                        RadioButton bn = (RadioButton)foundControls[0];
                        bn.SetMyRadioButton("Section" + i.ToString(), String.Empty, t5, t6, btCataWidth, btCataHeight, i, FlatStyle.Standard, sectionFont);
                    }
                }

                // Hides section buttons from index cols up to the panel's control count, so rooms
                // removed since the last layout leave no visible button.
                for (int i = cols; i < palSection.Controls.Count; i++)
                {
                    var foundControls = this.Controls.Find("Section" + i.ToString(), true);
                    if (foundControls.Length > 0)
                    {
                        RadioButton bn = (RadioButton)foundControls[0];
                        bn.Visible = false;
                    }
                }
            }
        }
        /// <summary>
        /// Repeats SectionRD's counting and panel sizing without creating, moving or hiding any
        /// section buttons, so the two must be kept in step when the layout rules change. Unlike
        /// SectionRD, palCata.Top takes palSection's current Top in the single-section case.
        /// </summary>
        void SectionRDClear()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                CataCols = CNN.CataCols;
                sectionCols = CNN.CataCols;
            }
            int t2 = CNN.roomdatatable.Rows.Count;

            if (t2 > CNN.maxSection)
                t2 = CNN.maxSection;
            if (t2 % sectionCols != 0)
            {
                t2 += sectionCols - t2 % sectionCols;
            }
            sectionRows = (t2 < 2) ? 0 : 1;

            if (t2 >= (sectionCols + 1))
            {
                sectionRows = t2 / sectionCols;
            }
            sectionNum = t2;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palSection.Left = 0;
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.CataRows);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32(palShow.Height / CNN.btRowNum);
                btCataWidth = Convert.ToInt32(palShow.Width / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    palSection.Left = 0;
                }
                else
                {
                    palSection.Left = palShow.Width - btCataWidth * sectionCols;
                }
            }

            if (t2 <= 1)
            {
                palSection.Width = 0;
                if (CataCols > 1)
                {
                    MenuCols = CNN.btColNum;
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1)
                    CataRows = CNN.CataRows;
                palCata.Top = palSection.Top;
                palCata.Height = btHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1)
                    palCata.Height = palShow.Height;

            }
            palSection.Top = 0;
            palSection.Width = btCataWidth * sectionCols;
            palSection.Height = btCataHeight * sectionRows;
        }

        /// <summary>
        /// Sizes and places the category panel directly below palSection, using the cell size,
        /// sectionRows and sectionNum left by SectionRD. It then builds or repositions the
        /// "Ca"+index radio buttons and places the previous and next category buttons in its bottom
        /// row.
        /// </summary>
        void CataRD()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                // In style 1, section rows are taken out of the configured category rows. For
                // example, CataRows 8 with 2 section rows leaves 6 category rows.
                if (sectionRows > 0 && sectionNum > 1)
                    CataRows = CataRows - sectionRows;
                // A one-column section layout forces two category columns in style 1.
                if (sectionCols <= 1)
                    CataCols = 2;
            }

            palCata.Width = btCataWidth * CataCols;
            palCata.Height = btCataHeight * CataRows;
            // The category panel starts where the section panel ends, which is 0 when the strip
            // has zero height.
            palCata.Top = palSection.Height;
            // InterfaceStyle 1 mirrors the layout: sections and categories on the left and palMenu
            // on the right. Otherwise categories are right-aligned.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palSection.Left = 0;
                palCata.Left = 0;
                palMenu.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                palCata.Left = palShow.Width - palCata.Width;
            }

            // With at most one section, categories take the full height from the top of palShow.
            if (sectionNum <= 1)
            {

                palSection.Width = 0;
                CataRows = CNN.btRowNum;
                palCata.Top = palSection.Top;
                palCata.Height = btCataHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    CataRows = CNN.CataRows;
                    palCata.Height = palShow.Height;
                }


                // Style 0 with one section column reduces categories to a single-column strip at
                // the right edge of palShow.
                if (CNN.intConfig("MenuShowStyle") == 0 && sectionCols <= 1)
                {
                    palCata.Left = palShow.Width - btCataWidth;
                    CataCols = 1;
                }
                if (CNN.intConfig("MenuShowStyle") == 1 && sectionCols <= 1)
                {
                    CataCols = 2;
                }
                // DayOfWeek runs 0 for Sunday to 6 for Saturday. A category whose NotShowWeekDays
                // text contains today's digit is left out. For example, on Tuesday (2), a value of
                // "26" hides it.
                int weekday = Convert.ToInt32(DateTime.Today.DayOfWeek);
                DataRow[] foundrows = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + weekday.ToString().Trim() + "%') ");
                // With at most one visible category, or when all menu items fit on one page, the
                // category panel gets zero width.
                if (foundrows.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                    palCata.Width = 0;
            }
            // Style 1 rebuilds CataRows*CataCols buttons named "Ca"+index with index 10+i. For
            // example, 6 rows by 2 columns creates Ca0 to Ca11.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                palCata.Controls.Clear();
                for (int i = 0; i < (CataRows * CataCols); i++)
                {
                    int t5 = (i % CataCols) * btCataWidth;
                    int t6 = Convert.ToInt32(Math.Floor((double)(i / CataCols)) * btCataHeight);
                    RadioButton bn = new RadioButton();
                    bn.BackColor = catbuncolor;
                    bn.SetMyRadioButton("Ca" + i.ToString(), String.Empty, t5, t6, btCataWidth, btCataHeight, 10 + i, FlatStyle.Standard, cataFont);
                    bn.TextAlign = ContentAlignment.MiddleCenter;
                    palCata.Controls.Add(bn);
                }
            }
            else
            {
                // Precondition: for every index below palCata's control count there is a control
                // named "Ca"+index somewhere in the form. Buttons flow row by row across CataCols
                // columns.
                for (int i = 0; i < palCata.Controls.Count; i++)
                {
                    int t5 = (i % CataCols) * btCataWidth;
                    int t6 = Convert.ToInt32(Math.Floor((double)(i / CataCols)) * btCataHeight);

                    var foundControls = this.Controls.Find("Ca" + i.ToString(), true);
                    RadioButton bn = (RadioButton)foundControls[0];
                    bn.SetMyRadioButton("Ca" + i.ToString(), String.Empty, t5, t6, btCataWidth, btCataHeight, 10 + i, FlatStyle.Standard, cataFont);
                }
            }
            // Places previous and next in the last two cells of the bottom row. With CataCols 3
            // and 100-pixel cells, they sit at palCata.Left+100 and +200, one cell height above
            // the panel's bottom edge.
            bnpvcat.Left = palCata.Left + (CataCols - 2) * btCataWidth;
            bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight;

            bnnecat.Left = palCata.Left + (CataCols - 1) * btCataWidth;
            bnnecat.Top = palCata.Top + palCata.Height - btCataHeight;

            // In style 1 the paging buttons match a category cell. Otherwise they use the menu
            // button size.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                bnpvcat.Width = btCataWidth;
                bnpvcat.Height = btCataHeight;

                bnnecat.Width = btCataWidth;
                bnnecat.Height = btCataHeight;
            }
            else
            {
                bnpvcat.Width = btWidth;
                bnpvcat.Height = btHeight;

                bnnecat.Width = btWidth;
                bnnecat.Height = btHeight;
            }

            // A single category column has no room for two side-by-side buttons, so previous is
            // stacked above next in the last two rows.
            if (CataCols == 1)
            {
                bnpvcat.Left = palCata.Left;
                bnpvcat.Top = palCata.Top + palCata.Height - btCataHeight - btCataHeight;

                bnnecat.Left = palCata.Left;
                bnnecat.Top = palCata.Top + palCata.Height - btCataHeight;
            }
        }
        /// <summary>
        /// Blanks the text and tag of every category button, restores its colour and enables it.
        /// Each child of palCata is cast to RadioButton, so any other control type there throws
        /// InvalidCastException.
        /// </summary>
        void CataRDClear()
        {
            foreach (RadioButton Rbn in palCata.Controls)
            {
                Rbn.Text = String.Empty;
                Rbn.Tag = String.Empty;
                Rbn.BackColor = catbuncolor;
                Rbn.Enabled = true;
            }
        }

        /// <summary>
        /// Sizes palMenu for MenuCols by btRowNum buttons, widening btWidth when the category panel
        /// is hidden. It then creates or repositions btRowNum*MenuCols buttons named "bn"+index
        /// with index 30+i, hiding the panel while it does so. btWidth is a form field, so the
        /// widened value carries into every later layout that uses it.
        /// </summary>
        void SubMenuBt()
        {
            // Finds palMenu by name anywhere in the form and casts it to Panel.
            var foundControls = this.Controls.Find("palMenu", true);
            Control palPopup = (Panel)foundControls[0];

            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                palPopup.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                palPopup.Left = 0;
            }
            palPopup.Top = 0;
            palPopup.Width = btWidth * MenuCols;
            palPopup.Height = btRowNum * btHeight;
            // With at most one room, this applies the same category test as CataRD. When
            // categories are hidden, buttons widen to share palShow's full width, for example
            // 800/4 = 200 pixels each.
            if (CNN.roomdatatable.Rows.Count <= 1)
            {
                int weekday = Convert.ToInt32(DateTime.Today.DayOfWeek);
                DataRow[] foundrows = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + weekday.ToString().Trim() + "%') ");
                if (foundrows.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                {
                    btWidth = Convert.ToInt32(palShow.Width / MenuCols);
                    palPopup.Width = btWidth * MenuCols;
                }
            }
            // Vertical layout uses the larger of MenuRows and subMenuRows as its column height,
            // while the panel height follows subMenuRows.
            int rows = MenuRows;

            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                if (subMenuRows > MenuRows)
                {
                    rows = subMenuRows;
                }
                palPopup.Height = subMenuRows * btHeight;
            }

            // The panel stays hidden while buttons are added or moved and is shown again at the
            // end.
            palPopup.Visible = false;

            // Any grid other than 11 rows by 4 columns is rebuilt from new buttons. The 11-by-4
            // case reuses existing controls bn0 to bn43 by name.
            if (btRowNum != 11 || MenuCols != 4)
            {
                palPopup.Controls.Clear();
                int t3 = subMenuRows * MenuCols;
                for (int i = 0; i < (btRowNum * MenuCols); i++)
                {
                    int t5;
                    int t6;
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        // Vertical layout fills column by column and horizontal fills row by row.
                        // With rows 5, i = 7 goes to column 1, row 2 vertically. With MenuCols 4,
                        // it goes to column 3, row 1 horizontally.
                        t5 = Convert.ToInt32(Math.Floor((double)(i / rows)) * btWidth);
                        t6 = (i % rows) * btHeight;
                    }
                    else
                    {
                        t5 = (i % MenuCols) * btWidth;
                        t6 = Convert.ToInt32(Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    Button bn = new Button();
                    bn.BackColor = menuColor;
                    bn.SetMyButton("bn" + i.ToString(), String.Empty, t5, t6, btWidth, btHeight, 30 + i, FlatStyle.Standard, menuFont);
                    palPopup.Controls.Add(bn);
                }
            }
            else
            {
                for (int i = 0; i < (btRowNum * MenuCols); i++)
                {
                    int t5;
                    int t6;
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        t5 = Convert.ToInt32(Math.Floor((double)(i / rows)) * btWidth);
                        t6 = (i % rows) * btHeight;
                    }
                    else
                    {
                        t5 = (i % MenuCols) * btWidth;
                        t6 = Convert.ToInt32(Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    // Precondition: a control named "bn"+index exists for every index in the grid.
                    // A missing one makes the indexing throw.
                    var foundControls2 = this.Controls.Find("bn" + i.ToString(), true);
                    Button bn = (Button)foundControls2[0];
                    bn.SetMyButton("bn" + i.ToString(), String.Empty, t5, t6, btWidth, btHeight, 30 + i, FlatStyle.Standard, menuFont);
                }
            }

            // The paging buttons pick up the possibly widened btWidth.
            bnpvmenu.Width = btWidth;
            bnpvmenu.Height = btHeight;

            bnnemenu.Width = btWidth;
            bnnemenu.Height = btHeight;

            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;

            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;

            palPopup.Visible = true;

        }
        /// <summary>
        /// Resets only the menu-item part of palMenu, the buttons whose numeric suffix is below
        /// subMenuRows*MenuCols. The quick-special buttons after them are left untouched. Each
        /// child's name must be "bn" followed by digits, or int.Parse throws.
        /// </summary>
        void SubMenuBtClear()
        {
            var foundControls = this.Controls.Find("palMenu", true);
            foreach (Button bn in foundControls[0].Controls)
            {
                int num = int.Parse(bn.Name.Replace("bn", ""));
                if (num < (subMenuRows * MenuCols))
                {
                    bn.Text = String.Empty;
                    bn.Tag = String.Empty;
                    bn.BackColor = menuColor;
                }
            }
        }
        /// <summary>
        /// The complement of SubMenuBtClear: indices from subMenuRows*MenuCols upward are reset
        /// with the quick-special colour. With subMenuRows 8 and MenuCols 4, bn32 onward are
        /// cleared.
        /// </summary>
        void QSpecialBtClear()
        {
            var foundControls = this.Controls.Find("palMenu", true);

            foreach (Button bn in foundControls[0].Controls)
            {
                int num = int.Parse(bn.Name.Replace("bn", ""));
                if (num >= (subMenuRows * MenuCols))
                {
                    bn.Text = String.Empty;
                    bn.Tag = String.Empty;
                    bn.BackColor = quickSpColor;
                }
            }
        }

        /// <summary>
        /// Clears every button in the separate palQuickSp panel, with no index boundary.
        /// </summary>
        void QSpecialBtClear2()
        {
            var foundControls = this.Controls.Find("palQuickSp", true);

            foreach (Button bn in foundControls[0].Controls)
            {
                bn.Text = String.Empty;
                bn.Tag = String.Empty;
                bn.BackColor = quickSpColor;
            }
        }
        /// <summary>
        /// Sets visibility by OrderType and every caption through CNN.funcLang, so calling it again
        /// after a language switch relabels the page. The caption block runs inside a try with an
        /// empty catch, so an exception partway leaves later captions unchanged without any
        /// message.
        /// </summary>
        public void ButtonLangue()
        {
            // setOrderType2 runs first, before the visibility rules below read OrderType.
            setOrderType2(OrderType);
            // btTable and btMap are mutually exclusive: btTable for order types 1 and 4, btMap for
            // all others. LiteMode hides the map button as well.
            btTable.Visible = OrderType == 1 || OrderType == 4;
            btMap.Visible = OrderType != 1 && OrderType != 4;
            if (CNN.intConfig("LiteMode") == 1)
            {
                btMap.Visible = false;
            }
            // The customer picture shows only in the non-English mode and only while no customer
            // is set (cid == -1).
            pictCustomer.Visible = !CNN.enLang && cid == -1;

            if (cid == -1)
            {
                lbinfo.Text = CNN.funcLang("Customer Info");
            }

            try
            {
                BtLang.Text = CNN.funcLang("English/中文");

                // The exit button reads "Exit" when DefaultLoadPage is 0 or 2, and "Close"
                // otherwise.
                btExit.Text = (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close");

                bnUp.Text = "∧" + Environment.NewLine + CNN.funcLang("Prev Page");
                bndn.Text = CNN.funcLang("Next Page") + Environment.NewLine + "∨";

                btspecial.Text = CNN.funcLang("Modify");
                bnspecial.Text = CNN.funcLang("Modify");
                bnsendall.Text = CNN.funcLang("Send All");
                bnCustomer.Text = CNN.funcLang("Customer");
                bnSpSpecial.Text = CNN.funcLang("Split Dish");
                btnDelete.Text = CNN.funcLang("Delete");
                bnPrtCheck.Text = CNN.funcLang("Print Check");
                bnAddSpDish.Text = CNN.funcLang("Special Dish");

                btnSubst.Text = CNN.funcLang("SubStitute");
                btnPay.Text = CNN.funcLang("Pay");
                btCashdrawer.Text = CNN.funcLang("Open Cashdrawer");
                bnChangeOrderType.Text = CNN.funcLang("Change Order Type");
                btnPrint.Text = CNN.funcLang("Send Selected");
                btnQuick.Text = CNN.funcLang("Input");
                bnClear.Text = CNN.funcLang("Clear");
                ButtonQuickCasherInput.Text = CNN.funcLang("Input");
                bnShowSp.Text = CNN.funcLang("Show Special");

                // The split/packager button becomes an extra-charge button when a charge text and
                // a positive fixed or rate value are configured and the charge is not added
                // automatically on card payment. A positive OtherCharge is prefixed, for example
                // "2.5 " followed by the text.
                if (CNN.config("OtherChargeText").Length > 0 && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0) && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
                {
                    bnSplitPackager.BackColor = Color.GreenYellow;
                    if (OtherCharge > 0.0)
                    {
                        bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
                    }
                    else
                    {
                        bnSplitPackager.Text = CNN.config("OtherChargeText");
                    }
                }
                else
                {
                    bnSplitPackager.Text = CNN.Split_Name();
                }

                // An unsaved order (OrderID -1) or one with no detail rows offers "Send and
                // Print". Otherwise the button reprints.
                if (OrderID == -1 || OrderDetailDataTable.Rows.Count == 0)
                {
                    bnReall.Text = CNN.funcLang("Send and Print");
                }
                else
                {
                    bnReall.Text = CNN.funcLang("Order RePrint");
                }


                ltSubtotal.Text = CNN.funcLang("Subtotal");
                ltTax.Text = CNN.funcLang("Tax");
                // A configured tip label replaces the default and is still passed through
                // funcLang.
                if (CNN.config("TextForTip").Length > 0)
                {
                    ltTip.Text = CNN.funcLang(CNN.config("TextForTip"));
                }
                else
                {
                    ltTip.Text = CNN.funcLang("Tip");
                }

                ltDisc.Text = CNN.funcLang("Discount");
                ltdcharge.Text = CNN.funcLang("Deli charge");
                ltTotal.Text = CNN.funcLang("Total");
                lbQcash.Text = CNN.funcLang("Special Fee");
                btQuickCashier.Text = CNN.funcLang("Quick Cashier");
                ButtonQuickCasherInput.Text = CNN.funcLang("Quick Cashier");
                btQinput.Text = CNN.funcLang("Quick Input");
                lbQinput.Text = CNN.funcLang("Quick Input");

                btOp.Text = CNN.funcLang("Opreate");

                btNewOrder.Text = CNN.funcLang("New Order");
                btOpenOrder.Text = CNN.funcLang("Open Order");


                btOphide.Text = CNN.funcLang("Hide");
                btQIHide.Text = CNN.funcLang("Hide");
                btQcHide.Text = CNN.funcLang("Hide");
                btdishhide.Text = CNN.funcLang("Hide");
                btdishclear.Text = CNN.funcLang("Clear Special");
                bnconfirm.Text = CNN.funcLang("Confirm");
                Button22.Text = CNN.funcLang("Cancel");

                label3.Text = CNN.funcLang("UnPaid");
                label2.Text = CNN.funcLang("Input Amount");
                chkReceipt.Text = CNN.funcLang("Print Receipt");

                btOrderType.Text = CNN.funcLang("Change Order Type");
                bnWaiter.Text = CNN.funcLang("Waiter");
                if (!CNN.boolConfig("HomeChangeToManageInOrderPage"))
                {
                    bnManage.Text = CNN.funcLang("Home");
                }
                else
                {
                    bnManage.Text = CNN.funcLang("System Management");
                }
                btMap.Text = CNN.funcLang("Map");
                bnKeyIn.Text = CNN.funcLang("Add New");
                btremove.Text = CNN.funcLang("Clear All");
                bnShowall.Text = CNN.funcLang("Show All");
                btSpHide.Text = CNN.funcLang("Hide");
                btnSpQuan.Text = CNN.funcLang("Sp Qty");
                btnSpPrice.Text = CNN.funcLang("Sp Price");
                btup.Text = CNN.funcLang("Up");
                btdn.Text = CNN.funcLang("Down");
                btTable.Text = CNN.funcLang("Table");
                btDellAllDish.Text = CNN.funcLang("Delete All Dishs");
                bnUseVIPCard.Text = CNN.funcLang("VIP Card");
                // The caption reflects the current login state, so it must be refreshed after the
                // cashier logs in or out.
                btnCashierLogin.Text = GlobalConstants.blnCashierLogin ? CNN.funcLang("Cashier Logout") : CNN.funcLang("Cashier Login");
                btTimeCard.Text = CNN.funcLang("Time Card");
                BtSchedulePrint.Text = CNN.funcLang("Schedule Print");
                btExtMenu.Text = CNN.funcLang("Extend Function");
                label5.Text = CNN.funcLang("Extend Function");
                btExthide.Text = CNN.funcLang("Hide");
                ckMultiSelect.Text = CNN.funcLang("Multi Select");

                btSendSelect.Text = CNN.funcLang("Send Select");
                btSaveOrder.Text = CNN.funcLang("Save Order");
                gbQSpTxt.Text = CNN.funcLang("Quick special Text");
                btKeyboard.Text = CNN.funcLang("Keyboard");
                btQSpTxt.Text = CNN.funcLang("Input");
                btSpFee.Text = CNN.funcLang("Special Item Fee");
                btSpFeeHide.Text = CNN.funcLang("Hide");
                gbSpFee.Text = CNN.funcLang("Special Item Fee");
                btCashPayOut.Text = CNN.funcLang("Cash Pay Out");
                btSplitOrder.Text = CNN.funcLang("Split Order");
                btSubOrderTag.Text = CNN.funcLang("Split Tag");
                button1.Text = CNN.funcLang("Remove Tag");
                btAllSplitTag.Text = CNN.funcLang("Split List");
                lbTagTotal.Text = CNN.funcLang("Total");
                lbDishName.Text = CNN.funcLang("Select Dish:");
                // Guest wording applies only to order type 1 when dishes are assigned to guests.
                // Every other case uses split-tag wording.
                if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest"))
                {
                    lbTagTxt.Text = CNN.funcLang("Guest Tag");
                    lbTagID.Text = CNN.funcLang("Guest ID:");
                }
                else
                {
                    lbTagTxt.Text = CNN.funcLang("Sub Split Tag");
                    lbTagID.Text = CNN.funcLang("Split Tag ID:");
                }
                btChangID.Text = CNN.funcLang("Change ID");
                btSubSplitTagHide.Text = CNN.funcLang("Hide");
                btnPrevPage.Text = CNN.funcLang("Prev Page");
                bnNextPage.Text = CNN.funcLang("Next Page");
                btRemoveTag.Text = CNN.funcLang("Remove Tag");
                spListHide.Text = CNN.funcLang("Hide");
                btDishDisc.Text = CNN.funcLang("Dish Discount");
                btFreeDish.Text = CNN.funcLang("Set Free");
                btUnFreeDish.Text = CNN.funcLang("UnFree");
                btSetQty.Text = CNN.funcLang("Enter Quantity");
                btSumDishQty.Text = CNN.funcLang("Sum Dish quantity");

                // Loads the order type table on first use so the loop below has rows to map.
                if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();

                // Row i of the order type table labels the control named OpButtens[20+i] (the
                // third row goes to OpButtens[22]), using enname or cnname by language. Disabled
                // types are hidden, and enabled ones keep their current visibility.
                DataRow[] foundRows = CNN.OrderTypeTB.Select();
                for (int i = 0; i < foundRows.Length; i++)
                {
                    string controlname = OpButtens[20 + i];
                    var foundControls = getControl(controlname);
                    if (foundControls.Length > 0)
                    {
                        foundControls[0].Text = CNN.enLang ? foundRows[i]["enname"].ToString() : foundRows[i]["cnname"].ToString();

                        if (!CNN.GetBoolean(foundRows[i]["isenable"]))
                            foundControls[0].Visible = false;
                    }
                }

                // Panels already open are refreshed by re-running their show routines, so their
                // contents pick up the new language.
                if (palSpFee.Visible)
                {
                    btSpFee_Click(null, null);
                }
                if (palSubSplitTag.Visible)
                {
                    showSplitTag();
                }
                // The employee dish caption is set only when that feature is enabled.
                if (CNN.boolConfig("EnableEmployeeDish")) btEmpDish.Text = CNN.funcLang("Employee Dish");
            }
            catch { }
        }
    }

}

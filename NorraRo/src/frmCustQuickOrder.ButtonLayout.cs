/*
 * Lays out the quick-order form's touch grids: a row of section radio buttons, a grid of category
 * radio buttons, a grid of menu item buttons, and the order list with its item, qty and price
 * columns. Cell sizes come from the show panel's size divided by configured row and column counts.
 * The MenuShowStyle and InterfaceStyle settings choose between building fresh controls and
 * repositioning existing named ones, and between left and right alignment. The section pass sets
 * sectionRows, sectionNum and the cell sizes that CataRD reads, so SectionRD or SectionRDClear has
 * to run first. PnlistBt computes the row sizes and row count that PnlistBk reuses, and the Clear
 * methods only reset text, tags and colors on buttons already built.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public partial class frmCustQuickOrder : Form
    {
        #region Qucick Function

        /// <summary>
        /// Sizes and places the section panel from the number of rooms in CNN.roomdatatable, capped
        /// at CNN.maxSection. With MenuShowStyle 1 it rebuilds the section radio buttons; otherwise
        /// it repositions the existing Section&lt;n&gt; controls and hides any surplus ones.
        /// </summary>
        private void SectionRD()
        {
            // MenuShowStyle 1 makes the section columns equal the category columns, so sections
            // and categories share one cell width.
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                CataCols = CNN.CataCols;
                sectionCols = CNN.CataCols;
            }
            int i = CNN.roomdatatable.Rows.Count;
            if (i > CNN.maxSection) i = CNN.maxSection;
            // Adds one to the count rather than rounding up to a multiple of sectionCols. Example
            // with 4 columns: 3 rooms give 4, 5 rooms give 6, and 1 room gives 2. Zero rooms stays
            // 0, and with a single column the count is never changed.
            if (i % sectionCols != 0)
            {
                i++;
            }
            // A single section (or none) gets no section row. Otherwise one row is used until the
            // count exceeds one row's worth. Example: 6 with 4 columns gives 2 rows.
            this.sectionRows = i < 2 ? 0 : 1;
            // Example: 3 rooms with 4 columns make i 4, which is below 5, so sectionRows stays 1.
            if (i >= this.sectionCols+1)
            {
                this.sectionRows = (i + this.sectionCols - 1) / this.sectionCols;
            }
            // sectionNum keeps the adjusted count; CataRD reads it to decide whether the section
            // panel is collapsed.
            this.sectionNum = i;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                this.palSection.Left = 0;
                // Each cell is the show panel divided by the category grid. Example: height 600
                // over 6 rows gives 100.
                this.btCataHeight = Convert.ToInt32((this.palShow.Height) / CNN.CataRows);
                this.btCataWidth = Convert.ToInt32((this.palShow.Width) / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32((this.palShow.Height) / CNN.btRowNum);
                btCataWidth = Convert.ToInt32((this.palShow.Width) / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    this.palSection.Left = 0;
                }
                else
                {
                    // Right-aligns the section panel so that its sectionCols cells end at the show
                    // panel's right edge.
                    this.palSection.Left = this.palShow.Width - this.btCataWidth * sectionCols;
                }
            }

            // Because of the increment above, this branch is reached only with zero rooms, or with
            // one room and a single section column.
            if (i <= 1)
            {
                this.palSection.Width = 0;
                this.palSection.Top = 0;
                // this is for 2 page;
                if (CataCols > 1)
                {
                    // Without a section row, the menu and category column counts both take the
                    // full btColNum.
                    MenuCols = CNN.btColNum;
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;

                this.palCata.Top = this.palSection.Top;
                // palCata gets btHeight times the rows here, except under MenuShowStyle 1, where
                // the next line gives it the whole show panel's height.
                this.palCata.Height = this.btHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1) this.palCata.Height = this.palShow.Height;
            }

            // These lines run for every count and set the panel's final size; with sectionRows 0
            // its height becomes 0.
            this.palSection.Top = 0;
            this.palSection.Width = this.btCataWidth *sectionCols;
            this.palSection.Height = this.btCataHeight * sectionRows;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                this.palSection.Controls.Clear();
                // At least one full row of cells is laid out, even when there are fewer sections
                // than columns.
                int SelfI = i;
                if (SelfI < sectionCols)
                    SelfI = sectionCols;
                for (int Si = 0; Si < SelfI; Si++)
                {
                    // The column is the index modulo sectionCols and the row is the integer
                    // quotient. Example: Si 5 with 4 columns gives x of one cell width and y of
                    // one cell height.
                    int x = Si % this.sectionCols * this.btCataWidth;
                    int y = Convert.ToInt32(Math.Floor((double)(Si / this.sectionCols)) * this.btCataHeight);
                    RadioButton rdbSection = new RadioButton();
                    rdbSection.BackColor = sectionBgcolor;
                    // Passes the name Section<n>, which the other branch finds again by name, with
                    // Si as the numeric argument.
                    Globals.SetMyRadioButton(rdbSection, "Section" + Si.ToString(), "",
                        x, y, btCataWidth, btCataHeight, Si,
                        FlatStyle.Standard, sectionFont);
                    rdbSection.TextAlign = ContentAlignment.MiddleCenter;
                    this.palSection.Controls.Add(rdbSection);
                }
            }
            else
            {
                int SelfI = i;
                if (SelfI < sectionCols)
                    SelfI = sectionCols;
                for (int Si = 0; Si < SelfI; Si++)
                {
                    int x = Si % this.sectionCols * this.btCataWidth;
                    int y = Convert.ToInt32(Math.Floor((double)(Si / this.sectionCols)) * this.btCataHeight);
                    // Controls.Find searches the whole form recursively, so the first match for
                    // Section<n> is used; a missing name is skipped.
                    Control[] ct = this.Controls.Find("Section" + Si.ToString(), true);
                    if (ct.Length > 0)
                    {
                        RadioButton rdbSection = (RadioButton)ct[0];
                        Globals.SetMyRadioButton(rdbSection, "Section" + Si.ToString(), "",
                             x, y, btCataWidth, btCataHeight, Si,
                             FlatStyle.Standard, sectionFont);
                    }
                }
                // Controls from index SelfI up to the panel's control count are hidden, not
                // removed, so they stay on the panel.
                for (int Si = SelfI; Si < this.palSection.Controls.Count; Si++)
                {
                    Control[] ct = this.Controls.Find("Section" + Si.ToString(), true);
                    if (ct.Length > 0)
                    {
                        RadioButton rdbSection = (RadioButton)ct[0];
                        rdbSection.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Repeats SectionRD's count and panel sizing but creates, moves and hides no section
        /// buttons. In the no-section case it also sets MenuCols from myCheckBox2's FillShapeType.
        /// </summary>
        private void SectionRDClear()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                CataCols = CNN.CataCols;
                sectionCols = CNN.CataCols;
            }
            int i = CNN.roomdatatable.Rows.Count;
            if (i > CNN.maxSection) i = CNN.maxSection;
            if (i % sectionCols != 0)
            {
                i++;
            }
            this.sectionRows = i < 2 ? 0 : 1;
            if (i >= this.sectionCols + 1)
            {
                this.sectionRows = (i + this.sectionCols - 1) / this.sectionCols;
            }
            this.sectionNum = i;

            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                this.palSection.Left = 0;
                this.btCataHeight = Convert.ToInt32((this.palShow.Height) / CNN.CataRows);
                this.btCataWidth = Convert.ToInt32((this.palShow.Width) / CNN.CataCols);
            }
            else
            {
                btCataHeight = Convert.ToInt32((this.palShow.Height) / CNN.btRowNum);
                btCataWidth = Convert.ToInt32((this.palShow.Width) / CNN.btColNum);
                if (CNN.intConfig("InterfaceStyle") == 1)
                {
                    this.palSection.Left = 0;
                }
                else
                {
                    this.palSection.Left = this.palShow.Width - this.btCataWidth * sectionCols;
                }
            }

            if (i <= 1)
            {
                this.palSection.Width = 0;
                if (CataCols > 1)
                {
                    // this is for 2 page;
                    if (this.myCheckBox2.FillShapeType==1)
                    {
                        this.MenuCols = 2;
                    }
                    else
                    {
                        // Example: btColNum 6 and CNN.CataCols 2 give MenuCols 4.
                        this.MenuCols = CNN.btColNum - CNN.CataCols;
                    }
                    CataCols = CNN.btColNum;
                }
                CataRows = CNN.btRowNum;
                if (CNN.intConfig("MenuShowStyle") == 1) CataRows = CNN.CataRows;

                this.palCata.Top = this.palSection.Top;
                this.palCata.Height = this.btHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1) this.palCata.Height = this.palShow.Height;
            }

            // As in SectionRD, these set the final size, with height 0 when sectionRows is 0.
            this.palSection.Top = 0;
            this.palSection.Width = this.btCataWidth * sectionCols;
            this.palSection.Height = this.btCataHeight * sectionRows;
        }

        /// <summary>
        /// Sizes and places the category panel below the section panel, then builds or repositions
        /// the category radio buttons and parks the previous and next category buttons in the
        /// bottom-right cells. It reads sectionRows, sectionNum, sectionCols and the cell sizes set
        /// by the section pass.
        /// </summary>
        private void CataRD()
        {
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                CataRows = CNN.CataRows;
                // Under MenuShowStyle 1 the section rows come out of the same row budget. Example:
                // 7 rows with 2 section rows leave 5 category rows.
                if (sectionRows > 0 && sectionNum > 1)
                    CataRows -= sectionRows;
                if(sectionCols<=1)
                    CataCols = 2;
            }
            this.palCata.Width = this.btCataWidth * CataCols;
            this.palCata.Height = this.btCataHeight * CataRows;
            // palCata starts directly under the section panel, whose height is 0 when there are no
            // section rows.
            this.palCata.Top = this.palSection.Height;
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                this.palSection.Left = 0;
                this.palCata.Left = 0;
                // InterfaceStyle 1 puts categories on the left and pushes the menu panel to the
                // right edge; other styles right-align palCata.
                this.palMenu.Left = this.palShow.Width - this.palMenu.Width;
            }
            else
            {
                this.palCata.Left = this.palShow.Width - this.palCata.Width;
            }
            // With at most one section, the category panel moves up to the section panel's top and
            // uses the full btRowNum rows.
            if (this.sectionNum <= 1)
            {
                this.palSection.Width = 0;
                CataRows = CNN.btRowNum;

                this.palCata.Top = this.palSection.Top;
                this.palCata.Height = this.btCataHeight * CataRows;
                if (CNN.intConfig("MenuShowStyle") == 1)
                {
                    CataRows = CNN.CataRows;
                    // This uses palShow.Height for the panel's height.
                    this.palCata.Height = this.palShow.Height;
                }
               

                if (CNN.intConfig("MenuShowStyle") == 0 && sectionCols<=1)
                {
                    // A single category column goes in the rightmost cell of the show panel.
                    this.palCata.Left = this.palShow.Width - this.btCataWidth;
                    this.CataCols = 1;
                }

                if (CNN.intConfig("MenuShowStyle") == 1 && sectionCols <= 1)
                {
                    this.CataCols = 2;
                }

                // DayOfWeek converts to 0 for Sunday through 6 for Saturday. The filter keeps
                // enabled categories with an ID above 0 whose NotShowWeekDays is null or lacks
                // today's digit.
                int day = Convert.ToInt32(DateTime.Today.DayOfWeek);
                DataRow[] Catarow = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + day.ToString().Trim() + "%') ");
                // With at most one visible category, or when ShowAllMenuOnOnePage is set, the
                // category panel gets zero width.
                if (Catarow.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                {
                    this.palCata.Width = 0;
                }
            }
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                this.palCata.Controls.Clear();
                // The panel is cleared first, then CataRows times CataCols buttons named Ca0, Ca1
                // and so on are created, with 10 + i as the numeric argument.
                for (int i = 0; i < CataRows * CataCols; i++)
                {
                    // Example with 2 columns: i 5 gives x of one cell width and y of two cell
                    // heights.
                    int x = i % CataCols * this.btCataWidth;
                    int y = Convert.ToInt32(Math.Floor((double)(i / this.CataCols)) * this.btCataHeight);
                    RadioButton rdbCa = new RadioButton();
                    rdbCa.BackColor = catbuncolor;
                    Globals.SetMyRadioButton(rdbCa, "Ca" + i.ToString(), "",
                        x, y, btCataWidth, btCataHeight, 10 + i,
                        FlatStyle.Standard, cataFont);
                    rdbCa.TextAlign = ContentAlignment.MiddleCenter;
                    this.palCata.Controls.Add(rdbCa);
                }
            }
            else
            {
                // Repositions the buttons already on palCata, looking each up by name. It expects
                // a RadioButton named Ca<i> for every index below the panel's control count; ct[0]
                // and the cast throw otherwise.
                for (int i = 0; i < this.palCata.Controls.Count; i++)
                {
                    int x = i % CataCols * this.btCataWidth;
                    int y = Convert.ToInt32(Math.Floor((double)(i / this.CataCols)) * this.btCataHeight);

                    Control[] ct = this.Controls.Find("Ca" + i.ToString(), true);
                    RadioButton rdbCa = (RadioButton)ct[0];
                    Globals.SetMyRadioButton(rdbCa, "Ca" + i.ToString(), "",
                        x, y, btCataWidth, btCataHeight, 10 + i,
                        FlatStyle.Standard, cataFont);
                }
            }

            // The previous and next buttons take the last two cells of the bottom row. Example:
            // palCata.Left 500, CataCols 3, cell width 100: previous at 600, next at 700.
            this.bnpvcat.Left = this.palCata.Left + (CataCols-2) * this.btCataWidth;
            this.bnpvcat.Top = this.palCata.Top + this.palCata.Height - this.btCataHeight;
            this.bnnecat.Left = this.palCata.Left + (CataCols-1) * this.btCataWidth;
            this.bnnecat.Top = this.palCata.Top + this.palCata.Height - this.btCataHeight;
            if (CNN.intConfig("MenuShowStyle") == 1)
            {
                this.bnpvcat.Width = this.btCataWidth;
                this.bnpvcat.Height = this.btCataHeight;
                this.bnnecat.Width = this.btCataWidth;
                this.bnnecat.Height = this.btCataHeight;
            }
            else
            {
                this.bnpvcat.Width = this.btCataWidth;
                this.bnpvcat.Height = this.btCataHeight;
                this.bnnecat.Width = this.btCataWidth;
                this.bnnecat.Height = this.btCataHeight;
            }

            // With one column the two buttons stack in that column, previous directly above next.
            if (CataCols == 1)
            {
                this.bnpvcat.Left = this.palCata.Left;
                this.bnpvcat.Top = this.palCata.Top + this.palCata.Height - this.btCataHeight - this.btCataHeight;
                this.bnnecat.Left = this.palCata.Left;
                this.bnnecat.Top = this.palCata.Top + this.palCata.Height - this.btCataHeight;
            }
            this.bnpvcat.Visible = false;
            this.bnnecat.Visible = false;
        }

        /// <summary>
        /// Blanks each category button's text and tag, restores the category color and re-enables
        /// it. Every child of palCata must be a RadioButton, or the cast throws.
        /// </summary>
        private void CataRDClear()
        {
            foreach (Control b in this.palCata.Controls)
            {
                ((RadioButton)b).Text = "";
                ((RadioButton)b).Tag = "";
                ((RadioButton)b).BackColor = catbuncolor;
                ((RadioButton)b).Enabled = true;
            }
        }

        /// <summary>
        /// Sizes palMenu and fills it with btRowNum times MenuCols buttons named bn0, bn1 and so
        /// on, with 30 + i as the numeric argument, either freshly built or repositioned. The panel
        /// is hidden while this runs and shown at the end.
        /// </summary>
        private void SubMenuBt()
        {
            // C[0] throws if no control named palMenu exists on the form.
            Control[] C = this.Controls.Find("palMenu", true);
            Control p1 = (Panel)(C[0]);
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                // InterfaceStyle 1 right-aligns the menu panel; other styles start it at the left
                // edge.
                p1.Left = this.palShow.Width - this.btWidth * MenuCols;
            }
            else p1.Left = 0;
            p1.Top = 0;
            p1.Width = this.btWidth * MenuCols;
            p1.Height = btRowNum * this.btHeight;
            // With at most one room and the category panel collapsed (same filter as CataRD), the
            // menu buttons widen to fill the show panel. Example: width 1000 over 4 columns gives
            // btWidth 250.
            if (CNN.roomdatatable.Rows.Count <= 1)
            {
                int day = Convert.ToInt32(DateTime.Today.DayOfWeek);
                DataRow[] Catarow = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + day.ToString().Trim() + "%') ");
                if (Catarow.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                {
                    this.btWidth = Convert.ToInt32((this.palShow.Width) / MenuCols);
                    p1.Width = this.btWidth * MenuCols;
                    if (CNN.intConfig("InterfaceStyle") == 1) p1.Left = this.palShow.Width - p1.Width;
                }
            }

            int SubMenuColsI = MenuCols;
            int SubMenuRowsI = MenuRows;
            // Vertical style fills buttons down each column. The row count used for that is the
            // larger of subMenuRows and MenuRows, while the panel height follows subMenuRows.
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                if (subMenuRows > MenuRows)
                {
                    SubMenuRowsI = subMenuRows;
                }

                p1.Height = subMenuRows * this.btHeight;
            }
            p1.Visible = false;
            // Buttons are rebuilt unless the grid is 11 rows by 4 columns and DefaultLoadPage is
            // not 5; in that case only the existing bn<n> controls are moved.
            if (btRowNum != 11 || MenuCols != 4 || CNN.DefaultLoadPage == 5)
            {
                p1.Controls.Clear();
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                    int x, y;
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        // Example with 5 rows: i 7 gives x of one button width and y of two button
                        // heights.
                        x = Convert.ToInt32(Math.Floor((double)(i / SubMenuRowsI)) * this.btWidth);
                        y = i % SubMenuRowsI * this.btHeight;
                    }
                    else
                    {
                        // Example with 4 columns: i 7 gives x of three button widths and y of one
                        // button height.
                        x = i % SubMenuColsI * this.btWidth;
                        y = Convert.ToInt32(Math.Floor((double)(i / SubMenuColsI)) * this.btHeight);
                    }
                    Button bt = new Button();
                    bt.BackColor = menuColor;
                    bt.Image = null;
                    Globals.SetMyButton(bt, "bn" + i.ToString(), "",
                        x, y, btWidth, btHeight, 30 + i,
                        FlatStyle.Standard, menuFont);
                    p1.Controls.Add(bt);
                }
            }
            else
            {
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                     int x, y;
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        x = Convert.ToInt32(Math.Floor((double)(i / SubMenuRowsI)) * this.btWidth);
                        y = i % SubMenuRowsI * this.btHeight;
                    }
                    else
                    {
                        x = i % SubMenuColsI * this.btWidth;
                        y = Convert.ToInt32(Math.Floor((double)(i / SubMenuColsI)) * this.btHeight);
                    }
                    // Expects a Button named bn<i> for every index in the grid; Bt[0] throws if
                    // one is missing.
                    Control[] Bt = this.Controls.Find("bn" + i.ToString(), true);
                    Button bt = (Button)(Bt[0]);
                    bt.Image = null;
                    Globals.SetMyButton(bt, "bn" + i.ToString(), "",
                        x, y, btWidth, btHeight, 30 + i,
                        FlatStyle.Standard, menuFont);

                }

            }

            // The menu and special-item paging buttons each take one menu cell and start hidden.
            this.bnpvmenu.Width = this.btWidth;
            this.bnpvmenu.Height = this.btHeight;
            this.bnnemenu.Width = this.btWidth;
            this.bnnemenu.Height = this.btHeight;
            this.bnpvmenu.Visible = false;
            this.bnnemenu.Visible = false;

            this.btnSpPrevPage.Width = this.btWidth;
            this.btnSpPrevPage.Height = this.btHeight;
            this.btnSpNextPage.Width = this.btWidth;
            this.btnSpNextPage.Height = this.btHeight;
            this.btnSpPrevPage.Visible = false;
            this.btnSpNextPage.Visible = false;

            // The panel becomes visible only after all of its buttons are placed.
            p1.Visible = true;
        }

        /// <summary>
        /// Resets the menu item part of palMenu: buttons whose number after bn is below subMenuRows
        /// times MenuCols. Example: 8 rows and 4 columns reset bn0 to bn31 and leave bn32 onward to
        /// QSpecialBtClear. Each child must be a Button named bn followed by digits, or the cast or
        /// int.Parse throws.
        /// </summary>
        private void SubMenuBtClear()
        {
            Control[] C = this.Controls.Find("palMenu", true);
            int i;
            foreach (Control b in C[0].Controls)
            {
                i = int.Parse(((Button)b).Name.Replace("bn", ""));
                if (i < (subMenuRows * MenuCols))
                {
                    ((Button)b).Text = "";
                    ((Button)b).Tag = "";
                    ((Button)b).BackColor = menuColor;
                    ((Button)b).Image = null;
                }
            }
        }

        /// <summary>
        /// Resets the rest of the same grid, buttons numbered subMenuRows times MenuCols or higher,
        /// giving them the quick special color. Unlike the menu reset, it leaves their images in
        /// place.
        /// </summary>
        private void QSpecialBtClear()
        {
            Control[] C = this.Controls.Find("palMenu", true);
            int i;
            foreach (Control b in C[0].Controls)
            {
                i = int.Parse(((Button)b).Name.Replace("bn", ""));
                if (i >= (subMenuRows * MenuCols))
                {
                    ((Button)b).Text = "";
                    ((Button)b).Tag = "";
                    ((Button)b).BackColor = quickSpColor;
                }
            }
        }
        /// <summary>
        /// Blanks the text and tag of every button on palQuickSp and gives it the quick special
        /// color; each child must be a Button.
        /// </summary>
        private void QSpecialBtClear2()
        {
            Control[] C = this.Controls.Find("palQuickSp", true);
            foreach (Control b in C[0].Controls)
            {
                ((Button)b).Text = "";
                ((Button)b).Tag = "";
                ((Button)b).BackColor = quickSpColor;
            }
        }

        public void ButtonLangue()
        {
            // OrderType indexes whichever array enLang selects, so it must be a valid index there.
            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[this.OrderType] : CNN.OrdertypesCn[this.OrderType];
            if (CNN.config("CustOrderTableID") != "" && OrderType == 1)
            {
                lbOrderType.Text += "(" + CNN.config("CustOrderTableID") + ")";
            }
            // The customer picture shows only when the language is not English and cid is -1.
            pictCustomer.Visible = (CNN.enLang || cid != -1) ? false : true;
            if (cid == -1)
            {
                lbinfo.Text = CNN.funcLang("Customer Info");
            }
            // Any exception in this block is swallowed, so captions after the failing line keep
            // their old text.
            try
            {
                // DefaultLoadPage 0 or 2 labels the button Exit; every other value labels it
                // Close.
                btExit.Text = (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
                bnUp.Text = "∧" + Globals.CRLF + CNN.funcLang("Prev Page");
                bndn.Text = CNN.funcLang("Next Page") + Globals.CRLF + "∨";
                bnsendall.Text = CNN.funcLang("Send All");
                ltSubtotal.Text = CNN.funcLang("Subtotal");
                ltTax.Text = CNN.funcLang("Tax");
                ltTip.Text = CNN.funcLang("Tip");
                ltDisc.Text = CNN.funcLang("Discount");
                ltdcharge.Text = CNN.funcLang("Deli charge");
                ltTotal.Text = CNN.funcLang("Total");
                btNewOrder.Text = CNN.funcLang("New Order");

                this.spListHide.Text = CNN.funcLang("Hide");
            }
            catch { }
        }
        /// <summary>
        /// Lays out the order list panel Pnlist, the price and cash panels and the scroll buttons
        /// around it, then fills Pnlist with a header row and as many item rows as fit. It sets
        /// iButtonHeight, iButtonWidth, HeightTitle and iButtonNum, which PnlistBk reads.
        /// </summary>
        private void PnlistBt()
        {
            this.Pnlist.Top = topLefty + 56;
            this.Pnlist.Left = paddingLeft;
            this.Pnlist.Width = this.palQcash.Width;
            // The list takes what is left of the form's height below its top, after the price
            // panel and two paddings.
            this.Pnlist.Height = CNN.WinFormHeight - this.palPrice.Height - this.Pnlist.Top - padding * 2;

            this.palPrice.Top = this.Pnlist.Top + this.Pnlist.Height;

            this.palQcash.Left = this.Pnlist.Left;
            this.palQcash.Top = this.palPrice.Top + palPrice.Height - topLefty - padding;

            bnUp.Left = this.Pnlist.Left;
            bndn.Left = this.Pnlist.Left;
            bnUp.Top = this.Pnlist.Top + this.Pnlist.Height + 2;
            bndn.Top = bnUp.Top + bnUp.Height + 1;

            lbinfo.Left = this.Pnlist.Left + this.Pnlist.Width - lbinfo.Width;
            // When the right-aligned info label would start left of topLeftx, it spans the full
            // list width instead.
            if (lbinfo.Left < topLeftx)
            {
                lbinfo.Left = this.Pnlist.Left;
                lbinfo.Width = this.Pnlist.Width;
            }

            this.pictCustomer.Top = lbinfo.Top + 6;
            // Shifts the picture left by the label text's length times the font size, as an
            // estimate of the text's width.
            this.pictCustomer.Left = this.Pnlist.Width - this.pictCustomer.Width - lbinfo.Text.Trim().Length * (int)CustomerFont.Size;

            this.palPrice.Left = this.Pnlist.Left + this.Pnlist.Width - palPrice.Width;

            iSpButtonHeight = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height);
            // Each row is two text lines tall plus 8 pixels, fitting the two-line "\r\n" text
            // given to the item buttons.
            iButtonHeight = iSpButtonHeight * 2 + 8;
            // The item column is the list width minus the qty and price columns and 2 pixels.
            iButtonWidth = this.Pnlist.Width - 2 - this.WidthPrice - this.WidthQty;
            HeightTitle = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height) + 4;

            // Counts the whole rows that fit under the header. Example: height 500, header 24 and
            // row 50 give 476 / 50 = 9 rows.
            iButtonNum = Convert.ToInt32((this.Pnlist.Height - HeightTitle) / iButtonHeight);
            this.Pnlist.Controls.Clear();

            Label lb5 = new Label();
            lb5.BackColor = color2;
            // Header labels are Title, Qty and Price with 79 as the numeric argument; each row
            // adds Me<i>, Qty<i> and Price<i> with 80 + i, 5000 + i and 6000 + i.
            Globals.SetMyLabel(lb5, "Title", CNN.funcLang("Menu"), 1, 0,
                      iButtonWidth, HeightTitle, 79,
                      FlatStyle.Flat, OrderMenuFont);
            lb5.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb5);

            Label lb6 = new Label();
            lb6.BackColor = color2;
            Globals.SetMyLabel(lb6, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0,
                        this.WidthQty, HeightTitle, 79,
                        FlatStyle.Flat, OrderMenuFont);
            lb6.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb6);

            Label lb7 = new Label();
            lb7.BackColor = color2;
            Globals.SetMyLabel(lb7, "Price", CNN.funcLang("Price"), iButtonWidth + this.WidthQty, 0,
                       this.WidthPrice, HeightTitle, 79,
                       FlatStyle.Flat, OrderMenuFont);
            lb7.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb7);

            


            int x1 = 1;
            int y1;
            for (int i = 0; i < this.iButtonNum; i++)
            {
                // Example: header 24 and row height 50 put row 2 at y 124.
                y1 = i * iButtonHeight + HeightTitle;
                Button bnm = new Button();
                bnm.BackColor = color2;
                Globals.SetMyButton(bnm, "Me" + i.ToString(), "\r\n",
                      x1, y1, this.iButtonWidth, iButtonHeight, 80 + i,
                      FlatStyle.Flat, OrderMenuFont);
                bnm.TextAlign = ContentAlignment.TopLeft;

                Pnlist.Controls.Add(bnm);

                Button bnm2 = new Button();
                bnm2.BackColor = color2;
                Globals.SetMyButton(bnm2, "Qty" + i.ToString(), "",
                      x1 + this.iButtonWidth, y1, this.WidthQty, iButtonHeight, 5000 + i,
                      FlatStyle.Flat, OrderMenuFont);
                bnm2.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(bnm2);

                Button bnm3 = new Button();
                bnm3.BackColor = color2;
                Globals.SetMyButton(bnm3, "Price" + i.ToString(), "",
                      x1 + this.iButtonWidth + this.WidthQty, y1, this.WidthPrice, iButtonHeight, 6000 + i,
                      FlatStyle.Flat, OrderMenuFont);
                bnm3.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(bnm3);
            }
        }

        /// <summary>
        /// Builds the same header and rows on PnListbk at Pnlist's position and size, using the
        /// widths, heights and row count from PnlistBt, so PnlistBt has to run first.
        /// </summary>
        private void PnlistBk()
        {
            this.PnListbk.Top = this.Pnlist.Top;
            this.PnListbk.Left = this.Pnlist.Left;
            this.PnListbk.Width = this.Pnlist.Width;
            this.PnListbk.Height = this.Pnlist.Height;
            this.PnListbk.Controls.Clear();

            Label lb5 = new Label();
            lb5.BackColor = color2;
            Globals.SetMyLabel(lb5, "Title", CNN.funcLang("Menu"), 1, 0,
                      iButtonWidth, HeightTitle, 79,
                      FlatStyle.Flat, OrderMenuFont);
            lb5.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb5);

            Label lb6 = new Label();
            lb6.BackColor = color2;
            Globals.SetMyLabel(lb6, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0,
                       this.WidthQty, HeightTitle, 79,
                       FlatStyle.Flat, OrderMenuFont);
            lb6.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb6);

            Label lb7 = new Label();
            lb7.BackColor = color2;
            Globals.SetMyLabel(lb7, "Price", CNN.funcLang("Price"), iButtonWidth + this.WidthQty, 0,
                       this.WidthPrice, HeightTitle, 79,
                       FlatStyle.Flat, OrderMenuFont);
            lb7.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb7);

            int x1 = 1;
            int y1;
            for (int i = 0; i < this.iButtonNum; i++)
            {
                y1 = i * iButtonHeight + HeightTitle;
                Button bnm = new Button();
                bnm.BackColor = color2;
                Globals.SetMyButton(bnm, "Me" + i.ToString(), "\r\n",
                      x1, y1, this.iButtonWidth, iButtonHeight, 80 + i,
                      FlatStyle.Flat, OrderMenuFont);
                bnm.TextAlign = ContentAlignment.TopLeft;

                // MenuListStyle 1 stretches the item button over all three columns and adds no qty
                // or price buttons. Style 0 adds them; any other value keeps the narrow item
                // button without them.
                if (CNN.intConfig("MenuListStyle") == 1)
                {
                    bnm.Width = iButtonWidth + WidthQty + WidthPrice;
                }
                PnListbk.Controls.Add(bnm);

                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    Button bnm2 = new Button();
                    bnm2.BackColor = color2;
                    Globals.SetMyButton(bnm2, "Qty" + i.ToString(), "",
                          x1 + this.iButtonWidth, y1, this.WidthQty, iButtonHeight, 5000 + i,
                          FlatStyle.Flat, OrderMenuFont);
                    bnm2.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(bnm2);

                    Button bnm3 = new Button();
                    bnm3.BackColor = color2;
                    Globals.SetMyButton(bnm3, "Price" + i.ToString(), "",
                          x1 + this.iButtonWidth + this.WidthQty, y1, this.WidthPrice, iButtonHeight, 6000 + i,
                          FlatStyle.Flat, OrderMenuFont);
                    bnm3.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(bnm3);
                }
            }
        }

        /// <summary>
        /// Returns true when the text, measured in the given font, is wider than ShowWidth less a
        /// 25-pixel margin. Example: ShowWidth 200 and a 180-pixel text give 180 &gt; 175, so true.
        /// </summary>
        private bool ShowLeng(string str, Font strFont, int ShowWidth)
        {
            Graphics g = this.CreateGraphics();
            SizeF sizeF = g.MeasureString(str, strFont);
            g.Dispose();
            return sizeF.Width > (ShowWidth - 25);
        }
        #endregion
    }
}

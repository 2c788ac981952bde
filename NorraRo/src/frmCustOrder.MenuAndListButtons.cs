/*
 * Lays out the order form's button areas: the menu button grid inside palMenu, the order list grid
 * in Pnlist and its copy in PnListbk, plus the translated captions. SubMenuBt either rebuilds the
 * bn0, bn1… buttons or repositions the existing ones, using the shared fields btWidth, btHeight,
 * MenuCols and the row counts. The clear helpers then split those bnN buttons by index: below
 * subMenuRows*MenuCols is the submenu block, and at or above it is the quick-special block.
 * PnlistBt measures the order font to work out row height, title height and row count, stores them
 * in fields, and builds a title row plus Me/Qty/Price button rows. PnlistBk reuses those stored
 * fields, so PnlistBt must run before it.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public partial class frmCustOrder : Form
    {
        #region Window components designer generated code
        /// <summary>Submain menu button</summary> 
        private void SubMenuBt()
        {
            // Finds palMenu by name anywhere in the control tree; cs[0] assumes the panel exists.
            Control[] cs = Controls.Find("palMenu", true);
            Control cs0 = ((Panel)cs[0]);

            // With InterfaceStyle 1 the menu panel sits flush against the right edge of palShow;
            // otherwise it sits at the left edge.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                cs0.Left = palShow.Width - palMenu.Width;
            }
            else
            {
                cs0.Left = 0;
            }
            cs0.Top = 0;
            cs0.Width = btWidth * MenuCols;
            cs0.Height = btRowNum * btHeight;

            // The menu is widened only when the room table has at most one row.
            if (CNN.roomdatatable.Rows.Count <= 1)
            {
                int iDayofWeek = Convert.ToInt32(DateTime.Today.DayOfWeek);
                // Day numbers come from DayOfWeek, where Sunday is 0 and Saturday is 6. On a
                // Wednesday, for example, any enabled category whose NotShowWeekDays text contains
                // '3' is filtered out.
                DataRow[] ds = CNN.menucattable.Select(" disabled=0 and menucatagoryID >0 and (NotShowWeekDays is null or  NotShowWeekDays Not Like '%" + iDayofWeek.ToString().Trim() + "%') ");
                if (ds.Length <= 1 || CNN.boolConfig("ShowAllMenuOnOnePage"))
                {
                    // Spreads the columns across the whole of palShow. Integer division drops the
                    // remainder: palShow width 810 with 4 columns gives btWidth 202 and a panel
                    // width of 808.
                    btWidth = Convert.ToInt32(palShow.Width / MenuCols);
                    cs0.Width = btWidth * MenuCols;
                };
            }
            // In vertical style the column height used is the larger of MenuRows and subMenuRows.
            int MenuRows2 = MenuRows;
            if (CNN.boolConfig("VerticalStyleMenu"))
            {
                if (subMenuRows > MenuRows) MenuRows2 = subMenuRows;
                cs0.Height = subMenuRows * btHeight;
            }
            // The panel is hidden while its buttons are rebuilt or moved, and it is shown again at
            // the end of the method.
            cs0.Visible = false;
            if (btRowNum != 11 || MenuCols != 4 || CNN.DefaultLoadPage == 5)  //不相等时，重画菜单
            {
                // Rebuild path: every old button is dropped and btRowNum*MenuCols new ones are
                // created, named bn0 upward in order.
                cs0.Controls.Clear();

                int iTop, iLeft;
                int tmpi = subMenuRows * MenuCols;
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        // Vertical style fills the grid column by column. With MenuRows2 = 5,
                        // button 7 lands in column 1, row 2. The division is already integer, so
                        // Floor does not change the result.
                        iLeft = Convert.ToInt32(System.Math.Floor((double)(i / MenuRows2)) * btWidth);
                        iTop = ((int)(i % MenuRows2)) * btHeight;
                    }
                    else
                    {
                        // Horizontal style fills the grid row by row. With 4 columns and 60-pixel
                        // rows, button 9 lands at left 1*btWidth and top 2*60 = 120.
                        iLeft = ((int)(i % MenuCols)) * btWidth;
                        iTop = Convert.ToInt32(System.Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    Button b = new Button();
                    b.BackColor = this.menuColor;
                    b.Image = null;
                    // Each button's name bn plus its index is what the clear helpers later parse,
                    // so the names must stay in this form.
                    Globals.SetMyButton(b, "bn" + i.ToString(), "", iLeft, iTop, this.btWidth, this.btHeight,
                        30 + i, FlatStyle.Standard, this.menuFont);
                    cs0.Controls.Add(b);
                }
            }
            else
            {
                // Reuse path: the buttons are not recreated. bn0 to bnN must already exist from an
                // earlier rebuild, or cs1[0] fails.
                for (int i = 0; i < btRowNum * MenuCols; i++)
                {
                    int iTop, iLeft;

                    if (CNN.boolConfig("VerticalStyleMenu"))
                    {
                        iLeft = Convert.ToInt32(System.Math.Floor((double)(i / MenuRows2)) * btWidth);
                        iTop = ((int)(i % MenuRows2)) * btHeight;
                    }
                    else
                    {
                        iLeft = ((int)(i % MenuCols)) * btWidth;
                        iTop = Convert.ToInt32(System.Math.Floor((double)(i / MenuCols)) * btHeight);
                    }

                    Control[] cs1 = Controls.Find("bn" + i.ToString(), true);
                    Button b = ((Button)cs1[0]);
                    b.Image = null;
                    Globals.SetMyButton(b, "bn" + i.ToString(), "", iLeft, iTop, this.btWidth, this.btHeight,
                        30 + i, FlatStyle.Standard, this.menuFont);
                }
            }
            // The page navigation buttons take the current cell size and start hidden.
            bnpvmenu.Width = btWidth;
            bnpvmenu.Height = btHeight;
            bnnemenu.Width = btWidth;
            bnnemenu.Height = btHeight;
            bnpvmenu.Visible = false;
            bnnemenu.Visible = false;

            btnSpPrevPage.Width = btWidth;
            btnSpPrevPage.Height = btHeight;
            btnSpNextPage.Width = btWidth;
            btnSpNextPage.Height = btHeight;
            btnSpPrevPage.Visible = false;
            btnSpNextPage.Visible = false;

            cs0.Visible = true;
        }
        /// <summary>
        /// Blanks text, tag and image for the submenu block only. For example, with subMenuRows 3
        /// and 4 columns, bn0 to bn11 are reset to menuColor.
        /// </summary>
        private void SubMenuBtClear()
        {
            Control[] cs = Controls.Find("palMenu", true);
            foreach (Control c in cs[0].Controls)
            {
                // Every child of palMenu must be a Button named bn followed by a number; anything
                // else fails the cast or the parse.
                int i = int.Parse(((Button)c).Name.Replace("bn", ""));
                if (i < subMenuRows * MenuCols)
                {
                    ((Button)c).Text = "";
                    ((Button)c).Tag = "";
                    ((Button)c).BackColor = menuColor;
                    ((Button)c).Image = null;
                }
            }
        }
        /// <summary>
        /// Complement of SubMenuBtClear: resets buttons with an index of at least
        /// subMenuRows*MenuCols to quickSpColor and leaves their images unchanged.
        /// </summary>
        private void QSpecialBtClear()
        {
            Control[] cs = Controls.Find("palMenu", true);
            foreach (Control c in cs[0].Controls)
            {
                int i = int.Parse(((Button)c).Name.Replace("bn", ""));
                if (i >= subMenuRows * MenuCols)
                {
                    ((Button)c).Text = "";
                    ((Button)c).Tag = "";
                    ((Button)c).BackColor = quickSpColor;
                }
            }
        }
        /// <summary>
        /// Resets every child of palQuickSp without checking indices, so that panel must contain
        /// only buttons.
        /// </summary>
        private void QSpecialBtClear2()
        {
            Control[] cs = Controls.Find("palQuickSp", true);
            foreach (Control c in cs[0].Controls)
            {
                ((Button)c).Text = "";
                ((Button)c).Tag = "";
                ((Button)c).BackColor = quickSpColor;
            }
        }
        /// <summary>Text at the bottom language conversion</summary> 
        public void ButtonLangue()
        {
            // OrderType indexes both caption arrays, so it must be a valid index into each of
            // them.
            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            // Only the order type with value 1 shows the configured table id in brackets.
            if (CNN.config("CustOrderTableID") != "" && OrderType == 1)
                lbOrderType.Text = lbOrderType.Text + "(" + CNN.config("CustOrderTableID") + ")";


            // The customer picture appears only when the language is not English and no customer
            // is set (cid == -1).
            if (CNN.enLang || this.cid != -1)
            {
                pictCustomer.Visible = false;
            }
            else
            {
                pictCustomer.Visible = true;
            }

            if (cid == -1) lbinfo.Text = CNN.funcLang("Customer Info");

            // If any caption lookup throws, the error is ignored and the captions after the
            // failing one keep their previous text.
            try
            {
                // Load pages 0 and 2 label this button Exit; every other page labels it Close.
                btExit.Text = CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2 ? CNN.funcLang("Exit") : CNN.funcLang("Close");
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
                spListHide.Text = CNN.funcLang("Hide");
            }
            catch
            {
                ;
            }
        }
        #region list,wait,qcash button
        /// <summary>order button</summary> 
        private void PnlistBt()
        {
            // The list sits below the top area and its height fills what remains of the form after
            // palQcash and palPrice. Both the order buttons and the clear helpers depend on this
            // height.
            Pnlist.Top = topLefty + 56;
            Pnlist.Left = paddingLeft;
            Pnlist.Width = palQcash.Width;
            Pnlist.Height = CNN.WinFormHeight - 15 - this.palQcash.Height - this.palPrice.Height - (Pnlist.Top - topLefty - topLefty) + padding;

            // InterfaceStyle 1 mirrors the layout: the list, its labels and palSpecialList move to
            // the right side of the form.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                Pnlist.Left = CNN.WinFormWidth - Pnlist.Width - paddingLeft;
                lbOrderType.Left = Pnlist.Left;
                lbItems.Left = Pnlist.Left + 10;
                lbWaiter.Left = Pnlist.Left + 38;
                palSpecialList.Left = Pnlist.Left - palSpecialList.Width;
            }
            palPrice.Top = Pnlist.Top + Pnlist.Height;
            palQcash.Left = Pnlist.Left;
            palQcash.Top = this.palPrice.Top + this.palPrice.Height - (topLefty) - padding;
            bnUp.Left = Pnlist.Left;
            bndn.Left = Pnlist.Left;
            bnUp.Top = Pnlist.Top + Pnlist.Height + 2;
            bndn.Top = bnUp.Top + bnUp.Height + 1;
            lbinfo.Left = Pnlist.Left + Pnlist.Width - lbinfo.Width;
            // If right-aligning lbinfo would push it left of topLeftx, it is instead stretched
            // across the full width of the list.
            if (lbinfo.Left < topLeftx)
            {
                lbinfo.Left = Pnlist.Left;
                lbinfo.Width = Pnlist.Width;
            }
            pictCustomer.Top = lbinfo.Top + 6;
            pictCustomer.Left = Pnlist.Width - pictCustomer.Width - lbinfo.Text.Trim().Length * (int)CustomerFont.Size;

            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                pictCustomer.Left = CNN.WinFormWidth - pictCustomer.Width - lbinfo.Text.Trim().Length * (int)CustomerFont.Size;
            }

            palPrice.Left = Pnlist.Left + Pnlist.Width - this.palPrice.Width;

            // Row height comes from the rendered height of sample text in OrderMenuFont. A
            // measured height of 20 gives iSpButtonHeight 20, iButtonHeight 48 and HeightTitle 24.
            iSpButtonHeight = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height);
            iButtonHeight = iSpButtonHeight * 2 + 8;

            // The item column gets whatever width the quantity and price columns leave. For
            // example, a list width of 400 with quantity 50 and price 80 gives 268.
            iButtonWidth = Pnlist.Width - 2 - WidthPrice - WidthQty;
            HeightTitle = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height) + 4;

            // The row count is the number of whole rows that fit under the title. A height of 500
            // with title 24 and rows of 48 gives 476 / 48 = 9.
            iButtonNum = Convert.ToInt32((Pnlist.Height - HeightTitle) / iButtonHeight);
            // All previous rows are dropped before rebuilding, so controls named Me, Qty and Price
            // with an index stay unique inside the panel.
            Pnlist.Controls.Clear();
            Label lb2 = new Label();
            lb2.BackColor = color2;
            Globals.SetMyLabel(lb2, "Title", CNN.funcLang("Menu"), 1, 0, this.iButtonWidth, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb2.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb2);

            Label lb3 = new Label();
            lb3.BackColor = color2;
            Globals.SetMyLabel(lb3, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, this.WidthQty, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb3.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb3);

            Label lb4 = new Label();
            lb4.BackColor = color2;
            Globals.SetMyLabel(lb4, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, this.WidthPrice, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb4.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lb4);

            int iLeft = 1;
            int iTop;
            for (int i = 0; i < this.iButtonNum; i++)
            {
                // Row i starts below the title row. With title 24 and rows of 48, row 2 starts at
                // 24 + 96 = 120.
                iTop = i * iButtonHeight + HeightTitle;
                Button b = new Button();
                b.BackColor = color2;
                Globals.SetMyButton(b, "Me" + i.ToString(), "\r\n", iLeft, iTop, iButtonWidth, this.iButtonHeight,
                    80 + i, FlatStyle.Flat, this.OrderMenuFont);
                b.TextAlign = ContentAlignment.TopLeft;
                Pnlist.Controls.Add(b);

                Button b1 = new Button();
                b1.BackColor = color2;
                Globals.SetMyButton(b1, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop, WidthQty, this.iButtonHeight,
                    5000 + i, FlatStyle.Flat, this.OrderMenuFont);
                b1.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(b1);


                Button b2 = new Button();
                b2.BackColor = color2;
                Globals.SetMyButton(b2, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                    WidthPrice, this.iButtonHeight, 6000 + i, FlatStyle.Flat, this.OrderMenuFont);
                b2.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(b2);
            }
        }
        /// <summary>
        /// Copies the geometry of Pnlist and the fields computed by PnlistBt, so it gives wrong
        /// sizes if PnlistBt has not run for the current layout.
        /// </summary>
        private void PnlistBk()
        {
            PnListbk.Top = Pnlist.Top;
            PnListbk.Left = Pnlist.Left;
            PnListbk.Width = Pnlist.Width;
            PnListbk.Height = Pnlist.Height;
            PnListbk.Controls.Clear();
            Label lb2 = new Label();
            lb2.BackColor = color2;
            Globals.SetMyLabel(lb2, "Title", CNN.funcLang("Menu"), 1, 0, this.iButtonWidth, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb2.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb2);

            Label lb3 = new Label();
            lb3.BackColor = color2;
            Globals.SetMyLabel(lb3, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, this.WidthQty, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb3.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb3);

            Label lb4 = new Label();
            lb4.BackColor = color2;
            Globals.SetMyLabel(lb4, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, this.WidthPrice, this.HeightTitle,
                79, FlatStyle.Flat, this.OrderMenuFont);
            lb4.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lb4);

            int iLeft = 1;
            int iTop;
            for (int i = 0; i < this.iButtonNum; i++)
            {
                iTop = i * iButtonHeight + HeightTitle;
                Button b = new Button();
                b.BackColor = color2;
                Globals.SetMyButton(b, "Me" + i.ToString(), "\r\n", iLeft, iTop, iButtonWidth, this.iButtonHeight,
                    80 + i, FlatStyle.Flat, this.OrderMenuFont);
                b.TextAlign = ContentAlignment.TopLeft;
                // With MenuListStyle 1 each row is a single button spanning the item, quantity and
                // price columns, and no Qty or Price buttons are created. Quantity and price
                // buttons are added only when the style is 0.
                if (CNN.intConfig("MenuListStyle") == 1) b.Width = iButtonWidth + WidthQty + WidthPrice;
                PnListbk.Controls.Add(b);

                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    Button b1 = new Button();
                    b1.BackColor = color2;
                    Globals.SetMyButton(b1, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop, WidthQty, this.iButtonHeight,
                        5000 + i, FlatStyle.Flat, this.OrderMenuFont);
                    b1.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(b1);

                    Button b2 = new Button();
                    b2.BackColor = color2;
                    Globals.SetMyButton(b2, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                        WidthPrice, this.iButtonHeight, 6000 + i, FlatStyle.Flat, this.OrderMenuFont);
                    b2.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(b2);
                }
            }
        }
        /// <summary>
        /// Reports whether str, drawn in strFont, would be wider than the display width minus 25
        /// pixels. For example, with ShowWidth 200, text 180 pixels wide returns true because 180
        /// is more than 175.
        /// </summary>
        private bool ShowLeng(String str, Font strFont, int ShowWidth)
        {
            Graphics g = this.CreateGraphics();
            SizeF ss = g.MeasureString(str, strFont);
            g.Dispose();
            return ss.Width > (ShowWidth - 25);
        }
        #endregion
        #endregion
    }
}

/*
 * Lays out the order-detail list on the order form and works out how tall each listed dish row
 * needs to be. PnlistBt positions the list panel and its neighbouring panels, buttons and labels
 * from config values and the window size. It then computes the shared sizes iSpButtonHeight,
 * iButtonHeight, iButtonWidth, HeightTitle and iButtonNum, and fills Pnlist with a title row and a
 * grid of row buttons. PnlistBk reuses those sizes to build the same grid in PnListbk, so it must
 * run after PnlistBt. CurrentPageShowNum pages against PnListbk.Height, so it needs PnlistBk to
 * have run as well. CurrentPageShowNum and reloadPnlistItemHeight both walk OrderDetailDataTable
 * sorted by "indexs" and add extra height for each row's special entries.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Management;
using System.Data;
using Common;
 
namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        #region 菜品列表
        private void PnlistBt()
        {
            // Places the list below the top strip; the widths set here feed every column and
            // button size computed later in the method.
            Pnlist.Top = topLefty + 56;
            Pnlist.Left = paddingLeft;
            // A positive PnListWidth config overrides palQcash's width, and the list then takes
            // that width, so palQcash.Width is the width that drives the list. At 300 or more the
            // price column widens to 85.
            if (CNN.intConfig("PnListWidth") > 0)
                palQcash.Width = CNN.intConfig("PnListWidth");
            if (CNN.intConfig("PnListWidth") >= 300)
                WidthPrice = 85;
            Pnlist.Width = palQcash.Width;
            // Height fills the space from the list top down to palPrice and palQcash, leaving a
            // 7px margin.
            Pnlist.Height = CNN.WinFormHeight - palPrice.Height - Pnlist.Top - palQcash.Height - 7;
            palListEd.Left = Pnlist.Left + Pnlist.Width;

            // InterfaceStyle 1 mirrors the layout: the list is docked to the right edge and the
            // side panels are placed to its left.
            if (CNN.intConfig("InterfaceStyle") == 1)
            {
                Pnlist.Left = CNN.WinFormWidth - Pnlist.Width - paddingLeft;
                lbOrderType.Left = Pnlist.Left;
                lbItems.Left = Pnlist.Left + 10;
                lbWaiter.Left = Pnlist.Left + 38;
                palListEd.Left = Pnlist.Left - palListEd.Width;
                palSpecialList.Left = Pnlist.Left - palSpecialList.Width;
                palSpFee.Left = Pnlist.Left - palSpFee.Width;
            }

            // When the list and the edit panel together are wider than the form, the edit panel is
            // pinned to the right edge instead.
            if ((Pnlist.Width + palListEd.Width) > CNN.WinFormWidth)
            {
                palListEd.Left = CNN.WinFormWidth - palListEd.Width - padding;
            }

            palPrice.Top = CNN.WinFormHeight - palPrice.Height - palQcash.Height - 5;

            palQcash.Left = Pnlist.Left;
            palQcash.Top = palPrice.Top + palPrice.Height - topLefty - padding;

            bnUp.Left = Pnlist.Left;
            bndn.Left = Pnlist.Left;
            // The up/down buttons stack at palPrice's top and take the strip of list width that
            // palPrice leaves free.
            bnUp.Top = CNN.WinFormHeight - palPrice.Height - palQcash.Height - 5;
            bndn.Top = bnUp.Top + bnUp.Height;
            bnUp.Width = Pnlist.Width - palPrice.Width;
            bndn.Width = bnUp.Width;
            gbOrderType.Width = palQcash.Width;
            BnAddOne.Width = bnUp.Width;
            BnMinsOne.Width = bnUp.Width;
            panel1.Left = palQcash.Width - panel1.Width;

            // lbinfo is right-aligned to the list; if that would start left of topLeftx, it is
            // stretched across the full list width instead.
            lbinfo.Left = Pnlist.Left + Pnlist.Width - lbinfo.Width;
            if (lbinfo.Left < topLeftx)
            {
                lbinfo.Left = Pnlist.Left;
                lbinfo.Width = Pnlist.Width;
            }

            pictCustomer.Top = lbinfo.Top + 6;
            // Space for the customer text is estimated as its trimmed length times the font size,
            // e.g. 10 characters at 12pt leaves 120px right of the picture.
            pictCustomer.Left = Pnlist.Width - pictCustomer.Width - lbinfo.Text.Trim().Length * (int)CustomerFont.Size;
            if (CNN.intConfig("InterfaceStyle") == 1) 
            {
                pictCustomer.Left = CNN.WinFormWidth - pictCustomer.Width - lbinfo.Text.Trim().Length * (int)CustomerFont.Size;
            }
            palPrice.Left = Pnlist.Left + Pnlist.Width - palPrice.Width;
            
            // Row heights come from the measured font: iSpButtonHeight is one text line plus 1,
            // and a row is two of those plus 8. A 20px line gives 21 and 50.
            iSpButtonHeight = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height) + 1;
            iButtonHeight = iSpButtonHeight * 2 + 8;
            iButtonWidth = Pnlist.Width - 2;
            // The name column gets what is left after the 2px border and the qty and price
            // columns.
            iButtonWidth = Pnlist.Width - 2 - WidthPrice - WidthQty;

            HeightTitle = Convert.ToInt32(this.CreateGraphics().MeasureString("OrderMenu", OrderMenuFont).Height) + 4;
            // MenuListStyle 1 drops the title row, so the rows start at the top.
            if (CNN.intConfig("MenuListStyle") == 1)
                HeightTitle = 0;
            // Integer division keeps only full rows, e.g. (500 - 24) / 50 = 9 rows.
            iButtonNum = Convert.ToInt32((Pnlist.Height - HeightTitle) / iButtonHeight);

            // Clearing first means a repeated layout replaces the grid rather than adding a second
            // set of buttons.
            Pnlist.Controls.Clear();

            //标题
            Label lbTitle = new Label();
            lbTitle.BackColor = color2;
            // The three headers sit at x = 1, iButtonWidth and iButtonWidth + WidthQty, the same
            // columns the row buttons use below.
            Globals.SetMyLabel(lbTitle, "Title", CNN.funcLang("Menu"), 1, 0,
                iButtonWidth, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbTitle.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lbTitle);

            Label lbQty = new Label();
            lbQty.BackColor = color2;
            Globals.SetMyLabel(lbQty, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0,
                WidthQty, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbQty.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lbQty);

            Label lbPrice = new Label();
            lbPrice.BackColor = color2;
            Globals.SetMyLabel(lbPrice, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0,
                WidthPrice, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbPrice.TextAlign = ContentAlignment.MiddleCenter;
            Pnlist.Controls.Add(lbPrice);

            int iLeft = 1, iTop;

            // Each row i gets three side-by-side buttons named Me, Qty and Price with i appended,
            // all at top i * iButtonHeight + HeightTitle.
            for (int i = 0; i < iButtonNum; i++)
            {
                iTop = i * iButtonHeight + HeightTitle;
                Button btMe = new Button();
                btMe.BackColor = color2;
                Globals.SetMyButton(btMe, "Me" + i.ToString(), "\r\n", iLeft, iTop,
                    iButtonWidth, iButtonHeight, 80 + i, FlatStyle.Flat, OrderMenuFont);
                btMe.TextAlign = ContentAlignment.TopLeft;
                Pnlist.Controls.Add(btMe);

                Button btQty = new Button();
                btQty.BackColor = color2;
                Globals.SetMyButton(btQty, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop,
                    WidthQty, iButtonHeight, 5000 + i, FlatStyle.Flat, OrderMenuFont);
                btQty.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(btQty);

                Button btPrice = new Button();
                btPrice.BackColor = color2;
                Globals.SetMyButton(btPrice, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                    WidthPrice, iButtonHeight, 6000 + i, FlatStyle.Flat, OrderMenuFont);
                btPrice.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(btPrice);
            }
        }
        #endregion

        #region 定义menulist背景
        /// <summary>
        /// Builds the same title and row grid in PnListbk from the sizes PnlistBt computed, but it
        /// honours MenuListStyle for each row.
        /// </summary>
        private void PnlistBk()
        {
            PnListbk.Top = Pnlist.Top;
            PnListbk.Left = Pnlist.Left;
            // The width override is repeated so PnListbk matches Pnlist's width.
            if (CNN.intConfig("PnListWidth") > 0)
                palQcash.Width = CNN.intConfig("PnListWidth");

            PnListbk.Width = palQcash.Width;
            PnListbk.Height = CNN.WinFormHeight - palPrice.Height - PnListbk.Top - palQcash.Height - 7;
            PnListbk.Controls.Clear();

            //标题
            Label lbTitle = new Label();
            lbTitle.BackColor = color2;
            Globals.SetMyLabel(lbTitle, "Title", CNN.funcLang("Menu"), 1, 0,
                iButtonWidth, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbTitle.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lbTitle);

            Label lbQty = new Label();
            lbQty.BackColor = color2;
            Globals.SetMyLabel(lbQty, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0,
                WidthQty, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbQty.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lbQty);

            Label lbPrice = new Label();
            lbPrice.BackColor = color2;
            Globals.SetMyLabel(lbPrice, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0,
                WidthPrice, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
            lbPrice.TextAlign = ContentAlignment.MiddleCenter;
            PnListbk.Controls.Add(lbPrice);

            int iLeft = 1, iTop;
            for (int i = 0; i < iButtonNum; i++)
            {
                iTop = i * iButtonHeight + HeightTitle;
                Button btMe = new Button();
                btMe.BackColor = color2;
                Globals.SetMyButton(btMe, "Me" + i.ToString(), "\r\n", iLeft, iTop,
                    iButtonWidth, iButtonHeight, 80 + i, FlatStyle.Flat, OrderMenuFont);
                btMe.TextAlign = ContentAlignment.TopLeft;
                // In style 1 each row is a single button spanning the name, qty and price columns,
                // and no qty or price buttons are created.
                if (CNN.intConfig("MenuListStyle") == 1)
                {
                    btMe.Width = iButtonWidth + WidthQty + WidthPrice;
                }
                PnListbk.Controls.Add(btMe);

                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    Button btQty = new Button();
                    btQty.BackColor = color2;
                    Globals.SetMyButton(btQty, "Qty" + i.ToString(), "", iLeft + iButtonWidth, iTop,
                        WidthQty, iButtonHeight, 5000 + i, FlatStyle.Flat, OrderMenuFont);
                    btQty.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(btQty);

                    Button btPrice = new Button();
                    btPrice.BackColor = color2;
                    Globals.SetMyButton(btPrice, "Price" + i.ToString(), "", iLeft + iButtonWidth + WidthQty, iTop,
                        WidthPrice, iButtonHeight, 6000 + i, FlatStyle.Flat, OrderMenuFont);
                    btPrice.TextAlign = ContentAlignment.MiddleCenter;
                    PnListbk.Controls.Add(btPrice);
                }
            }
        }
        #endregion

        #region 判断显示的字数
        /// <summary>
        /// Returns true when the rendered text is wider than ShowWidth minus a 25px margin; e.g.
        /// 180px of text in 200 gives 180 &gt; 175, which is true.
        /// </summary>
        private bool ShowLeng(string str, Font strFont, int ShowWidth)
        {
            Graphics g = this.CreateGraphics();
            SizeF RealSize = g.MeasureString(str, strFont);
            g.Dispose();
            return (RealSize.Width > ShowWidth - 25);
        }
        #endregion

        #region 当前页显示的item数
        //定义的iButtonNum能显示的行数，当明细行数大于iButtonNum时，有翻页的情况存在
        private int CurrentPageShowNum()
        {
            int i;
            // Sorting the default view by indexs gives the same row order that
            // reloadPnlistItemHeight uses.
            DataView dv = OrderDetailDataTable.DefaultView;
            dv.Sort = "indexs";
            int ilen = dv.Count;
            int iHeight = HeightTitle;
            int indexAfter = 0, num = 0;
            for (i = 0; i < ilen; i++)
            {
                int iRowStart = iHeight;
                iHeight = iHeight + iButtonHeight;//一行是1份菜的高度对列表
                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    // num is the row's special count: from getSPNum in style 0, or from getSPLine
                    // with the row view in style 1. Both take a 1-based position.
                    num = getSPNum(i + 1);
                }
                else
                {
                    num = getSPLine(i + 1, dv[i]);
                }

                // A clicked row reserves num full row heights when not multi-selecting and
                // MenulistSpNoShowEdit is off. Otherwise each entry beyond the first adds a thin
                // sub-line. With num 3 and iSpButtonHeight 21, that is 50 + 150 = 200 against 50 +
                // 40 = 90.
                if (Convert.ToBoolean(dv[i]["clicked"]) && MultiSelect==false && num > 0 &&
                    CNN.boolConfig("MenulistSpNoShowEdit") == false) 
                {
                    iHeight = iHeight + num * iButtonHeight;
                }
                else if (num > 1)
                {
                    iHeight = iHeight + (num - 1) * (iSpButtonHeight - 1);
                }

                // When a row overflows the page, that row starts a new page. The height restarts
                // at the title plus that row's full height, so the overflowing row counts as the
                // first row of the next page.
                if (iHeight > PnListbk.Height)
                {
                    // indexAfter records the first row of the latest page. If row 7 overflows and
                    // iPnlistItemIndex2Show is 10, the method returns 10 - 7 = 3.
                    indexAfter = i;
                    iHeight = iHeight - iRowStart + HeightTitle;
                    // Any overflow means earlier rows exist, so scrolling up is enabled.
                    bnUp.Enabled = true;
                }
                else 
                {
                    // Once a row at or past iPnlistItemIndex2Show fits, the page containing it is
                    // known, so the scan stops early.
                    if (i >= iPnlistItemIndex2Show)
                    {
                        break;
                    }
                }
            }
            //计算得到实际显示的数量
            return iPnlistItemIndex2Show - indexAfter;
        }
        #endregion

        #region 重新计算菜的高度并填充arrPnlistItemHeight
        /// <summary>
        /// Rebuilds arrPnlistItemHeight with one entry per detail row in indexs order. Each entry
        /// holds the pixels needed beyond the base row height.
        /// </summary>
        private void reloadPnlistItemHeight()
        {
            DataView dv = OrderDetailDataTable.DefaultView;
            dv.Sort = "indexs";
            int ilen = dv.Count;
            arrPnlistItemHeight.Clear();
            int indexs = 0; string specialText = "";
            for (int idv = 0; idv < ilen; idv++)
            {
                DataRowView drv = dv[idv];
                indexs = Convert.ToInt32(drv["indexs"]);
                // Specials belong to a dish through DishIDindex matching the row's indexs, and are
                // ordered by addid.
                DataRow[] specialRows = SpecialDetailTable.Select("DishIDindex=" + indexs, "addid");
                int spLen = specialRows.Length; int plusHeight = 0;
                if (CNN.intConfig("MenuListStyle") == 0)
                {
                    // In style 0 every special after the first adds one thin line of
                    // iSpButtonHeight - 1.
                    if (spLen > 1) plusHeight = (spLen - 1) * (iSpButtonHeight - 1);
                }
                else
                {
                    // In style 1 the special text is assembled as it will be shown, and its
                    // wrapped height is measured.
                    specialText = "";
                    for (int iSp = 0; iSp < spLen; iSp++)
                    {
                        DataRow drSp = specialRows[iSp];
                        int iSpecialid = Convert.ToInt32(drSp["specialid"]);

                        string SpecialNoteHv = ""; CNN.getspecialname(iSpecialid, ref SpecialNoteHv, CNN.enLang);
                        int iMethodid = Convert.ToInt32(drSp["methodid"]);
                        int leng = CNN.getSpecialMethod(iMethodid).Trim().Length;

                        string subfeestr = "";
                        // A surcharge is shown only above 0.01, formatted by Globals.rdm and
                        // appended as "-$" plus the amount.
                        if (Convert.ToDouble(drSp["subfee"]) > 0.01)
                            subfeestr = Globals.rdm(Convert.ToDouble(drSp["subfee"])).Trim();

                        // A count of 1 is omitted; any other count appears as "nX " before the
                        // special's name.
                        if (Convert.ToInt32(drSp["item"]) == 1)
                            specialText = specialText + " " + CNN.getSpecialMethod(iMethodid).Trim()
                                + " " + SpecialNoteHv.Trim()
                                + (subfeestr.Trim().Length > 0 ? "-$" + subfeestr : "");
                        else
                            specialText = specialText + " " + CNN.getSpecialMethod(iMethodid).Trim()
                                + " " + Convert.ToString(drSp["item"]) + "X "
                                + SpecialNoteHv.Trim()
                                + (subfeestr.Trim().Length > 0 ? "-$" + subfeestr : "");
                    }

                    string specialTextHv = CNN.config("SpecialTextForOrder") + specialText;
                    float speAllLen = this.CreateGraphics().MeasureString(specialTextHv, OrderMenuFont).Width;
                    float speLineLen = this.CreateGraphics().MeasureString(specialTextHv, OrderMenuFont).Height;
                    // The line count is the ceiling of the text width over the full row width
                    // minus 10. For 700px of text in a 300px row that is 700 / 290 = 2.41, so 3
                    // lines and two extra line heights.
                    double sepLine = Math.Floor(Convert.ToDouble(speAllLen / (iButtonWidth + WidthQty + WidthPrice - 10)));
                    if (sepLine < speAllLen / (iButtonWidth + WidthQty + WidthPrice - 10)) sepLine++;
                    if (sepLine > 1)
                        plusHeight = Convert.ToInt32((sepLine - 1) * speLineLen);
                }
                // Rows whose specials fit on one line get 0.
                arrPnlistItemHeight.Add(plusHeight);
            }
        }
        #endregion
    }
}

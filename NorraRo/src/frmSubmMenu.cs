using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Dishes of the kiosk category chosen on frmCategory (Temp.strMenuFilter). A dish is added
    /// to the guest's order as the one selected line, and the special request screen opens for
    /// it; its Back returns here. Back here returns to the categories.
    /// </summary>
    public partial class frmSubmMenu : Form
    {
        public frmSubmMenu()
        {
            InitializeComponent();
        }

        private void frmSubmMenu_Load(object sender, EventArgs e)
        {
            lblMsg.Text = Temp.currentCategoryButton == null ? "" : Temp.currentCategoryButton.Text;
            foreach (DataRow row in CNN.menudatatable.Select(Temp.strMenuFilter, "ShowSeq, submenuid"))
            {
                if (CNN.GetBoolean(row["Disabled"])) continue;
                double price = 0;
                int catid = 0;
                CNN.getDishprice(row["submenuid"].ToString(), 2, ref price, ref catid);
                Button bt = new Button();
                bt.Name = row["submenuid"].ToString();
                bt.Text = (CNN.enLang ? row["EnDishName"].ToString() : row["CnDishName"].ToString()) + "\r\n" + CNN.rdm(price);
                bt.Font = Temp.CUSTdefaultfont;
                bt.Size = new Size(220, 90);
                bt.Click += new EventHandler(btDish_Click);
                flDish.Controls.Add(bt);
            }
            Temp.tts("Please select a dish", Temp.mary);
        }

        private void btDish_Click(object sender, EventArgs e)
        {
            Temp.ttsSkip();
            addDish(((Button)sender).Name);
            Close();
            frmSpecialRequest frm = new frmSpecialRequest();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Adds one of the dish at the next line index, at the price of order type 2 (wait, as the
        /// kiosk payment saves it), and marks it the only selected line.
        /// </summary>
        private void addDish(string DishID)
        {
            double price = 0;
            int catid = 0;
            CNN.getDishprice(DishID, 2, ref price, ref catid);
            int indexs = 1;
            foreach (DataRow dr in Temp.OrderDetailTemp.Rows)
            {
                dr["clicked"] = false;
                if (Convert.ToInt32(dr["indexs"]) >= indexs) indexs = Convert.ToInt32(dr["indexs"]) + 1;
            }
            DataRow row = Temp.OrderDetailTemp.NewRow();
            row["OrderID"] = 0;
            row["indexs"] = indexs;
            row["DishID"] = DishID;
            row["quantity"] = 1;
            row["dishprice"] = price;
            row["fee"] = 0;
            row["taxable"] = CNN.GetBoolean(CNN.menudatatable.Rows.Find(DishID)["taxable"]);
            row["finished"] = false;
            row["deleted"] = false;
            row["freedish"] = false;
            row["printseq"] = 0;
            row["clicked"] = true;
            Temp.OrderDetailTemp.Rows.Add(row);
            Temp.strDishID = DishID;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Temp.ttsSkip();
            Close();
            frmCategory frm = new frmCategory();
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}

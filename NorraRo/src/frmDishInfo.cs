using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Shows a dish's picture (images\DishID.JPG or .BMP) and description; selectOK tells the
    /// caller to add the dish.
    /// </summary>
    public partial class frmDishInfo : Form
    {
        public bool selectOK = false;
        private string DishID;

        public frmDishInfo(string DishID)
        {
            InitializeComponent();
            this.DishID = DishID;
        }

        private void frmDishInfo_Load(object sender, EventArgs e)
        {
            string name = "";
            CNN.getDishName(DishID, ref name);
            lbName.Text = name;
            lbDesc.Text = CNN.get_DishDesc2(DishID);
            string images = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf("\\")) + "\\images\\";
            if (System.IO.File.Exists(images + DishID + ".JPG"))
                picDish.Image = Image.FromFile(images + DishID + ".JPG");
            else if (System.IO.File.Exists(images + DishID + ".BMP"))
                picDish.Image = Image.FromFile(images + DishID + ".BMP");
            btOK.Text = CNN.funcLang("Add");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            selectOK = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Menu categories of the self-order kiosk. A category opens its dishes (frmSubmMenu); Check
    /// shows the order so far (frmCheck); Cancel leaves the order after a Yes. Like the other kiosk
    /// screens, this one closes before the next one opens.
    /// </summary>
    public partial class frmCategory : Form
    {
        public frmCategory()
        {
            InitializeComponent();
        }

        private void frmCategory_Load(object sender, EventArgs e)
        {
            lblMsg.Text = "Please select a category";
            btnCheck.Enabled = Temp.OrderDetailTemp.Rows.Count > 0;
            foreach (DataRow row in CNN.menucattable.Select("MenuCatagoryID>0", "ShowSeq, MenuCatagoryID"))
            {
                if (CNN.GetBoolean(row["disabled"])) continue;
                RadioButton rb = new RadioButton();
                rb.Appearance = Appearance.Button;
                // The button Name carries the category ID; the quick specials read it back.
                rb.Name = row["MenuCatagoryID"].ToString();
                rb.Text = CNN.enLang ? row["EnName"].ToString() : row["CNCatagoryName"].ToString();
                rb.Font = Temp.CUSTdefaultfont;
                rb.TextAlign = ContentAlignment.MiddleCenter;
                rb.Size = new Size(220, 90);
                rb.Click += new EventHandler(rbCategory_Click);
                flCategory.Controls.Add(rb);
            }
            Temp.tts(lblMsg.Text, Temp.mary);
        }

        private void rbCategory_Click(object sender, EventArgs e)
        {
            Temp.ttsSkip();
            Temp.currentCategoryButton = (RadioButton)sender;
            Temp.intMenuCategoryID = Convert.ToInt32(Temp.currentCategoryButton.Name);
            Temp.strMenuFilter = "MenuCatagoryID=" + Temp.intMenuCategoryID;
            Close();
            frmSubmMenu frm = new frmSubmMenu();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            Temp.ttsSkip();
            Close();
            frmCheck frm = new frmCheck();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            frmCancelOrder frm = new frmCancelOrder();
            frm.MsgInfo = "Do you really want to cancel the order?";
            if (frm.ShowDialog() == DialogResult.Yes)
            {
                Temp.ttsSkip();
                Close();
            }
            frm.Dispose();
        }
    }
}

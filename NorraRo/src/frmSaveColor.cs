/*
 * Shows one button per CNN.defColor entry and lets the user recolour each one through the colour
 * dialog. Save copies the button colours back into defColor in the same order. It then stores them
 * as the ButtonColor setting and rebuilds DishColorArr.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Sets the eight dish button colours (setting ButtonColor, "r,g,b|r,g,b|..."): a tap on a
    /// colour opens the colour dialog, Save stores them and puts them in use.
    /// </summary>
    public partial class frmSaveColor : Form
    {
        public frmSaveColor()
        {
            InitializeComponent();
        }

        private void frmSaveColor_Load(object sender, EventArgs e)
        {
            btSave.Text = CNN.funcLang("Save");
            btClose.Text = CNN.funcLang("Close");
            // btSave_Click reads flColors.Controls by index, so button k must stay matched to
            // defColor[k].
            for (int k = 0; k < CNN.defColor.Length; k++)
            {
                Button bt = new Button();
                bt.Size = new Size(90, 60);
                bt.BackColor = CNN.defColor[k];
                bt.Click += new EventHandler(btColor_Click);
                flColors.Controls.Add(bt);
            }
        }

        private void btColor_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = ((Button)sender).BackColor;
            // Cancelling the dialog leaves the button's colour unchanged.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                ((Button)sender).BackColor = colorDialog1.Color;
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            string buttonColors = "";
            for (int k = 0; k < flColors.Controls.Count; k++)
            {
                Color c = flColors.Controls[k].BackColor;
                CNN.defColor[k] = c;
                // Alpha is dropped. For example, (255,0,0) followed by (0,128,0) gives
                // "255,0,0|0,128,0".
                buttonColors += (k > 0 ? "|" : "") + c.R + "," + c.G + "," + c.B;
            }
            CNN.SaveSetting("ButtonColor", buttonColors);
            // DishColorArr is rebuilt from the same string, so it matches the saved setting
            // without reloading it.
            CNN.DishColorArr = buttonColors.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            Close();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

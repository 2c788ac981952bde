/*
 * Builds one button per named special method and returns the pressed button's index in spMethodID
 * with status true. Cancel leaves status false and spMethodID at -1.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Picks a special method (Add, More, Sub, ...) by its index in CNN.specialMethod; entry 0
    /// (Clear) and the empty entries are not offered.
    /// </summary>
    public partial class frmSpecialMethod : Form
    {
        public int spMethodID = -1;
        public bool status = false;

        public frmSpecialMethod()
        {
            InitializeComponent();
        }

        private void frmSpecialMethod_Load(object sender, EventArgs e)
        {
            btCancel.Text = CNN.funcLang("Cancel");
            for (int i = 1; i < CNN.specialMethod.Length; i++)
            {
                if (CNN.specialMethod[i] == "") continue;
                Button bt = new Button();
                bt.Size = new System.Drawing.Size(120, 60);
                // specialMethodCN is read with the same index, so it must have at least as many
                // entries as specialMethod.
                bt.Text = CNN.specialMethod[i] + " " + CNN.specialMethodCN[i];
                // The index rides on Tag and is cast back to int in btMethod_Click.
                bt.Tag = i;
                bt.Click += new EventHandler(btMethod_Click);
                flMethods.Controls.Add(bt);
            }
        }

        private void btMethod_Click(object sender, EventArgs e)
        {
            spMethodID = (int)((Button)sender).Tag;
            status = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

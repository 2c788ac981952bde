using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Splash shown while the program starts. Shown modeless, its owner disposes it when loading
    /// ends; shown modal, it closes itself after a short pause so start-up can go on.
    /// </summary>
    public partial class Starter : Form
    {
        public Starter()
        {
            InitializeComponent();
            lbVersion.Text = "Version " + Application.ProductVersion;
        }

        private void tmClose_Tick(object sender, EventArgs e)
        {
            tmClose.Enabled = false;
            if (this.Modal)
                Close();
        }
    }
}

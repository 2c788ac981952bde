using System;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// Base of the styled full-screen forms (frmMaster, ShowMap, GMapDirect). The form sets
    /// PosStyle from CNN.PosStyle and calls showStyle(); the style's images are then read from
    /// StylePath, the folder style\PosStyle\ beside the program.
    /// </summary>
    public partial class frmClass : Form
    {
        public string PosStyle = "01";
        public string StylePath = string.Empty;

        public frmClass()
        {
            InitializeComponent();
        }

        public void showStyle()
        {
            StylePath = Application.StartupPath + "\\style\\" + PosStyle + "\\";
        }
    }
}

using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Opened from the order buttons' mouse-down handlers, which pass nothing and read nothing
    /// back.
    /// </summary>
    public partial class frmtypemove : Form
    {
        public frmtypemove()
        {
            InitializeComponent();
        }
    }
}

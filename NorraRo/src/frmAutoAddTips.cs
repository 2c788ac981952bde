using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Asks whether card transactions without a tip are posted at their authorized amount before the batch closes.
    /// </summary>
    public partial class frmAutoAddTips : frmMessageBox
    {
        public frmAutoAddTips()
        {
            InitializeComponent();
            this.Message = "Some card transactions have no tip entered. Post them without tip and close the batch?";
        }

        public bool Confirm
        {
            get { return DialogResult == DialogResult.Yes; }
        }
    }
}

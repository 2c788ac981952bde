using System;

namespace NorraRo
{
    /// <summary>
    /// Quantity keypad: the base number dialog (status, value) with its own title.
    /// </summary>
    public partial class frmQuanInput : frmNumInput
    {
        public frmQuanInput()
        {
            InitializeComponent();
            this.showTitle = "Quantity";
        }
    }
}

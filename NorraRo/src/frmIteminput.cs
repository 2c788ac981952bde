using System;

namespace NorraRo
{
    /// <summary>
    /// Whole-number keypad for the item count of a special request; value is read as an int.
    /// </summary>
    public partial class frmIteminput : frmNumInput
    {
        public frmIteminput()
        {
            InitializeComponent();
            this.showTitle = "Item";
            this.IsShowDot = false;
        }

        public new int value
        {
            get { return (int)double.Parse(base.value); }
        }
    }
}

using System;

namespace NorraRo
{
    /// <summary>
    /// Price keypad shown before an address label is printed; tax tells whether tax is added.
    /// </summary>
    public partial class frmPriceForPrintAddress : frmNumInput
    {
        public frmPriceForPrintAddress()
        {
            InitializeComponent();
            this.showTitle = "Price";
        }

        public bool tax
        {
            get { return chkTax.Checked; }
        }
    }
}

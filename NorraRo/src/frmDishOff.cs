using System;

namespace NorraRo
{
    /// <summary>
    /// Discount for the selected dishes: a percent (DishOff, as a fraction, 1 means free) and an
    /// amount taken off after it (DishOffAmt).
    /// </summary>
    public partial class frmDishOff : frmNumInput
    {
        public frmDishOff()
        {
            InitializeComponent();
            this.showTitle = "Dish Off %";
            this.showTitle2 = "Amount";
        }

        public bool Status
        {
            get { return status; }
        }

        public double DishOff
        {
            get { return double.Parse(value) / 100; }
        }

        public double DishOffAmt
        {
            get { return value2.Length == 0 ? 0 : double.Parse(value2); }
        }
    }
}

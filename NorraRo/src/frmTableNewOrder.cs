using System;

namespace NorraRo
{
    /// <summary>
    /// The older table map opened from the phone screen for a dine-in order of customer cid;
    /// OrderID is the order already copied for it (0 for none), which takes the chosen table.
    /// </summary>
    public partial class frmTableNewOrder : frmTableSetting
    {
        public frmTableNewOrder(int OrderID, int cid)
        {
            InitializeComponent();
            newOrderID = OrderID;
            this.cid = cid;
        }
    }
}

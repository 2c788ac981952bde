using System;

namespace NorraRo
{
    /// <summary>
    /// The VIP card dialog of the payment screen, which passes only the amount the card applies
    /// to and reads back exitstatus and getamount.
    /// </summary>
    public partial class frmUseVIPCard : frmUseVIPCardX
    {
        public frmUseVIPCard(double total)
            : base(total, 0, 0)
        {
            InitializeComponent();
        }
    }
}

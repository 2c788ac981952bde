/*
 * Pages the Pnlist panel down and up by whole items, using the heights in arrPnlistItemHeight to
 * move the first-shown index iPnlistItemIndex2Show, then redraws through refreshPnlist.
 */
namespace NorraRo
{
    using System;
    using System.Windows.Forms;

    public partial class SetOrder : Form
    {
        private void bndn_Click(object sender, EventArgs e)
        {
            int usedHeight = 0;
            int itemHeight = 0;
            // Stops on the first item that overflows. For example, a panel of 100 with heights 40,
            // 40, 40 from index 0 gives sums 40, 80, 120 and index 2. If nothing overflows, it
            // ends on the last item.
            for (int i = this.iPnlistItemIndex2Show; i <= (this.arrPnlistItemHeight.Count - 1); i++)
            {
                itemHeight = Convert.ToInt32(this.arrPnlistItemHeight[i]);
                usedHeight += itemHeight;
                this.iPnlistItemIndex2Show = i;
                if (usedHeight > this.Pnlist.Height)
                {
                    break;
                }
            }
            this.refreshPnlist();
        }

        private void bnUp_Click(object sender, EventArgs e)
        {
            int usedHeight = 0;
            int itemHeight = 0;
            for (int i = this.iPnlistItemIndex2Show - 1; i >= 0; i--)
            {
                itemHeight = Convert.ToInt32(this.arrPnlistItemHeight[i]);
                usedHeight += itemHeight;
                // Checked before assigning, so the index stops on the earliest item that still
                // fits.
                if (usedHeight > this.Pnlist.Height)
                {
                    break;
                }
                this.iPnlistItemIndex2Show = i;
            }
            // At the top of the list there is nothing above to page to.
            if (this.iPnlistItemIndex2Show == 0)
            {
                this.bnUp.Enabled = false;
            }
            this.refreshPnlist();
        }
    }
}

using System;

namespace NorraRo
{
    /// <summary>
    /// Order processing: the back-office order list of frmMangeOrder. Opened outside system
    /// management (inSysManage false, from the open-order list) it leaves out the card-batch
    /// button, which belongs to system management.
    /// </summary>
    public class frmManageOrder : frmMangeOrder
    {
        public bool inSysManage = true;

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!inSysManage) bnCreditForce.Visible = false;
        }
    }
}

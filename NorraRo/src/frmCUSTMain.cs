using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Start screen of the customer self-order edition (sAppEdition "CUST"): a guest starts an
    /// order on the category screen; staff leave it with a manager login.
    /// </summary>
    public partial class frmCUSTMain : Form
    {
        public frmCUSTMain()
        {
            InitializeComponent();
        }

        private void btStart_Click(object sender, EventArgs e)
        {
            // The guest's order starts empty, as the older home menu prepares it.
            IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            CommonBase.CNN.GetOrderDetailInfo(ref conn, 0, ref Temp.OrderDetailTemp);
            CommonBase.CNN.GetSpecialDetailInfo(conn, 0, ref Temp.SpecialDetailTemp);
            DataColumn isclicked = new DataColumn("clicked", System.Type.GetType("System.Boolean"));
            isclicked.DefaultValue = false;
            Temp.OrderDetailTemp.Columns.Add(isclicked);
            // The kiosk's special requests of each dish, as the older start loaded them.
            CommonBase.MainLib.loadMenuItemSpecial(ref conn);
            conn.Close();

            frmCategory frm = new frmCategory();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            if (AdminLogin.AdminGetloginrole() != -1) Close();
        }
    }
}

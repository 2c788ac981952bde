using System;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// The table map of the older order screen (SetOrder): a table opens SetOrder on its unpaid
    /// order, or on a new order of tableOrderType for that table. With a frmChangeOrderType as
    /// owner it only hands the chosen table back to it.
    /// </summary>
    public partial class frmTableSetting : frmtableSelect
    {
        private static frmTableSetting singleFrm;
        protected int tableOrderType = GlobalConstants.ORDER_TYPE_DINE_IN;
        protected int newOrderID = 0;
        protected int cid = 0;
        private frmChangeOrderType changeForm = null;

        public frmTableSetting()
        {
            InitializeComponent();
        }

        public static frmTableSetting GetInstance()
        {
            return GetInstance(GlobalConstants.ORDER_TYPE_DINE_IN);
        }

        public static frmTableSetting GetInstance(int OrderType)
        {
            if (singleFrm == null || singleFrm.IsDisposed)
                singleFrm = new frmTableSetting();
            singleFrm.tableOrderType = OrderType;
            singleFrm.changeForm = null;
            return singleFrm;
        }

        public static frmTableSetting GetInstance(frmChangeOrderType owner)
        {
            frmTableSetting frm = GetInstance(GlobalConstants.ORDER_TYPE_DINE_IN);
            frm.changeForm = owner;
            return frm;
        }

        protected override void OpenOrder()
        {
            if (changeForm != null)
            {
                changeForm.tableIDs = strTableName;
                Close();
                return;
            }
            int id = OrderID;
            if (isNewOrder)
            {
                IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                id = newOrderID;
                if (id == 0)
                {
                    CommonBase.CNN.CreateNewOrder(ref conn, ref id, tableOrderType, strTableName, 0, cid, this);
                }
                else
                {
                    // The order was made before the table was known; it gets the table now.
                    IDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "update orders set Tables=@Tables where OrderID=@OrderID";
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@Tables";
                    param.Value = strTableName;
                    cmd.Parameters.Add(param);
                    param = cmd.CreateParameter();
                    param.ParameterName = "@OrderID";
                    param.Value = id;
                    cmd.Parameters.Add(param);
                    cmd.ExecuteNonQuery();
                }
                conn.Close();
                newOrderID = 0;
            }
            SetOrder frm = SetOrder.GetInstance(0, tableOrderType, id, cid);
            frm.ShowDialog();
            frm.Dispose();
            loadNTable();
        }
    }
}

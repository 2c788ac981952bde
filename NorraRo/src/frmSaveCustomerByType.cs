/*
 * Dialog that lets the user choose a customer address type. Each of the four type buttons stores
 * its label ("Home", "Office", "Other1" or "Other2") in CustomerAddressType and closes the form.
 * Exit closes the form without changing the value. The caller reads the property after the dialog
 * closes.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmSaveCustomerByType : System.Windows.Forms.Form
    {
        #region 窗口类属性成员
        //上一个窗口传递值 [存储或取用]
        private string _CustomerAddressType;
        /// <summary>
        /// Holds the value the caller set before showing the form, until one of the type buttons
        /// overwrites it.
        /// </summary>
        public string CustomerAddressType
        {
            get { return _CustomerAddressType; }
            set { _CustomerAddressType = value; }
        }
        #endregion

        public frmSaveCustomerByType()
        {
            InitializeComponent();
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle = cp.ExStyle | 0x02000000;    // Turn on WS_EX_COMPOSITED 
                return cp;
            }
        }        

        #region EVENT | Exit | 退出
        private void btn_Exit_Click(object sender, EventArgs e)
        {
            // Leaves CustomerAddressType unchanged, which lets the caller tell that no type was
            // chosen.
            this.Close();
        }
        #endregion

        private void btnHomeSave_Click(object sender, EventArgs e)
        {
            _CustomerAddressType = "Home";
            this.Close();
        }

        private void btnOfficeSave_Click(object sender, EventArgs e)
        {
            _CustomerAddressType = "Office";
            this.Close();
        }

        private void bnOther1Save_Click(object sender, EventArgs e)
        {
            _CustomerAddressType = "Other1";
            this.Close();
        }

        private void bnOther2Save_Click(object sender, EventArgs e)
        {
            _CustomerAddressType = "Other2";
            this.Close();
        }

    }
}

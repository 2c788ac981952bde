using System.Windows.Forms;
using System.Net.Mail;
using System.Management;

namespace NorraRo {
    public partial class frmCreditCardPayment : System.Windows.Forms.Form {
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.RadioButton rdSaving;
        internal System.Windows.Forms.RadioButton rdChecking;
        internal System.Windows.Forms.RadioButton rdFunding;
        internal System.Windows.Forms.Button bn0;
        internal System.Windows.Forms.Button bn3;
        internal System.Windows.Forms.Button bn2;
        internal System.Windows.Forms.Button bn1;
        internal System.Windows.Forms.Button bn5;
        internal System.Windows.Forms.Button bn4;
        internal System.Windows.Forms.Button bn8;
        internal System.Windows.Forms.Button bn7;
        internal System.Windows.Forms.Button bn6;
        internal System.Windows.Forms.Button bn9;
        internal System.Windows.Forms.Button bnTAXchange;
        internal System.Windows.Forms.CheckBox chktaxable;
        internal System.Windows.Forms.Button bnDiscount;
        internal System.Windows.Forms.TextBox txtinput;
        internal System.Windows.Forms.Panel pnDebit;
        public System.Windows.Forms.Button bnpr;
        public System.Windows.Forms.Button bnsplit;
        private System.Windows.Forms.Button Button25;
        internal System.Windows.Forms.ListView ListView1;
        internal System.Windows.Forms.ImageList ImageList1;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Button Button2;
        public System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.RadioButton rdCarte;
        internal System.Windows.Forms.RadioButton rdComp;
        internal System.Windows.Forms.RadioButton rdDiners;
        internal System.Windows.Forms.RadioButton rdATM;
        internal System.Windows.Forms.RadioButton rdCheck;
        private System.Windows.Forms.RadioButton rdDis;
        private System.Windows.Forms.RadioButton rdAm;
        private System.Windows.Forms.RadioButton rdMaster;
        private System.Windows.Forms.RadioButton rdvisa;
        internal System.Windows.Forms.RadioButton rdGift;
        internal System.Windows.Forms.RadioButton rdHouse;
        private System.Windows.Forms.RadioButton rdCash;
        internal System.Windows.Forms.Button bnDot;
        internal System.Windows.Forms.RadioButton rdPrev;
        internal System.Windows.Forms.Label GiftBalance;
        protected System.Windows.Forms.Label lbCR;
        internal System.Windows.Forms.Button bnback;
        internal System.Windows.Forms.GroupBox GBconfirm;
        internal System.Windows.Forms.CheckBox chkReceipt;
        internal System.Windows.Forms.Button bnPrint;
        internal System.Windows.Forms.TextBox txtchange;
        internal System.Windows.Forms.Label lbchange;
        internal System.Windows.Forms.Button bnconfirm;
        internal System.Windows.Forms.Button Button22;
        internal System.Windows.Forms.Button btnTip;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.RadioButton rdKeyed;
        internal System.Windows.Forms.RadioButton rdswiped;
        internal System.Windows.Forms.TextBox txtnote2;
        internal System.Windows.Forms.TabControl tabCredMethod;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.RadioButton rdSPrev;
        internal System.Windows.Forms.RadioButton rdSKeyed;
        internal System.Windows.Forms.RadioButton rdSSwiped;
        private GroupBox GroupBox4;
        protected System.Windows.Forms.ListBox lbpayment;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txttotal;
        private GroupBox GroupBox2;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.Button bnOK;
        internal System.Windows.Forms.Button bnC;
        private System.Drawing.Printing.PrintDocument prDoc;
        internal Button bnUseVIPCard;
    }
}

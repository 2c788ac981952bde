using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// The parts of the order-list base that the open-order, pay-order and card-tip screens place
    /// and override: the exit and language buttons, the date label, the order panel under its
    /// list name, the number pad switch, and the hooks behind them.
    /// </summary>
    public partial class frmGetorder
    {
        internal System.Windows.Forms.Button btExit;
        internal System.Windows.Forms.Button btLang;
        internal System.Windows.Forms.Label lbDateTime;
        public int OrderType = -1;
        public bool listSortByKeyControl = false;

        /// <summary>
        /// The panel the order buttons are drawn on.
        /// </summary>
        internal System.Windows.Forms.Panel PalOrderList
        {
            get { return PalOrder; }
        }

        /// <summary>
        /// Shows or hides the order-number pad.
        /// </summary>
        protected bool ShowNumCode
        {
            get { return gbxKey.Visible; }
            set { gbxKey.Visible = value; }
        }

        private void initListControls()
        {
            this.btExit = new System.Windows.Forms.Button();
            this.btLang = new System.Windows.Forms.Button();
            this.lbDateTime = new System.Windows.Forms.Label();
            this.btExit.BackColor = System.Drawing.Color.BurlyWood;
            this.btExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btExit.Location = new System.Drawing.Point(640, 606);
            this.btExit.Name = "btExit";
            this.btExit.Size = new System.Drawing.Size(130, 60);
            this.btExit.UseVisualStyleBackColor = false;
            this.btExit.Click += new System.EventHandler(this.btExit_Click);
            this.btLang.BackColor = System.Drawing.Color.BurlyWood;
            this.btLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.btLang.Location = new System.Drawing.Point(490, 6);
            this.btLang.Name = "btLang";
            this.btLang.Size = new System.Drawing.Size(110, 30);
            this.btLang.UseVisualStyleBackColor = false;
            this.btLang.Click += new System.EventHandler(this.btLang_Click);
            this.lbDateTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.lbDateTime.Location = new System.Drawing.Point(288, 12);
            this.lbDateTime.Name = "lbDateTime";
            this.lbDateTime.Size = new System.Drawing.Size(190, 21);
            this.Controls.Add(this.btExit);
            this.Controls.Add(this.btLang);
            this.Controls.Add(this.lbDateTime);
            // The colour legend filters by status: serving, finished, paid, void, check printed.
            this.lbserving.Click += new System.EventHandler(this.lbStatus_Click);
            this.lbfinished.Click += new System.EventHandler(this.lbStatus_Click);
            this.lbPaid.Click += new System.EventHandler(this.lbStatus_Click);
            this.lbVoid.Click += new System.EventHandler(this.lbStatus_Click);
            this.lbPrintCheck.Click += new System.EventHandler(this.lbStatus_Click);
            setLang();
        }

        /// <summary>
        /// Shows the base controls' captions in the current language.
        /// </summary>
        protected void setLang()
        {
            btExit.Text = CNN.funcLang("Close");
            btLang.Text = CNN.funcLang("English/中文");
            btnPrevPage.Text = CNN.funcLang("Prev Page");
            bnNextPage.Text = CNN.funcLang("Next Page");
            lbDateTime.Text = datestr.ToShortDateString();
            rdall.Text = CNN.funcLang("All");
            Chb.Text = CNN.funcLang("Finished");
            Serving.Text = CNN.funcLang("Serving");
            lbserving.Text = CNN.funcLang("Serving");
            lbfinished.Text = CNN.funcLang("Finished");
            lbPaid.Text = CNN.funcLang("Paid");
            lbVoid.Text = CNN.funcLang("Void");
            lbPrintCheck.Text = CNN.funcLang("Print Check");
        }

        public virtual void baseDataLoad()
        {
            setLang();
        }

        protected virtual void sLang()
        {
            CNN.enLang = !CNN.enLang;
            setLang();
        }

        protected virtual void btClose_Click()
        {
            formfinished();
        }

        /// <summary>
        /// Lists the orders of the current type in one status: 0 serving and unpaid, 1 finished
        /// and unpaid, 2 paid, 3 any, 4 void, 5 finished with the check printed.
        /// </summary>
        protected virtual void searchcond2(int odtype)
        {
            string[] status = { " and finished <> 1 and paystatus <> 1", " and finished = 1 and paystatus <> 1", " and paystatus = 1", "", " and OrderIsVoid = 1", " and finished = 1 and IsPrintChecked = 1" };
            searchorder(condistions[conditionint] + status[odtype]);
        }

        private void lbStatus_Click(object sender, EventArgs e)
        {
            if (sender == lbserving) searchcond2(0);
            else if (sender == lbfinished) searchcond2(1);
            else if (sender == lbPaid) searchcond2(2);
            else if (sender == lbVoid) searchcond2(4);
            else searchcond2(5);
        }

        private void btExit_Click(object sender, EventArgs e)
        {
            btClose_Click();
        }

        private void btLang_Click(object sender, EventArgs e)
        {
            sLang();
        }
    }
}

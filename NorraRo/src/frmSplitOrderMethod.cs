/*
 * Lets the user choose how to split an order: by dish, or into a given number of equal-amount
 * sub-orders. The constructor stores the order ID, and Load ties the on-screen keypad to txtNum
 * and translates the captions. Each split button opens its split form as an MDI child of
 * CNN.rootForm, passing OrderID, and then closes this form. The state shared with the rest of the
 * program is held in static CNN flags, which the buttons set before closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorraRo.PosControl;

namespace NorraRo
{
    public class frmSplitOrderMethod : System.Windows.Forms.Form
    {

        #region 窗體設計器生成的代碼

        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.TextBox txtNum;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Title;
        /// <summary>
        /// On-screen keypad whose keys go into txtNum once Load sets its InputControl;
        /// btByAmount_Click parses that text.
        /// </summary>
        private NumKey2 numKey1 ;
        internal System.Windows.Forms.Button btByAmount;
        internal System.Windows.Forms.Button btByDish;
        internal System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Panel panel1;
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose; base.Dispose then disposes the
            // form and its child controls.
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.txtNum = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.btByAmount = new System.Windows.Forms.Button();
            this.Title = new System.Windows.Forms.Label();
            this.btByDish = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numKey1 = new NorraRo.PosControl.NumKey2();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.GroupBox1.Controls.Add(this.txtNum);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Location = new System.Drawing.Point(41, 109);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(383, 100);
            this.GroupBox1.TabIndex = 9;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "按金額分單(各子單金額相等)";
            // 
            // txtNum
            // 
            this.txtNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.txtNum.Location = new System.Drawing.Point(246, 44);
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(100, 26);
            this.txtNum.TabIndex = 2;
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(52, 47);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(73, 20);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "子單數量";
            // 
            // btByAmount
            // 
            this.btByAmount.BackColor = System.Drawing.Color.BurlyWood;
            this.btByAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btByAmount.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btByAmount.Location = new System.Drawing.Point(169, 290);
            this.btByAmount.Name = "btByAmount";
            this.btByAmount.Size = new System.Drawing.Size(128, 80);
            this.btByAmount.TabIndex = 172;
            this.btByAmount.Text = "Split Order By Amount";
            this.btByAmount.UseVisualStyleBackColor = false;
            this.btByAmount.Click += new System.EventHandler(this.btByAmount_Click);
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Font = new System.Drawing.Font("Times New Roman", 27.75F, System.Drawing.FontStyle.Bold);
            this.Title.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Title.Location = new System.Drawing.Point(31, 20);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(252, 42);
            this.Title.TabIndex = 8;
            this.Title.Text = "選擇分單方式";
            this.Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btByDish
            // 
            this.btByDish.BackColor = System.Drawing.Color.BurlyWood;
            this.btByDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btByDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btByDish.Location = new System.Drawing.Point(12, 290);
            this.btByDish.Name = "btByDish";
            this.btByDish.Size = new System.Drawing.Size(128, 80);
            this.btByDish.TabIndex = 173;
            this.btByDish.Text = "Split Order By Dish";
            this.btByDish.UseVisualStyleBackColor = false;
            this.btByDish.Click += new System.EventHandler(this.btByDish_Click);
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(331, 290);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(128, 80);
            this.btClose.TabIndex = 174;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(24, 96);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(418, 127);
            this.panel1.TabIndex = 175;
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(506, 80);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 130;
            // 
            // frmSplitOrderMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(795, 415);
            this.ControlBox = false;
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btByDish);
            this.Controls.Add(this.btByAmount);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Title);
            this.Controls.Add(this.panel1);
            this.Name = "frmSplitOrderMethod";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSplitOrderMethod_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

      #endregion
         
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Passed on to whichever split screen opens. It is -1 until the constructor sets it.
        /// </summary>
        public int OrderID = -1;
        /// <summary>
        /// When true, choosing either split method also sets CNN.splitTagInOrder.
        /// </summary>
        public bool ComeFromSetOrder = false;

        public frmSplitOrderMethod(int oID)
        {
            //初始化元件
            InitializeComponent();
            this.OrderID = oID;
        }

        /// <summary>
        /// Read when the window handle is created, so changing CNN.EnableDoubleBuffer later has no
        /// effect on a form that is already shown.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // The extended style bit is OR-ed in, so the other ExStyle bits from the base
                // class are kept.
                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle = cp.ExStyle | 0x02000000;    // Turn on WS_EX_COMPOSITED 
                return cp;
            }
        }        
        
        #region 按鈕模塊
        //Split Order By Dish
        private void btByDish_Click(object sender, EventArgs e)
        {
            // The split screen is shown modeless inside the root MDI form, so this form is
            // closed right after instead of waiting for it; its opener disposes it.
            frmSplitOrders fso = new frmSplitOrders(OrderID);
            fso.MdiParent = CNN.rootForm;
            fso.Show();
            // The flag is set after the split form is shown and before this form closes.
            if (ComeFromSetOrder) CNN.splitTagInOrder = true;  //指正從下單界面通過分單方法中按鈕進入分單程序
            this.Close();
        }

        /// <summary>
        /// Leaving without splitting sets CNN.SplitOrderFinish and CNN.CloseSplitOrderFromtable.
        /// Neither split path sets these flags.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            //關閉 直接返回
            CNN.SplitOrderFinish = true;
            // Both flags are set before Close, so any handler that runs on closing already sees
            // them.
            CNN.CloseSplitOrderFromtable = true;  
            this.Close();
        }

        /// <summary>
        /// Runs before the form is first shown, after the constructor has run InitializeComponent.
        /// </summary>
        private void frmSplitOrderMethod_Load(object sender, EventArgs e)
        {
            //初始化 numKey1 
            this.numKey1.InputControl = this.txtNum ;
            // Captions are replaced at load with CNN.funcLang translations, overriding the
            // designer text.
            this.btClose.Text = CNN.funcLang("Close");
            this.btByDish.Text = CNN.funcLang("Split Order By Dish");
            this.btByAmount.Text = CNN.funcLang("Split Order By Amount");
            this.Label2.Text = CNN.funcLang("Number of Sub Orders:");
            this.GroupBox1.Text = CNN.funcLang("Split Order By Amount");
            this.Title.Text = CNN.funcLang("Select Methods for Splitting Order");
        }

        /// <summary>
        /// Checks the sub-order count before opening the equal-amount split. On bad input a message
        /// is shown and this form stays open for another try.
        /// </summary>
        private void btByAmount_Click(object sender, EventArgs e)
        {
            // num reaches frmSplitByAmount only after a successful parse with a value of at least
            // 2.
            int num = 0;
            //檢測是否輸入數字
            try
            {
                // txtNum is filled from the numKey1 keypad. Empty text, a non-number or a value
                // outside int range throws into the catch. Fewer than two sub-orders is also
                // rejected, since an equal split needs at least two.
                num = int.Parse(txtNum.Text.ToString());
                //檢測子單數量是否至少為2
                if (num < 2)
                {
                    // The message is modal and disposed once it returns; the return keeps this
                    // form open with txtNum unchanged.
                    frmShowMess shmsg1 = new frmShowMess("Wrong number,Please input again.", 5);
                    shmsg1.ShowDialog();
                    shmsg1.Dispose();
                    return;
                }
            }
            catch (Exception)
            {
                frmShowMess shmsg2 = new frmShowMess("Wrong number,Please input again.", 5);
                shmsg2.ShowDialog();
                shmsg2.Dispose();
                return;
            }
            //按金額分單 金額相同 跳轉畫面 並傳入參數 訂單資料與子單數量
            frmSplitByAmount fsba = new frmSplitByAmount(this.OrderID, num);
            fsba.MdiParent = CNN.rootForm;
            fsba.Show();
            // This sets the same flag as the dish path, so later code sees the same state
            // whichever split method was picked.
            if (ComeFromSetOrder) CNN.splitTagInOrder = true;
            this.Close();
        }
        #endregion
    }
}

/*
 * Shows a numeric-entry form and hands its result back through public fields. Load copies value,
 * showTitle, IsShowDot and isiSale into the text box, title, on-screen keypad and timer, then
 * builds seven quick-method buttons in the side panel. The caller reads status, value and methodid
 * after the form closes. OK normalizes and checks the typed number, a quick button records
 * methodid instead, and Cancel clears status. When isiSale is set, a timer polls a scale and
 * writes each positive weight into the text box.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    public class frmSpChange : System.Windows.Forms.Form
    {
        #region "Windows 窗体设计器生成的代码 "

        public frmSpChange()
        {
            InitializeComponent();
        }


        /// <summary>
        /// When CNN.EnableDoubleBuffer is on, this adds the composited extended window style
        /// (WS_EX_COMPOSITED) so the form and its children paint double-buffered.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x2000000;
                return cp;
            }
        }
        //Form 重写 Dispose，以清理组件列表。
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //Windows 窗体设计器所必需的
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// This is both input and output: Load shows it in txtValue, and OK or the fraction
        /// handlers overwrite it with the result.
        /// </summary>
        public string value = "";
        public string showTitle = "";
        public bool IsShowDot = true;
        /// <summary>
        /// This is true after OK with parsable input, after a quick-method button or after a
        /// fraction handler, and false after Cancel.
        /// </summary>
        public bool status = false;
        /// <summary>
        /// This stays -1 unless a quick-method button closes the form, in which case it holds that
        /// button's Tag, 1 to 7.
        /// </summary>
        public int methodid = -1;
        public string value2 = "";
        public string showTitle2 = "";
        public bool isiSale = false;
        public bool ShowPerButt = false;
        System.Windows.Forms.Label lbTitle;
        private NorraRo.PosControl.NumKey numKey1;
        internal System.Windows.Forms.Button btDeliFeeHide;
        internal System.Windows.Forms.Button btDeliFeeOk;
        internal System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Timer tmeiSale;
        private System.Windows.Forms.Panel palQuickSp2;

        //注意: 以下过程是 Windows 窗体设计器所必需的
        //可以使用 Windows 窗体设计器修改此过程。
        //不要使用代码编辑器修改它。
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbTitle = new System.Windows.Forms.Label();
            this.btDeliFeeHide = new System.Windows.Forms.Button();
            this.btDeliFeeOk = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.tmeiSale = new System.Windows.Forms.Timer(this.components);
            this.palQuickSp2 = new System.Windows.Forms.Panel();
            this.numKey1 = new NorraRo.PosControl.NumKey();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTitle.Location = new System.Drawing.Point(29, 28);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(46, 20);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Title";
            // 
            // btDeliFeeHide
            // 
            this.btDeliFeeHide.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDeliFeeHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeHide.Location = new System.Drawing.Point(305, 373);
            this.btDeliFeeHide.Name = "btDeliFeeHide";
            this.btDeliFeeHide.Size = new System.Drawing.Size(89, 56);
            this.btDeliFeeHide.TabIndex = 84;
            this.btDeliFeeHide.Text = "Cancel";
            this.btDeliFeeHide.UseVisualStyleBackColor = false;
            this.btDeliFeeHide.Click += new System.EventHandler(this.btDeliFeeHide_Click);
            // 
            // btDeliFeeOk
            // 
            this.btDeliFeeOk.BackColor = System.Drawing.SystemColors.Control;
            this.btDeliFeeOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDeliFeeOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDeliFeeOk.Location = new System.Drawing.Point(305, 300);
            this.btDeliFeeOk.Name = "btDeliFeeOk";
            this.btDeliFeeOk.Size = new System.Drawing.Size(89, 56);
            this.btDeliFeeOk.TabIndex = 83;
            this.btDeliFeeOk.Text = "OK";
            this.btDeliFeeOk.UseVisualStyleBackColor = false;
            this.btDeliFeeOk.Click += new System.EventHandler(this.btDeliFeeOk_Click);
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtValue.Location = new System.Drawing.Point(33, 64);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(249, 29);
            this.txtValue.TabIndex = 82;
            this.txtValue.Enter += new System.EventHandler(this.txtValue_Enter);
            // 
            // tmeiSale
            // 
            this.tmeiSale.Interval = 800;
            this.tmeiSale.Tick += new System.EventHandler(this.tmeiSale_Tick);
            // 
            // palQuickSp2
            // 
            this.palQuickSp2.Location = new System.Drawing.Point(305, 12);
            this.palQuickSp2.Name = "palQuickSp2";
            this.palQuickSp2.Size = new System.Drawing.Size(105, 272);
            this.palQuickSp2.TabIndex = 86;
            // 
            // numKey1
            // 
            this.numKey1.Location = new System.Drawing.Point(27, 134);
            this.numKey1.Name = "numKey1";
            this.numKey1.Size = new System.Drawing.Size(265, 290);
            this.numKey1.TabIndex = 85;
            // 
            // frmSpChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 448);
            this.ControlBox = false;
            this.Controls.Add(this.palQuickSp2);
            this.Controls.Add(this.numKey1);
            this.Controls.Add(this.btDeliFeeHide);
            this.Controls.Add(this.btDeliFeeOk);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSpChange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSpChange_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private void frmSpChange_Load(object sender, System.EventArgs e)
        {
            numKey1.InputControl = txtValue;
            txtValue.Text = value;
            numKey1.IsShowDot = IsShowDot;
            // Apostrophes are swapped for the typographic form before the text is looked up for
            // translation.
            lbTitle.Text = CNN.funcLang(showTitle.Replace("'", "’"));
            btDeliFeeHide.Text = CNN.funcLang("Cancel");
            btDeliFeeOk.Text = CNN.funcLang("OK");

            // Scale polling runs only when isiSale is set. The timer ticks every 800 ms until
            // Cancel or a fraction handler disables it.
            if (isiSale) tmeiSale.Enabled = true;

            System.Drawing.Font myFont = new System.Drawing.Font("Arial", CNN.MenuFontShowSize - 2, CNN.MenuFontShowBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
            int buttonWidth = 80;
            int buttonHeight = 35;
            int buttonLeft = 0;
            int buttonTop = 0;
            string buttonText = "";

            // Buttons stack down the panel 40 pixels apart (35 high plus a 5 gap), at tops 0, 40,
            // … 240, inside the 272-pixel panel. Labels come from index i+1, so entry 0 of each
            // method list is never shown.
            for (int i = 0; i < 7; i++)
            {
                System.Windows.Forms.Button dynamicButton = new System.Windows.Forms.Button();
                buttonText = CNN.enLang ? CNN.specialMethod[i + 1] : CNN.specialMethodCN[i + 1];

                Common.Globals.SetMyButton(
                    dynamicButton,
                    string.Concat("mSp", i.ToString()),
                    buttonText,
                    buttonLeft,
                    buttonTop,
                    buttonWidth,
                    buttonHeight,
                    30 + i,
                    FlatStyle.Standard,
                    myFont
                );

                dynamicButton.Tag = i + 1;
                dynamicButton.BackColor = System.Drawing.Color.FromArgb(50, 50, 64);
                dynamicButton.ForeColor = System.Drawing.Color.White;
                dynamicButton.Click += new System.EventHandler(this.mSPbuton_click);
                palQuickSp2.Controls.Add(dynamicButton);

                buttonTop += buttonHeight + 5;
            }
        }

        private void mSPbuton_click(object sender, System.EventArgs e)
        {
            // The Tag set at creation (i+1) is parsed back here, so methodid matches the label's
            // index in the method list.
            methodid = Convert.ToInt32(((Button)sender).Tag.ToString().Trim());
            status = true;
            Close();
        }
        private void btDeliFeeOk_Click(object sender, System.EventArgs e)
        {
            status = true;
            value = txtValue.Text.Trim();
            // Empty input is treated as "0", so OK with a blank box still succeeds.
            value = value.Length == 0 ? "0" : value;

            //考虑全角符号以及错误符号 20141209
            value = value
                .Replace("０", "0")
                .Replace("１", "1")
                .Replace("２", "2")
                .Replace("３", "3")
                .Replace("４", "4")
                .Replace("５", "5")
                .Replace("６", "6")
                .Replace("７", "7")
                .Replace("８", "8")
                .Replace("９", "9")
                .Replace("。", ".");
            // The parse only checks the text. For example, "１２。５" becomes "12.5" and passes. On
            // failure an error message is shown and the form stays open for correction.
            try
            {
                double test = double.Parse(value);
                Close();
            }
            catch
            {
                NorraRo.frmShowMess theErrMess = new NorraRo.frmShowMess("Error Input Number.", 5);
                theErrMess.ShowDialog();
                theErrMess.Dispose();
            }
        }

        private void btDeliFeeHide_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            status = false;
            Close();
        }

        private void txtValue_Enter(object sender, System.EventArgs e)
        {
            numKey1.InputControl = txtValue;
        }

        private void tmeiSale_Tick(object sender, System.EventArgs e)
        {
            if (CNN.boolConfig("isScale") && CNN.intConfig("ScaleComPort") > 0)
            {
                // Only a positive reading replaces the text, so a zero or absent weight leaves
                // what the user typed.
                CNN.GetScaleWeight(50);
                if (CNN.DScaleWeight>0) txtValue.Text = CNN.DScaleWeight.ToString();
            }
        }

        /// <summary>
        /// Each fraction handler stops scale polling and closes with a fixed value that skips
        /// number checking: 1/2 here, 1/3 as 0.33 and 1/4 below.
        /// </summary>
        private void btPer21_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            status = true;
            value = "0.5";
            Close();
        }

        private void btPer31_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            status = true;
            value = "0.33";
            Close();
        }

        private void btPer41_Click(object sender, System.EventArgs e)
        {
            tmeiSale.Enabled = false;
            status = true;
            value = "0.25";
            Close();
        }
    }
}

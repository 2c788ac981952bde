/*
 * A password dialog for touch screens: an on-screen numeric keypad types into a masked box, and
 * Load, OK, Enter and Cancel each call an empty virtual hook that a subclass fills in. Text that
 * looks like a card swipe is caught as it arrives, so a swipe can submit or move focus to OK with
 * no keypress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace NorraRo
{
    public class frmPass : Form
    {
        private Button btnEn;
        private Button bncancel;
        private Button btnClear;
        public TextBox txtpw;
        private NorraRo.PosControl.NumKeyCode2 numKeyCode21;
        private Label label1;
        private IContainer components = null;

        public frmPass()
        {
            InitializeComponent();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam = base.CreateParams;
                // Composited painting double-buffers the form and its children, cutting flicker
                // while the keypad repaints.
                handleParam.ExStyle |= 0x02000000;   // WS_EX_COMPOSITED       
                return handleParam;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            txtpw.Clear();
        }

       
        private void frmPass_Load(object sender, EventArgs e)
        {
            // The keypad is bound to the box before the baseDataLoad hook runs.
            numKeyCode21.InputControl = txtpw;
            txtpw.Focus();
            baseDataLoad();
        }

        private void bncancel_Click(object sender, EventArgs e)
        {
            btCancel();
        }

        /// <summary>
        /// The hooks do nothing here; subclasses override them to load data and to act on OK and
        /// Cancel.
        /// </summary>
        public virtual void baseDataLoad()
        { }

        public virtual void btCancel()
        { }

        public virtual void btOk()
        { }

        private void btnEn_Click(object sender, EventArgs e)
        {
            btOk();
        }

        private void txtpw_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) btOk();
        }

        private void txtpw_TextChanged(object sender, EventArgs e)
        {
            string w = txtpw.Text.Trim();
            // With TimeCardType 0, "%1234?" (6 chars, over 3, starts with % and ends with ?)
            // submits at once; type 1 needs over 10 chars and only focuses OK.
            if (CNN.boolConfig("UseTimeCard"))
            {
                if (CNN.intConfig("TimeCardType") == 0 && w.Length > 3)
                {
                    if (w.Substring(0, 1) == "%" && (w.Substring(w.Length - 1, 1) == "%" || w.Substring(w.Length - 1, 1) == "?"))
                        btOk();
                }
                if (CNN.intConfig("TimeCardType") == 1 && w.Length > 10)
                {
                    if (w.Substring(0, 1) == "%" && (w.Substring(w.Length - 1, 1) == "%" || w.Substring(w.Length - 1, 1) == "?"))
                        btnEn.Focus();
                }
            }
            // Keeps the caret at the end so keypad or swipe input appends.
            txtpw.SelectionStart = txtpw.Text.Length;

        }

        /// <summary>
        /// Counts launches, so the explorer shortcut runs once per form instance.
        /// </summary>
        private int expInt = 0;
        private void label1_Click(object sender, EventArgs e)
        {
            if (txtpw.Text.Trim() == "<MAINTENANCE_CODE>" && expInt == 0)
            {
                expInt++;
                CNN.Execute(@"c:\windows\explorer.exe", 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnEn = new Button();
            this.bncancel = new Button();
            this.btnClear = new Button();
            this.txtpw = new TextBox();
            this.numKeyCode21 = new NorraRo.PosControl.NumKeyCode2();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // btnEn
            // 
            this.btnEn.BackColor = Color.BurlyWood;
            this.btnEn.DialogResult = DialogResult.Cancel;
            this.btnEn.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.btnEn.ImeMode = ImeMode.NoControl;
            this.btnEn.Location = new Point(182, 408);
            this.btnEn.Name = "btnEn";
            this.btnEn.Size = new Size(127, 45);
            this.btnEn.TabIndex = 44;
            this.btnEn.Text = "&OK";
            this.btnEn.UseVisualStyleBackColor = false;
            this.btnEn.Click += new EventHandler(this.btnEn_Click);
            // 
            // bncancel
            // 
            this.bncancel.BackColor = Color.BurlyWood;
            this.bncancel.DialogResult = DialogResult.Cancel;
            this.bncancel.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.bncancel.ImeMode = ImeMode.NoControl;
            this.bncancel.Location = new Point(53, 408);
            this.bncancel.Name = "bncancel";
            this.bncancel.Size = new Size(127, 45);
            this.bncancel.TabIndex = 43;
            this.bncancel.Text = "&Cancel";
            this.bncancel.UseVisualStyleBackColor = false;
            this.bncancel.Click += new EventHandler(this.bncancel_Click);
            // 
            // btnClear
            // 
            this.btnClear.BackColor = Color.BurlyWood;
            this.btnClear.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClear.ImeMode = ImeMode.NoControl;
            this.btnClear.Location = new Point(250, 29);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(80, 48);
            this.btnClear.TabIndex = 42;
            this.btnClear.Text = "Clea&r";
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // txtpw
            // 
            this.txtpw.Font = new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold);
            this.txtpw.ImeMode = ImeMode.Disable;
            this.txtpw.Location = new Point(42, 37);
            this.txtpw.Name = "txtpw";
            this.txtpw.PasswordChar = '*';
            this.txtpw.Size = new Size(200, 31);
            this.txtpw.TabIndex = 41;
            this.txtpw.TextChanged += new EventHandler(this.txtpw_TextChanged);
            this.txtpw.KeyUp += new KeyEventHandler(this.txtpw_KeyUp);
            // 
            // numKeyCode21
            // 
            this.numKeyCode21.Location = new Point(40, 96);
            this.numKeyCode21.Name = "numKeyCode21";
            this.numKeyCode21.Size = new Size(290, 290);
            this.numKeyCode21.TabIndex = 45;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("宋体", 24F);
            this.label1.Location = new Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(31, 33);
            this.label1.TabIndex = 46;
            this.label1.Text = " ";
            this.label1.Click += new EventHandler(this.label1_Click);
            // 
            // frmPass
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(372, 478);
            this.Controls.Add(this.numKeyCode21);
            this.Controls.Add(this.btnEn);
            this.Controls.Add(this.bncancel);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.txtpw);
            this.Controls.Add(this.label1);
            this.Name = "frmPass";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Please Input your password";
            this.Load += new EventHandler(this.frmPass_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

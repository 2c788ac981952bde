/*
 * Lets an operator choose how many points to redeem from a card's balance: by typing on an
 * on-screen keypad, by pressing one of eight preset buttons whose captions are loaded from the
 * buffetconfig table, or by entering a whole-number custom amount that is also written back to
 * that table. The keypad and preset paths first compare the amount with the balance parsed from
 * label2. Every path then hands the amount to quickinput, which checks it against totalamount,
 * stores it, sets exitstatus and closes the form. The Load handler must run before any check,
 * because it is what puts the balance into label2.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using CommonBase;
using System.Globalization;

namespace NorraRo
{
    /// <summary>
    /// The form's own code closes it in just two places, quickinput and bnCancel_Click, so
    /// exitstatus and the amount properties describe how it closed.
    /// </summary>
    public class frmDispoint : System.Windows.Forms.Form
    {
        /// <summary>
        /// cardno is shown as the card number and total as the point balance. Every requested
        /// amount is checked against this total.
        /// </summary>
        public frmDispoint(string cardno, double total)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            this.cardno = cardno;
            this.total = total;
            // totalamount is the cap that quickinput enforces; it starts equal to total, so the
            // label2 check and the quickinput check normally compare against the same number.
            this.totalamount = total;
        }
        /// <summary>
        /// Used only to fill label2 in Load; the later balance checks parse label2's text rather
        /// than reading this field.
        /// </summary>
        double total;

        /// <summary>
        /// Stays null unless something adds components; Dispose skips it in that case.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The keypad entry that bnOK_Click parses; digit buttons and the "." button append to it.
        /// </summary>
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.GroupBox DisBox;
        private System.Windows.Forms.Button bnback;
        private System.Windows.Forms.Button bnOK;
        private System.Windows.Forms.Button bnC;
        private System.Windows.Forms.Button bnDot;
        private System.Windows.Forms.Button bn0;
        private System.Windows.Forms.Button bn3;
        private System.Windows.Forms.Button bn2;
        private System.Windows.Forms.Button bn1;
        private System.Windows.Forms.Button bn5;
        private System.Windows.Forms.Button bn4;
        private System.Windows.Forms.Button bn8;
        private System.Windows.Forms.Button bn7;
        private System.Windows.Forms.Button bn6;
        private System.Windows.Forms.Button bn9;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bnEnpty;
        private System.Windows.Forms.Button bn30off;
        private System.Windows.Forms.Button bn25off;
        private System.Windows.Forms.Button bn20off;
        private System.Windows.Forms.Button bn15off;
        private System.Windows.Forms.Button bn10off;
        private System.Windows.Forms.Button bn5off;
        private System.Windows.Forms.Button bn2off;
        private System.Windows.Forms.Button bn1off;
        internal System.Windows.Forms.GroupBox GroupBox2;
        /// <summary>
        /// Holds the custom amount for btn_Input; bnEnpty resets it to "0".
        /// </summary>
        private System.Windows.Forms.TextBox TB_DisNum;
        internal System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// label2 shows the point balance and is parsed again on every keypad or preset check.
        /// </summary>
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Shows the card number passed to the constructor.
        /// </summary>
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_Input;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bnback = new System.Windows.Forms.Button();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnC = new System.Windows.Forms.Button();
            this.bnDot = new System.Windows.Forms.Button();
            this.bn0 = new System.Windows.Forms.Button();
            this.bn3 = new System.Windows.Forms.Button();
            this.bn2 = new System.Windows.Forms.Button();
            this.bn1 = new System.Windows.Forms.Button();
            this.bn5 = new System.Windows.Forms.Button();
            this.bn4 = new System.Windows.Forms.Button();
            this.bn8 = new System.Windows.Forms.Button();
            this.bn7 = new System.Windows.Forms.Button();
            this.bn6 = new System.Windows.Forms.Button();
            this.bn9 = new System.Windows.Forms.Button();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.DisBox = new System.Windows.Forms.GroupBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.TB_DisNum = new System.Windows.Forms.TextBox();
            this.btn_Input = new System.Windows.Forms.Button();
            this.bnEnpty = new System.Windows.Forms.Button();
            this.bn30off = new System.Windows.Forms.Button();
            this.bn25off = new System.Windows.Forms.Button();
            this.bn20off = new System.Windows.Forms.Button();
            this.bn15off = new System.Windows.Forms.Button();
            this.bn10off = new System.Windows.Forms.Button();
            this.bn5off = new System.Windows.Forms.Button();
            this.bn2off = new System.Windows.Forms.Button();
            this.bn1off = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.DisBox.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnback
            // 
            this.bnback.BackColor = System.Drawing.Color.BurlyWood;
            this.bnback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnback.Location = new System.Drawing.Point(122, 247);
            this.bnback.Name = "bnback";
            this.bnback.Size = new System.Drawing.Size(106, 77);
            this.bnback.TabIndex = 37;
            this.bnback.Text = "<-";
            this.bnback.UseVisualStyleBackColor = false;
            this.bnback.Click += new System.EventHandler(this.bnback_Click);
            // 
            // bnOK
            // 
            this.bnOK.BackColor = System.Drawing.Color.BurlyWood;
            this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOK.Location = new System.Drawing.Point(348, 247);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(218, 77);
            this.bnOK.TabIndex = 36;
            this.bnOK.Text = "O&K";
            this.bnOK.UseVisualStyleBackColor = false;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnC
            // 
            this.bnC.BackColor = System.Drawing.Color.BurlyWood;
            this.bnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnC.Location = new System.Drawing.Point(235, 247);
            this.bnC.Name = "bnC";
            this.bnC.Size = new System.Drawing.Size(106, 77);
            this.bnC.TabIndex = 35;
            this.bnC.Text = "C";
            this.bnC.UseVisualStyleBackColor = false;
            this.bnC.Click += new System.EventHandler(this.bnC_Click);
            // 
            // bnDot
            // 
            this.bnDot.BackColor = System.Drawing.Color.BurlyWood;
            this.bnDot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnDot.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnDot.Location = new System.Drawing.Point(10, 247);
            this.bnDot.Name = "bnDot";
            this.bnDot.Size = new System.Drawing.Size(105, 77);
            this.bnDot.TabIndex = 34;
            this.bnDot.Text = ".";
            this.bnDot.UseVisualStyleBackColor = false;
            this.bnDot.Click += new System.EventHandler(this.Button18_Click);
            // 
            // bn0
            // 
            this.bn0.BackColor = System.Drawing.Color.BurlyWood;
            this.bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn0.Location = new System.Drawing.Point(10, 163);
            this.bn0.Name = "bn0";
            this.bn0.Size = new System.Drawing.Size(105, 77);
            this.bn0.TabIndex = 33;
            this.bn0.Text = "0";
            this.bn0.UseVisualStyleBackColor = false;
            this.bn0.Click += new System.EventHandler(this.Button17_Click);
            // 
            // bn3
            // 
            this.bn3.BackColor = System.Drawing.Color.BurlyWood;
            this.bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn3.Location = new System.Drawing.Point(348, 163);
            this.bn3.Name = "bn3";
            this.bn3.Size = new System.Drawing.Size(106, 77);
            this.bn3.TabIndex = 32;
            this.bn3.Text = "3";
            this.bn3.UseVisualStyleBackColor = false;
            this.bn3.Click += new System.EventHandler(this.Button16_Click);
            // 
            // bn2
            // 
            this.bn2.BackColor = System.Drawing.Color.BurlyWood;
            this.bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2.Location = new System.Drawing.Point(235, 163);
            this.bn2.Name = "bn2";
            this.bn2.Size = new System.Drawing.Size(106, 77);
            this.bn2.TabIndex = 31;
            this.bn2.Text = "2";
            this.bn2.UseVisualStyleBackColor = false;
            this.bn2.Click += new System.EventHandler(this.Button15_Click);
            // 
            // bn1
            // 
            this.bn1.BackColor = System.Drawing.Color.BurlyWood;
            this.bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1.Location = new System.Drawing.Point(122, 163);
            this.bn1.Name = "bn1";
            this.bn1.Size = new System.Drawing.Size(106, 77);
            this.bn1.TabIndex = 30;
            this.bn1.Text = "1";
            this.bn1.UseVisualStyleBackColor = false;
            this.bn1.Click += new System.EventHandler(this.Button14_Click);
            // 
            // bn5
            // 
            this.bn5.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5.Location = new System.Drawing.Point(10, 79);
            this.bn5.Name = "bn5";
            this.bn5.Size = new System.Drawing.Size(105, 77);
            this.bn5.TabIndex = 28;
            this.bn5.Text = "5";
            this.bn5.UseVisualStyleBackColor = false;
            this.bn5.Click += new System.EventHandler(this.Button12_Click);
            // 
            // bn4
            // 
            this.bn4.BackColor = System.Drawing.Color.BurlyWood;
            this.bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn4.Location = new System.Drawing.Point(461, 163);
            this.bn4.Name = "bn4";
            this.bn4.Size = new System.Drawing.Size(105, 77);
            this.bn4.TabIndex = 27;
            this.bn4.Text = "4";
            this.bn4.UseVisualStyleBackColor = false;
            this.bn4.Click += new System.EventHandler(this.Button11_Click);
            // 
            // bn8
            // 
            this.bn8.BackColor = System.Drawing.Color.BurlyWood;
            this.bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn8.Location = new System.Drawing.Point(348, 79);
            this.bn8.Name = "bn8";
            this.bn8.Size = new System.Drawing.Size(106, 77);
            this.bn8.TabIndex = 25;
            this.bn8.Text = "8";
            this.bn8.UseVisualStyleBackColor = false;
            this.bn8.Click += new System.EventHandler(this.Button9_Click);
            // 
            // bn7
            // 
            this.bn7.BackColor = System.Drawing.Color.BurlyWood;
            this.bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn7.Location = new System.Drawing.Point(235, 79);
            this.bn7.Name = "bn7";
            this.bn7.Size = new System.Drawing.Size(106, 77);
            this.bn7.TabIndex = 24;
            this.bn7.Text = "7";
            this.bn7.UseVisualStyleBackColor = false;
            this.bn7.Click += new System.EventHandler(this.Button8_Click);
            // 
            // bn6
            // 
            this.bn6.BackColor = System.Drawing.Color.BurlyWood;
            this.bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn6.Location = new System.Drawing.Point(122, 79);
            this.bn6.Name = "bn6";
            this.bn6.Size = new System.Drawing.Size(106, 77);
            this.bn6.TabIndex = 29;
            this.bn6.Text = "6";
            this.bn6.UseVisualStyleBackColor = false;
            this.bn6.Click += new System.EventHandler(this.Button20_Click);
            // 
            // bn9
            // 
            this.bn9.BackColor = System.Drawing.Color.BurlyWood;
            this.bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn9.Location = new System.Drawing.Point(461, 79);
            this.bn9.Name = "bn9";
            this.bn9.Size = new System.Drawing.Size(105, 77);
            this.bn9.TabIndex = 26;
            this.bn9.Text = "9";
            this.bn9.UseVisualStyleBackColor = false;
            this.bn9.Click += new System.EventHandler(this.Button10_Click);
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtInput.Location = new System.Drawing.Point(10, 26);
            this.txtInput.Name = "txtInput";
            this.txtInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtInput.Size = new System.Drawing.Size(556, 32);
            this.txtInput.TabIndex = 38;
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // DisBox
            // 
            this.DisBox.Controls.Add(this.bnC);
            this.DisBox.Controls.Add(this.bnDot);
            this.DisBox.Controls.Add(this.bn0);
            this.DisBox.Controls.Add(this.bn3);
            this.DisBox.Controls.Add(this.bn2);
            this.DisBox.Controls.Add(this.bn1);
            this.DisBox.Controls.Add(this.bn5);
            this.DisBox.Controls.Add(this.bn4);
            this.DisBox.Controls.Add(this.bn8);
            this.DisBox.Controls.Add(this.bn7);
            this.DisBox.Controls.Add(this.bn6);
            this.DisBox.Controls.Add(this.bn9);
            this.DisBox.Controls.Add(this.txtInput);
            this.DisBox.Controls.Add(this.bnback);
            this.DisBox.Controls.Add(this.bnOK);
            this.DisBox.Location = new System.Drawing.Point(12, 12);
            this.DisBox.Name = "DisBox";
            this.DisBox.Size = new System.Drawing.Size(576, 341);
            this.DisBox.TabIndex = 40;
            this.DisBox.TabStop = false;
            this.DisBox.Text = "Discount Point Amount";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.TB_DisNum);
            this.GroupBox1.Controls.Add(this.btn_Input);
            this.GroupBox1.Controls.Add(this.bnEnpty);
            this.GroupBox1.Controls.Add(this.bn30off);
            this.GroupBox1.Controls.Add(this.bn25off);
            this.GroupBox1.Controls.Add(this.bn20off);
            this.GroupBox1.Controls.Add(this.bn15off);
            this.GroupBox1.Controls.Add(this.bn10off);
            this.GroupBox1.Controls.Add(this.bn5off);
            this.GroupBox1.Controls.Add(this.bn2off);
            this.GroupBox1.Controls.Add(this.bn1off);
            this.GroupBox1.Location = new System.Drawing.Point(12, 359);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(794, 242);
            this.GroupBox1.TabIndex = 44;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Quick Input";
            // 
            // TB_DisNum
            // 
            this.TB_DisNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TB_DisNum.Location = new System.Drawing.Point(583, 45);
            this.TB_DisNum.Name = "TB_DisNum";
            this.TB_DisNum.Size = new System.Drawing.Size(203, 31);
            this.TB_DisNum.TabIndex = 54;
            this.TB_DisNum.Text = "0";
            this.TB_DisNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.TB_DisNum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TB_DisNum_KeyPress);
            // 
            // btn_Input
            // 
            this.btn_Input.BackColor = System.Drawing.Color.BurlyWood;
            this.btn_Input.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Input.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Input.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Input.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btn_Input.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Input.Location = new System.Drawing.Point(583, 137);
            this.btn_Input.Name = "btn_Input";
            this.btn_Input.Size = new System.Drawing.Size(203, 96);
            this.btn_Input.TabIndex = 55;
            this.btn_Input.Text = "&Input";
            this.btn_Input.UseVisualStyleBackColor = false;
            this.btn_Input.Click += new System.EventHandler(this.btn_Input_Click);
            // 
            // bnEnpty
            // 
            this.bnEnpty.BackColor = System.Drawing.Color.BurlyWood;
            this.bnEnpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnEnpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnEnpty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnEnpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnEnpty.Location = new System.Drawing.Point(374, 164);
            this.bnEnpty.Name = "bnEnpty";
            this.bnEnpty.Size = new System.Drawing.Size(183, 69);
            this.bnEnpty.TabIndex = 53;
            this.bnEnpty.Text = "C";
            this.bnEnpty.UseVisualStyleBackColor = false;
            this.bnEnpty.Click += new System.EventHandler(this.bnEnpty_Click);
            // 
            // bn30off
            // 
            this.bn30off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn30off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn30off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn30off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn30off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn30off.Location = new System.Drawing.Point(192, 164);
            this.bn30off.Name = "bn30off";
            this.bn30off.Size = new System.Drawing.Size(182, 69);
            this.bn30off.TabIndex = 52;
            this.bn30off.Text = "$30";
            this.bn30off.UseVisualStyleBackColor = false;
            this.bn30off.Click += new System.EventHandler(this.bn30off_Click);
            // 
            // bn25off
            // 
            this.bn25off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn25off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn25off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn25off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn25off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn25off.Location = new System.Drawing.Point(10, 164);
            this.bn25off.Name = "bn25off";
            this.bn25off.Size = new System.Drawing.Size(182, 69);
            this.bn25off.TabIndex = 51;
            this.bn25off.Text = "$25";
            this.bn25off.UseVisualStyleBackColor = false;
            this.bn25off.Click += new System.EventHandler(this.bn25off_Click);
            // 
            // bn20off
            // 
            this.bn20off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn20off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn20off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn20off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn20off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn20off.Location = new System.Drawing.Point(374, 95);
            this.bn20off.Name = "bn20off";
            this.bn20off.Size = new System.Drawing.Size(183, 69);
            this.bn20off.TabIndex = 50;
            this.bn20off.Text = "$20";
            this.bn20off.UseVisualStyleBackColor = false;
            this.bn20off.Click += new System.EventHandler(this.bn20off_Click);
            // 
            // bn15off
            // 
            this.bn15off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn15off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn15off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn15off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn15off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn15off.Location = new System.Drawing.Point(192, 95);
            this.bn15off.Name = "bn15off";
            this.bn15off.Size = new System.Drawing.Size(182, 69);
            this.bn15off.TabIndex = 49;
            this.bn15off.Text = "$15";
            this.bn15off.UseVisualStyleBackColor = false;
            this.bn15off.Click += new System.EventHandler(this.bn15off_Click);
            // 
            // bn10off
            // 
            this.bn10off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn10off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn10off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn10off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn10off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn10off.Location = new System.Drawing.Point(10, 95);
            this.bn10off.Name = "bn10off";
            this.bn10off.Size = new System.Drawing.Size(182, 69);
            this.bn10off.TabIndex = 48;
            this.bn10off.Text = "$10";
            this.bn10off.UseVisualStyleBackColor = false;
            this.bn10off.Click += new System.EventHandler(this.bn10off_Click);
            // 
            // bn5off
            // 
            this.bn5off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn5off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn5off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn5off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn5off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn5off.Location = new System.Drawing.Point(374, 26);
            this.bn5off.Name = "bn5off";
            this.bn5off.Size = new System.Drawing.Size(183, 69);
            this.bn5off.TabIndex = 47;
            this.bn5off.Text = "$5";
            this.bn5off.UseVisualStyleBackColor = false;
            this.bn5off.Click += new System.EventHandler(this.bn5off_Click);
            // 
            // bn2off
            // 
            this.bn2off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn2off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn2off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn2off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn2off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn2off.Location = new System.Drawing.Point(192, 26);
            this.bn2off.Name = "bn2off";
            this.bn2off.Size = new System.Drawing.Size(182, 69);
            this.bn2off.TabIndex = 46;
            this.bn2off.Text = "$2";
            this.bn2off.UseVisualStyleBackColor = false;
            this.bn2off.Click += new System.EventHandler(this.bn2off_Click);
            // 
            // bn1off
            // 
            this.bn1off.BackColor = System.Drawing.Color.BurlyWood;
            this.bn1off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bn1off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bn1off.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bn1off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bn1off.Location = new System.Drawing.Point(10, 26);
            this.bn1off.Name = "bn1off";
            this.bn1off.Size = new System.Drawing.Size(182, 69);
            this.bn1off.TabIndex = 45;
            this.bn1off.Text = "$1";
            this.bn1off.UseVisualStyleBackColor = false;
            this.bn1off.Click += new System.EventHandler(this.bn1off_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnCancel.Location = new System.Drawing.Point(587, 259);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(211, 78);
            this.bnCancel.TabIndex = 45;
            this.bnCancel.Text = "&Cancel";
            this.bnCancel.UseVisualStyleBackColor = false;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.label2);
            this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox2.Location = new System.Drawing.Point(597, 95);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(201, 77);
            this.GroupBox2.TabIndex = 46;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Total Point";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "label2";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(597, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(201, 77);
            this.groupBox3.TabIndex = 47;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "VIP Card";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // frmDispoint
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(820, 616);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.DisBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmDispoint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmDisPoint";
            this.Load += new System.EventHandler(this.frmDispoint_Load);
            this.DisBox.ResumeLayout(false);
            this.DisBox.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// The amount chosen in this dialog. It stays 0 when the dialog is cancelled.
        /// </summary>
        public double getamount
        {
            get { return disamount; }
        }

        /// <summary>
        /// The second amount, filled only under UnionPayment when getamount was already non-zero.
        /// </summary>
        public double getamount2
        {
            get { return disamount2; }
        }

        /// <summary>
        /// Starts true; only bnCancel_Click sets it false, and quickinput sets it back to true
        /// before closing.
        /// </summary>
        bool status = true;
        /// <summary>
        /// Callers should read this rather than DialogResult.
        /// </summary>
        public bool exitstatus
        {
            get { return status; }
        }
        /// <summary>
        /// Wired to the "7" button, bn7.
        /// </summary>
        private void Button8_Click(object sender, System.EventArgs e)
        {
            this.addinput(7);
         
        }

        /// <summary>
        /// Wired to bn8.
        /// </summary>
        private void Button9_Click(object sender, System.EventArgs e)
        {
            this.addinput(8);
        
        }

        /// <summary>
        /// Wired to bn9.
        /// </summary>
        private void Button10_Click(object sender, System.EventArgs e)
        {
            this.addinput(9);
          
        }

        /// <summary>
        /// Wired to bn4.
        /// </summary>
        private void Button11_Click(object sender, System.EventArgs e)
        {
            this.addinput(4);
          
        }

        /// <summary>
        /// Wired to bn5.
        /// </summary>
        private void Button12_Click(object sender, System.EventArgs e)
        {
            this.addinput(5);
          
        }

        /// <summary>
        /// Wired to bn6, despite its handler number.
        /// </summary>
        private void Button20_Click(object sender, System.EventArgs e)
        {
            this.addinput(6);
         
        }

        /// <summary>
        /// Wired to bn1.
        /// </summary>
        private void Button14_Click(object sender, System.EventArgs e)
        {
            this.addinput(1);
        }

        /// <summary>
        /// Wired to bn2.
        /// </summary>
        private void Button15_Click(object sender, System.EventArgs e)
        {
            this.addinput(2);
        }

        /// <summary>
        /// Wired to bn3.
        /// </summary>
        private void Button16_Click(object sender, System.EventArgs e)
        {
            this.addinput(3);
        }

        /// <summary>
        /// Text overload, used for the decimal point.
        /// </summary>
        private void addinput(string num)
        {
            txtInput.Text = txtInput.Text + num;

        }
        /// <summary>
        /// Digit overload. The keypad buttons' handler names do not match their digits, so the
        /// number passed here is the one that counts.
        /// </summary>
        private void addinput(int num)
        {
            txtInput.Text = txtInput.Text + num.ToString(); ;

        }
        /// <summary>
        /// Wired to bn0, which sits at the left of the second row.
        /// </summary>
        private void Button17_Click(object sender, System.EventArgs e)
        {
            this.addinput(0);
           
        }

        /// <summary>
        /// Appends a point only when the entry has none yet, so a typed value never has two decimal
        /// points.
        /// </summary>
        private void Button18_Click(object sender, System.EventArgs e)
        {
            char dot = '.';

            // LastIndexOf gives -1 when the entry has no point. For "12.5" it gives 2, so the
            // guard below skips the append.
            int pos1 = txtInput.Text.LastIndexOf(dot);

            if(pos1<0)
            {
                this.addinput(".");
            }
            
        }

        private void bnC_Click(object sender, System.EventArgs e)
        {
            txtInput.Clear();
        }

        /// <summary>
        /// Removes the last character. On an empty entry it does nothing, which keeps Remove from
        /// getting a negative index.
        /// </summary>
        private void bnback_Click(object sender, System.EventArgs e)
        {
            int length = txtInput.Text.Length;
            if (length > 0)
                txtInput.Text = txtInput.Text.Remove(length - 1, 1);
        }


        /// <summary>
        /// Zero doubles as the empty-slot marker in quickinput under UnionPayment; an accepted
        /// amount of 0 leaves the slot looking empty.
        /// </summary>
        double disamount;
        double totalamount;
        /// <summary>
        /// Filled only by quickinput's second branch; otherwise it keeps its initial 0.
        /// </summary>
        double disamount2 = 0;
        public double totalAmountwithTax;
        public bool isPercentage;
        public double inputAmount = 0;
        public double inputAmount2 = 0;
        /// <summary>
        /// An empty entry does nothing. An entry that fails to parse shows a message and clears. An
        /// entry above the label2 balance is refused and cleared. Both UnionPayment branches
        /// validate the same way, and quickinput decides where the amount is stored.
        /// </summary>
        private void bnOK_Click(object sender, System.EventArgs e)
        {
            // Both branches run the same steps; the UnionPayment split only matters inside
            // quickinput.
            if (CNN.UnionPayment)
            {
             

                try
                {
                    if (txtInput.Text == string.Empty)
                    {
                        return;
                    }
                    else if (double.Parse(txtInput.Text) <= double.Parse(label2.Text))
                    {
                        quickinput(double.Parse(txtInput.Text));
                    }
                    else
                    {
                        // Returns with the dialog still open, so the operator can type a smaller
                        // amount.
                        MessageBox.Show("Total Point less then your input");

                        txtInput.Clear();
                        return;
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Not a valid Input");
                    txtInput.Clear();
                }
              
            }
            else
            {
                try
                {
                    if (txtInput.Text == string.Empty)
                    {
                        return;
                    }
                    else if (double.Parse(txtInput.Text) <= double.Parse(label2.Text))
                    {
                        quickinput(double.Parse(txtInput.Text));
                    }
                    else
                    {
                        MessageBox.Show("Total Point less then your input");
                        txtInput.Clear();
                        return;
                    }

                }
                catch (Exception)
                {
                    MessageBox.Show("Not a valid Input");
                    txtInput.Clear();
                }
                
            }
            
   
        }

        private string cardno = "";

        /// <summary>
        /// Fills the card and balance labels and relabels the eight preset buttons from the shop's
        /// DISCOUNT_BTN settings. label2 must hold a parsable number, because every later check
        /// parses it as the point balance.
        /// </summary>
        private void frmDispoint_Load(object sender, System.EventArgs e)
        {
            // The title shows totalamount through CNN.rdm, while label2 shows total unformatted;
            // both start from the same constructor value.
            this.Text = "Total Point Amount is: " + CNN.rdm(totalamount);
            label1.Text = cardno;
            label2.Text = total.ToString();
            this.Visible = true;
            IDbConnection dbcon = GlobalLib.InitDB(CNN.GetConnectionString());
            dbcon.Close();
            dbcon = GlobalLib.InitDB(CNN.GetConnectionString());
            string sql_cus;
           
            DataTable dt_Cus = new DataTable();
            // The query has no ORDER BY, so which preset button gets which row follows the order
            // in which the database returns the rows.
            sql_cus = "SELECT * FROM buffetconfig where name = 'DISCOUNT_BTN';";
            try
            {
                // The finally block closes the connection even when the fill throws; that
                // exception still leaves Load.
                dt_Cus = GlobalLib.TableFill(dbcon, sql_cus, null);
            }
            finally
            {
                dbcon.Close();
            }
            // Rows 0 to 7 map in order to the $1 through $30 buttons; with fewer than eight rows
            // the remaining buttons keep their existing captions.
            if (dt_Cus.Rows.Count > 0)
            {
                // Each caption is "$" followed by the configvalue text, the shape subStrToDouble
                // expects. For example, a configvalue of "12" becomes "$12" and is later read back
                // as 12.
                bn1off.Text = "$" + dt_Cus.Rows[0]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 1) bn2off.Text = "$" + dt_Cus.Rows[1]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 2) bn5off.Text = "$" + dt_Cus.Rows[2]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 3) bn10off.Text = "$" + dt_Cus.Rows[3]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 4) bn15off.Text = "$" + dt_Cus.Rows[4]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 5) bn20off.Text = "$" + dt_Cus.Rows[5]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 6) bn25off.Text = "$" + dt_Cus.Rows[6]["configvalue"].ToString();
                if (dt_Cus.Rows.Count > 7) bn30off.Text = "$" + dt_Cus.Rows[7]["configvalue"].ToString();
            }
           
        }
        /// <summary>
        /// bnCancel is also the form's CancelButton, so Esc runs this too. It sets exitstatus to
        /// false and returns no amount.
        /// </summary>
        private void bnCancel_Click(object sender, System.EventArgs e)
        {
            // The flag is set before Close so that a caller reading exitstatus after the dialog
            // ends sees the cancel.
            status = false;
            this.Close();
        }

        /// <summary>
        /// Common exit for every accepted amount, whether typed, preset or custom. It stores the
        /// amount, sets exitstatus to true and closes the dialog. If the amount fails the check
        /// against totalamount, the dialog stays open and nothing is stored.
        /// </summary>
        private void quickinput(double amount)
        {
            
            // For example, with totalamount 40 an amount of 45 is refused here, and the keypad
            // text is left as it was.
            if(amount>totalamount)
            {
                System.Windows.Forms.MessageBox.Show("Discount value cannot exceed total amount");
                return;
            }

            // With UnionPayment on, the first accepted amount goes to getamount while disamount is
            // still zero. Any later one goes to getamount2, so a zero disamount decides which slot
            // is filled.
            if (CNN.UnionPayment)
            {
                if (disamount == 0)
                {
                    disamount = amount;
                }
                else
                {
                    disamount2 = amount;
                }
            }
            else
            {
                disamount = amount;
            }
            // Closing happens only after an amount is stored, so exitstatus is true only when one
            // of the slots was written.
            status = true;
            this.Close();
        }

        /// <summary>
        /// Drops the first character, the "$" the load step puts in front of each preset. For
        /// example, "$15" becomes 15. A label without that prefix would lose its first digit.
        /// </summary>
        private double subStrToDouble(string priceStr)
        {
            return Convert.ToDouble(priceStr.Substring(1, priceStr.Length - 1));
        }


        /// <summary>
        /// The preset's value comes from its label text, so it always reflects the value loaded
        /// from settings, not the designer text. The same pattern repeats for each preset below.
        /// </summary>
        private void bn1off_Click(object sender, System.EventArgs e)
        {
                // The label text is read twice, once for the balance check and once for the value
                // passed on. For example, "$15" against a balance of 10 is refused before
                // quickinput is reached.
                if (subStrToDouble(this.bn1off.Text) <= double.Parse(label2.Text))
                {
                    quickinput(subStrToDouble(bn1off.Text));
                    return;
                }
                else
                {
                    MessageBox.Show("Total Point less then your input");

                    // The keypad entry is cleared here even though the refused value came from a
                    // preset caption.
                    txtInput.Clear();
                    return;
                }
           
        }

        private void bn2off_Click(object sender, System.EventArgs e)
        {
            // Same check as bn1off_Click, applied to the second preset row from settings.
            if (subStrToDouble(this.bn2off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn2off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
          
        }

        private void bn5off_Click(object sender, System.EventArgs e)
        {
            // Third preset; its designer caption is "$5", but Load may replace it.
            if (subStrToDouble(this.bn5off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn5off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
            
        }

        private void bn10off_Click(object sender, System.EventArgs e)
        {
            // Fourth preset, fed by the row at index 3.
            if (subStrToDouble(this.bn10off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn10off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
        }

        private void bn15off_Click(object sender, System.EventArgs e)
        {
            // Fifth preset, fed by the row at index 4.
            if (subStrToDouble(this.bn15off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn15off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
        }

        private void bn20off_Click(object sender, System.EventArgs e)
        {
            // Sixth preset, fed by the row at index 5.
            if (subStrToDouble(this.bn20off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn20off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
        }

        private void bn25off_Click(object sender, System.EventArgs e)
        {
            // Seventh preset, fed by the row at index 6.
            if (subStrToDouble(this.bn25off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn25off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
        }

        private void bn30off_Click(object sender, System.EventArgs e)
        {
            // Eighth and last preset, fed by the row at index 7.
            if (subStrToDouble(this.bn30off.Text) <= double.Parse(label2.Text))
            {
                quickinput(subStrToDouble(bn30off.Text));
                return;
            }
            else
            {
                MessageBox.Show("Total Point less then your input");

                txtInput.Clear();
                return;
            }
        }

        /// <summary>
        /// Only digits and backspace (char 8) pass from a physical keyboard. A decimal point can
        /// only come from the on-screen "." button.
        /// </summary>
        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // char.IsNumber also admits Unicode numeric characters beyond 0 to 9, such as '½'.
            // Text like that fails double.Parse later and lands in bnOK_Click's catch.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
                e.Handled = true;
        }

        /// <summary>
        /// Same filter as txtInput, so the custom amount can only be typed as a whole number.
        /// </summary>
        private void TB_DisNum_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Without a "." key, every custom amount entered here is a whole number.
            if (!char.IsNumber(e.KeyChar) && e.KeyChar != (char)8)
                e.Handled = true;
        }

        private void bnEnpty_Click(object sender, EventArgs e)
        {
            // The field is reset to "0" rather than emptied, so pressing Input afterwards saves 0
            // and closes with an amount of 0.
            TB_DisNum.Text = "0";
        }

        /// <summary>
        /// Saves the custom amount as DISCOUNT_VALUE, then applies it. InvariantCulture keeps the
        /// stored text using "." whatever the machine's locale. A failed save is ignored and the
        /// amount is still applied.
        /// </summary>
        private void btn_Input_Click(object sender, EventArgs e)
        {
            try
            {
                IDbConnection dbcon1 = GlobalLib.InitDB(CNN.GetConnectionString());
                double disValue = Convert.ToDouble(this.TB_DisNum.Text.ToString());
                string sql_Rep = "UPDATE buffetconfig SET configvalue = '" +
                                 disValue.ToString(CultureInfo.InvariantCulture) +
                                 "' where name = 'DISCOUNT_VALUE';";
                // The UPDATE changes only an existing DISCOUNT_VALUE row; if no such row exists,
                // nothing is stored.
                GlobalLib.UpdateDB(dbcon1, sql_Rep, null);
                dbcon1.Close();
            }
            catch (Exception)
            {
            }
           

            // This check runs after the save attempt, so an empty field has already failed
            // harmlessly inside the try before the method returns here.
            if (TB_DisNum.Text == string.Empty)
                return;

            // Unlike the keypad and presets, this amount is not compared with the point balance in
            // label2. Only quickinput's own check applies.
            quickinput(Convert.ToDouble(TB_DisNum.Text.ToString()));
        }

      
    }
}

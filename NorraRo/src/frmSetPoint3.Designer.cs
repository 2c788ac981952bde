using NorraRo;
namespace NorraRo
{
    public partial class frmSetPoint3 {
		System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.TB_DisNum = new System.Windows.Forms.TextBox();
			this.bnEnpty = new System.Windows.Forms.Button();
			this.bn30off = new System.Windows.Forms.Button();
			this.bnback = new System.Windows.Forms.Button();
			this.bn25off = new System.Windows.Forms.Button();
			this.bn20off = new System.Windows.Forms.Button();
			this.bn15off = new System.Windows.Forms.Button();
			this.bn10off = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.bn5off = new System.Windows.Forms.Button();
			this.bnCancel = new System.Windows.Forms.Button();
			this.bn2off = new System.Windows.Forms.Button();
			this.bn1off = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.bnC = new System.Windows.Forms.Button();
			this.DisBox = new System.Windows.Forms.GroupBox();
			this.bn0 = new System.Windows.Forms.Button();
			this.bn3 = new System.Windows.Forms.Button();
			this.bn2 = new System.Windows.Forms.Button();
			this.bn1 = new System.Windows.Forms.Button();
			this.bnOK = new System.Windows.Forms.Button();
			this.bn5 = new System.Windows.Forms.Button();
			this.bn4 = new System.Windows.Forms.Button();
			this.bn8 = new System.Windows.Forms.Button();
			this.bn7 = new System.Windows.Forms.Button();
			this.bn6 = new System.Windows.Forms.Button();
			this.bn9 = new System.Windows.Forms.Button();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.btDot = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.DisBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// TB_DisNum
			// 
			this.TB_DisNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TB_DisNum.Location = new System.Drawing.Point(174, 293);
			this.TB_DisNum.Name = "TB_DisNum";
			this.TB_DisNum.Size = new System.Drawing.Size(135, 31);
			this.TB_DisNum.TabIndex = 54;
			this.TB_DisNum.Text = "0";
			this.TB_DisNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// bnEnpty
			// 
			this.bnEnpty.BackColor = System.Drawing.Color.BurlyWood;
			this.bnEnpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnEnpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnEnpty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnEnpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnEnpty.Location = new System.Drawing.Point(230, 186);
			this.bnEnpty.Name = "bnEnpty";
			this.bnEnpty.Size = new System.Drawing.Size(107, 80);
			this.bnEnpty.TabIndex = 53;
			this.bnEnpty.Text = "C";
			this.bnEnpty.UseVisualStyleBackColor = false;
			this.bnEnpty.Click += new System.EventHandler(this.bnEnpty_Click);
			// 
			// bn30off
			// 
			this.bn30off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn30off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn30off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn30off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn30off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn30off.Location = new System.Drawing.Point(118, 186);
			this.bn30off.Name = "bn30off";
			this.bn30off.Size = new System.Drawing.Size(106, 80);
			this.bn30off.TabIndex = 52;
			this.bn30off.Text = "-30";
			this.bn30off.UseVisualStyleBackColor = false;
			this.bn30off.Click += new System.EventHandler(this.bn30off_Click);
			// 
			// bnback
			// 
			this.bnback.BackColor = System.Drawing.Color.BurlyWood;
			this.bnback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnback.Location = new System.Drawing.Point(234, 321);
			this.bnback.Name = "bnback";
			this.bnback.Size = new System.Drawing.Size(106, 77);
			this.bnback.TabIndex = 37;
			this.bnback.Text = "<-";
			this.bnback.UseVisualStyleBackColor = false;
			this.bnback.Click += new System.EventHandler(this.bnback_Click);
			// 
			// bn25off
			// 
			this.bn25off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn25off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn25off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn25off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn25off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn25off.Location = new System.Drawing.Point(6, 186);
			this.bn25off.Name = "bn25off";
			this.bn25off.Size = new System.Drawing.Size(107, 80);
			this.bn25off.TabIndex = 51;
			this.bn25off.Text = "-25";
			this.bn25off.UseVisualStyleBackColor = false;
			this.bn25off.Click += new System.EventHandler(this.bn25off_Click);
			// 
			// bn20off
			// 
			this.bn20off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn20off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn20off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn20off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn20off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn20off.Location = new System.Drawing.Point(231, 103);
			this.bn20off.Name = "bn20off";
			this.bn20off.Size = new System.Drawing.Size(106, 77);
			this.bn20off.TabIndex = 50;
			this.bn20off.Text = "-20";
			this.bn20off.UseVisualStyleBackColor = false;
			this.bn20off.Click += new System.EventHandler(this.bn20off_Click);
			// 
			// bn15off
			// 
			this.bn15off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn15off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn15off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn15off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn15off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn15off.Location = new System.Drawing.Point(118, 103);
			this.bn15off.Name = "bn15off";
			this.bn15off.Size = new System.Drawing.Size(106, 77);
			this.bn15off.TabIndex = 49;
			this.bn15off.Text = "-15";
			this.bn15off.UseVisualStyleBackColor = false;
			this.bn15off.Click += new System.EventHandler(this.bn15off_Click);
			// 
			// bn10off
			// 
			this.bn10off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn10off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn10off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn10off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn10off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn10off.Location = new System.Drawing.Point(6, 103);
			this.bn10off.Name = "bn10off";
			this.bn10off.Size = new System.Drawing.Size(107, 77);
			this.bn10off.TabIndex = 48;
			this.bn10off.Text = "-10";
			this.bn10off.UseVisualStyleBackColor = false;
			this.bn10off.Click += new System.EventHandler(this.bn10off_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(48, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(369, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 66);
			this.groupBox3.TabIndex = 52;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "VIP Card";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(264, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "OrderID";
			this.label3.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(48, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.label2);
			this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GroupBox2.Location = new System.Drawing.Point(369, 73);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(155, 67);
			this.GroupBox2.TabIndex = 51;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Total Point";
			// 
			// bn5off
			// 
			this.bn5off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn5off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn5off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn5off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn5off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn5off.Location = new System.Drawing.Point(230, 20);
			this.bn5off.Name = "bn5off";
			this.bn5off.Size = new System.Drawing.Size(106, 77);
			this.bn5off.TabIndex = 47;
			this.bn5off.Text = "-5";
			this.bn5off.UseVisualStyleBackColor = false;
			this.bn5off.Click += new System.EventHandler(this.bn5off_Click);
			// 
			// bnCancel
			// 
			this.bnCancel.BackColor = System.Drawing.Color.BurlyWood;
			this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnCancel.Location = new System.Drawing.Point(11, 410);
			this.bnCancel.Name = "bnCancel";
			this.bnCancel.Size = new System.Drawing.Size(106, 80);
			this.bnCancel.TabIndex = 50;
			this.bnCancel.Text = "&Cancel";
			this.bnCancel.UseVisualStyleBackColor = false;
			this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
			// 
			// bn2off
			// 
			this.bn2off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn2off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn2off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn2off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn2off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn2off.Location = new System.Drawing.Point(118, 20);
			this.bn2off.Name = "bn2off";
			this.bn2off.Size = new System.Drawing.Size(106, 77);
			this.bn2off.TabIndex = 46;
			this.bn2off.Text = "-2";
			this.bn2off.UseVisualStyleBackColor = false;
			this.bn2off.Click += new System.EventHandler(this.bn2off_Click);
			// 
			// bn1off
			// 
			this.bn1off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn1off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn1off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn1off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn1off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn1off.Location = new System.Drawing.Point(6, 20);
			this.bn1off.Name = "bn1off";
			this.bn1off.Size = new System.Drawing.Size(107, 77);
			this.bn1off.TabIndex = 45;
			this.bn1off.Text = "-1";
			this.bn1off.UseVisualStyleBackColor = false;
			this.bn1off.Click += new System.EventHandler(this.bn1off_Click);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.label4);
			this.GroupBox1.Controls.Add(this.TB_DisNum);
			this.GroupBox1.Controls.Add(this.bnEnpty);
			this.GroupBox1.Controls.Add(this.bn30off);
			this.GroupBox1.Controls.Add(this.bn25off);
			this.GroupBox1.Controls.Add(this.bn20off);
			this.GroupBox1.Controls.Add(this.bn15off);
			this.GroupBox1.Controls.Add(this.bn10off);
			this.GroupBox1.Controls.Add(this.bn5off);
			this.GroupBox1.Controls.Add(this.bn2off);
			this.GroupBox1.Controls.Add(this.bn1off);
			this.GroupBox1.Location = new System.Drawing.Point(369, 146);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(343, 354);
			this.GroupBox1.TabIndex = 49;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Quick Mins Point Input";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
			this.label4.Location = new System.Drawing.Point(22, 300);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(123, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "Input Mins Point";
			// 
			// bnC
			// 
			this.bnC.BackColor = System.Drawing.Color.BurlyWood;
			this.bnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnC.Location = new System.Drawing.Point(123, 410);
			this.bnC.Name = "bnC";
			this.bnC.Size = new System.Drawing.Size(106, 80);
			this.bnC.TabIndex = 35;
			this.bnC.Text = "C";
			this.bnC.UseVisualStyleBackColor = false;
			this.bnC.Click += new System.EventHandler(this.bnC_Click);
			// 
			// DisBox
			// 
			this.DisBox.Controls.Add(this.btDot);
			this.DisBox.Controls.Add(this.bnC);
			this.DisBox.Controls.Add(this.bn0);
			this.DisBox.Controls.Add(this.bn3);
			this.DisBox.Controls.Add(this.bn2);
			this.DisBox.Controls.Add(this.bnCancel);
			this.DisBox.Controls.Add(this.bn1);
			this.DisBox.Controls.Add(this.bnOK);
			this.DisBox.Controls.Add(this.bn5);
			this.DisBox.Controls.Add(this.bn4);
			this.DisBox.Controls.Add(this.bn8);
			this.DisBox.Controls.Add(this.bn7);
			this.DisBox.Controls.Add(this.bn6);
			this.DisBox.Controls.Add(this.bn9);
			this.DisBox.Controls.Add(this.txtInput);
			this.DisBox.Controls.Add(this.bnback);
			this.DisBox.Location = new System.Drawing.Point(10, 4);
			this.DisBox.Name = "DisBox";
			this.DisBox.Size = new System.Drawing.Size(353, 496);
			this.DisBox.TabIndex = 48;
			this.DisBox.TabStop = false;
			this.DisBox.Text = "Discount  Amount";
			// 
			// bn0
			// 
			this.bn0.BackColor = System.Drawing.Color.BurlyWood;
			this.bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn0.Location = new System.Drawing.Point(11, 321);
			this.bn0.Name = "bn0";
			this.bn0.Size = new System.Drawing.Size(105, 77);
			this.bn0.TabIndex = 33;
			this.bn0.Text = "0";
			this.bn0.UseVisualStyleBackColor = false;
			this.bn0.Click += new System.EventHandler(this.bn0_Click);
			// 
			// bn3
			// 
			this.bn3.BackColor = System.Drawing.Color.BurlyWood;
			this.bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn3.Location = new System.Drawing.Point(235, 238);
			this.bn3.Name = "bn3";
			this.bn3.Size = new System.Drawing.Size(106, 77);
			this.bn3.TabIndex = 32;
			this.bn3.Text = "3";
			this.bn3.UseVisualStyleBackColor = false;
			this.bn3.Click += new System.EventHandler(this.bn3_Click);
			// 
			// bn2
			// 
			this.bn2.BackColor = System.Drawing.Color.BurlyWood;
			this.bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn2.Location = new System.Drawing.Point(123, 238);
			this.bn2.Name = "bn2";
			this.bn2.Size = new System.Drawing.Size(106, 77);
			this.bn2.TabIndex = 31;
			this.bn2.Text = "2";
			this.bn2.UseVisualStyleBackColor = false;
			this.bn2.Click += new System.EventHandler(this.bn2_Click);
			// 
			// bn1
			// 
			this.bn1.BackColor = System.Drawing.Color.BurlyWood;
			this.bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn1.Location = new System.Drawing.Point(11, 238);
			this.bn1.Name = "bn1";
			this.bn1.Size = new System.Drawing.Size(106, 77);
			this.bn1.TabIndex = 30;
			this.bn1.Text = "1";
			this.bn1.UseVisualStyleBackColor = false;
			this.bn1.Click += new System.EventHandler(this.bn1_Click);
			// 
			// bnOK
			// 
			this.bnOK.BackColor = System.Drawing.Color.BurlyWood;
			this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnOK.Location = new System.Drawing.Point(234, 410);
			this.bnOK.Name = "bnOK";
			this.bnOK.Size = new System.Drawing.Size(106, 80);
			this.bnOK.TabIndex = 36;
			this.bnOK.Text = "O&K";
			this.bnOK.UseVisualStyleBackColor = false;
			this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
			// 
			// bn5
			// 
			this.bn5.BackColor = System.Drawing.Color.BurlyWood;
			this.bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn5.Location = new System.Drawing.Point(121, 152);
			this.bn5.Name = "bn5";
			this.bn5.Size = new System.Drawing.Size(105, 77);
			this.bn5.TabIndex = 28;
			this.bn5.Text = "5";
			this.bn5.UseVisualStyleBackColor = false;
			this.bn5.Click += new System.EventHandler(this.bn5_Click);
			// 
			// bn4
			// 
			this.bn4.BackColor = System.Drawing.Color.BurlyWood;
			this.bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn4.Location = new System.Drawing.Point(10, 152);
			this.bn4.Name = "bn4";
			this.bn4.Size = new System.Drawing.Size(105, 77);
			this.bn4.TabIndex = 27;
			this.bn4.Text = "4";
			this.bn4.UseVisualStyleBackColor = false;
			this.bn4.Click += new System.EventHandler(this.bn4_Click);
			// 
			// bn8
			// 
			this.bn8.BackColor = System.Drawing.Color.BurlyWood;
			this.bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn8.Location = new System.Drawing.Point(123, 69);
			this.bn8.Name = "bn8";
			this.bn8.Size = new System.Drawing.Size(106, 77);
			this.bn8.TabIndex = 25;
			this.bn8.Text = "8";
			this.bn8.UseVisualStyleBackColor = false;
			this.bn8.Click += new System.EventHandler(this.bn8_Click);
			// 
			// bn7
			// 
			this.bn7.BackColor = System.Drawing.Color.BurlyWood;
			this.bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn7.Location = new System.Drawing.Point(11, 69);
			this.bn7.Name = "bn7";
			this.bn7.Size = new System.Drawing.Size(106, 77);
			this.bn7.TabIndex = 24;
			this.bn7.Text = "7";
			this.bn7.UseVisualStyleBackColor = false;
			this.bn7.Click += new System.EventHandler(this.bn7_Click);
			// 
			// bn6
			// 
			this.bn6.BackColor = System.Drawing.Color.BurlyWood;
			this.bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn6.Location = new System.Drawing.Point(235, 152);
			this.bn6.Name = "bn6";
			this.bn6.Size = new System.Drawing.Size(106, 77);
			this.bn6.TabIndex = 29;
			this.bn6.Text = "6";
			this.bn6.UseVisualStyleBackColor = false;
			this.bn6.Click += new System.EventHandler(this.bn6_Click);
			// 
			// bn9
			// 
			this.bn9.BackColor = System.Drawing.Color.BurlyWood;
			this.bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn9.Location = new System.Drawing.Point(235, 69);
			this.bn9.Name = "bn9";
			this.bn9.Size = new System.Drawing.Size(105, 77);
			this.bn9.TabIndex = 26;
			this.bn9.Text = "9";
			this.bn9.UseVisualStyleBackColor = false;
			this.bn9.Click += new System.EventHandler(this.bn9_Click);
			// 
			// txtInput
			// 
			this.txtInput.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtInput.Location = new System.Drawing.Point(11, 20);
			this.txtInput.Name = "txtInput";
			this.txtInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtInput.Size = new System.Drawing.Size(329, 32);
			this.txtInput.TabIndex = 38;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.BurlyWood;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button2.Location = new System.Drawing.Point(543, 76);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(162, 77);
			this.button2.TabIndex = 51;
			this.button2.Text = "VIP Dish";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// btDot
			// 
			this.btDot.BackColor = System.Drawing.Color.BurlyWood;
			this.btDot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.btDot.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btDot.Location = new System.Drawing.Point(121, 321);
			this.btDot.Name = "btDot";
			this.btDot.Size = new System.Drawing.Size(105, 77);
			this.btDot.TabIndex = 51;
			this.btDot.Text = ".";
			this.btDot.UseVisualStyleBackColor = false;
			this.btDot.Click += new System.EventHandler(this.btDot_Click);
			// 
			// frmSetPoint3
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(731, 511);
			this.ControlBox = false;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.DisBox);
			this.Name = "frmSetPoint3";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSetPoint";
			this.Load += new System.EventHandler(this.frmSetPoint_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.DisBox.ResumeLayout(false);
			this.DisBox.PerformLayout();
			this.ResumeLayout(false);

		}

        #endregion

        private System.Windows.Forms.TextBox TB_DisNum;
        private System.Windows.Forms.Button bnEnpty;
        private System.Windows.Forms.Button bn30off;
        private System.Windows.Forms.Button bnback;
        private System.Windows.Forms.Button bn25off;
        private System.Windows.Forms.Button bn20off;
        private System.Windows.Forms.Button bn15off;
        private System.Windows.Forms.Button bn10off;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.Button bn5off;
        private System.Windows.Forms.Button bnCancel;
        private System.Windows.Forms.Button bn2off;
        private System.Windows.Forms.Button bn1off;
        private System.Windows.Forms.GroupBox GroupBox1;
        private System.Windows.Forms.Button bnC;
        private System.Windows.Forms.GroupBox DisBox;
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
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button bnOK;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btDot;
    }
}

namespace NorraRo
{
    partial class frmSaveCustomerByType
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_Exit = new System.Windows.Forms.Button();
            this.bnOther1Save = new System.Windows.Forms.Button();
            this.bnOther2Save = new System.Windows.Forms.Button();
            this.btnOfficeSave = new System.Windows.Forms.Button();
            this.btnHomeSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Exit
            // 
            this.btn_Exit.BackColor = System.Drawing.Color.BurlyWood;
            this.btn_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Exit.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.btn_Exit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn_Exit.Location = new System.Drawing.Point(110, 338);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(192, 61);
            this.btn_Exit.TabIndex = 59;
            this.btn_Exit.TabStop = false;
            this.btn_Exit.Text = "Exit";
            this.btn_Exit.UseVisualStyleBackColor = false;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // bnOther1Save
            // 
            this.bnOther1Save.BackColor = System.Drawing.Color.BurlyWood;
            this.bnOther1Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOther1Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.bnOther1Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOther1Save.Location = new System.Drawing.Point(14, 163);
            this.bnOther1Save.Name = "bnOther1Save";
            this.bnOther1Save.Size = new System.Drawing.Size(193, 156);
            this.bnOther1Save.TabIndex = 58;
            this.bnOther1Save.TabStop = false;
            this.bnOther1Save.Text = "Other1";
            this.bnOther1Save.UseVisualStyleBackColor = false;
            this.bnOther1Save.Click += new System.EventHandler(this.bnOther1Save_Click);
            // 
            // bnOther2Save
            // 
            this.bnOther2Save.BackColor = System.Drawing.Color.BurlyWood;
            this.bnOther2Save.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnOther2Save.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.bnOther2Save.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOther2Save.Location = new System.Drawing.Point(206, 163);
            this.bnOther2Save.Name = "bnOther2Save";
            this.bnOther2Save.Size = new System.Drawing.Size(193, 156);
            this.bnOther2Save.TabIndex = 57;
            this.bnOther2Save.TabStop = false;
            this.bnOther2Save.Text = "Other2";
            this.bnOther2Save.UseVisualStyleBackColor = false;
            this.bnOther2Save.Click += new System.EventHandler(this.bnOther2Save_Click);
            // 
            // btnOfficeSave
            // 
            this.btnOfficeSave.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOfficeSave.BackColor = System.Drawing.Color.BurlyWood;
            this.btnOfficeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOfficeSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.btnOfficeSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOfficeSave.Location = new System.Drawing.Point(206, 8);
            this.btnOfficeSave.Name = "btnOfficeSave";
            this.btnOfficeSave.Size = new System.Drawing.Size(193, 156);
            this.btnOfficeSave.TabIndex = 56;
            this.btnOfficeSave.TabStop = false;
            this.btnOfficeSave.Text = "Office";
            this.btnOfficeSave.UseVisualStyleBackColor = false;
            this.btnOfficeSave.Click += new System.EventHandler(this.btnOfficeSave_Click);
            // 
            // btnHomeSave
            // 
            this.btnHomeSave.BackColor = System.Drawing.Color.BurlyWood;
            this.btnHomeSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHomeSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.btnHomeSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnHomeSave.Location = new System.Drawing.Point(14, 8);
            this.btnHomeSave.Name = "btnHomeSave";
            this.btnHomeSave.Size = new System.Drawing.Size(193, 156);
            this.btnHomeSave.TabIndex = 55;
            this.btnHomeSave.TabStop = false;
            this.btnHomeSave.Text = "Home";
            this.btnHomeSave.UseVisualStyleBackColor = false;
            this.btnHomeSave.Click += new System.EventHandler(this.btnHomeSave_Click);
            // 
            // frmSaveCustomerByType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 412);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.bnOther1Save);
            this.Controls.Add(this.bnOther2Save);
            this.Controls.Add(this.btnOfficeSave);
            this.Controls.Add(this.btnHomeSave);
            this.Name = "frmSaveCustomerByType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save customer  By Type";
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Button btn_Exit;
        internal System.Windows.Forms.Button bnOther1Save;
        internal System.Windows.Forms.Button bnOther2Save;
        internal System.Windows.Forms.Button btnOfficeSave;
        internal System.Windows.Forms.Button btnHomeSave;
    }
}

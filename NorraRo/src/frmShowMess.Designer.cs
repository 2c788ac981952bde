namespace NorraRo
{
    partial class frmShowMess
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                { components.Dispose(); }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbMessage = new System.Windows.Forms.Label();
            this.chkOption = new System.Windows.Forms.CheckBox();
            this.btOK = new System.Windows.Forms.Button();
            this.btYes = new System.Windows.Forms.Button();
            this.btNo = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tmClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbMessage
            // 
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbMessage.Location = new System.Drawing.Point(12, 12);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(576, 176);
            this.lbMessage.TabIndex = 0;
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkOption
            // 
            this.chkOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.chkOption.Location = new System.Drawing.Point(40, 192);
            this.chkOption.Name = "chkOption";
            this.chkOption.Size = new System.Drawing.Size(520, 30);
            this.chkOption.TabIndex = 1;
            this.chkOption.Visible = false;
            // 
            // btOK
            // 
            this.btOK.BackColor = System.Drawing.Color.BurlyWood;
            this.btOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btOK.Location = new System.Drawing.Point(220, 230);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(160, 56);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btYes
            // 
            this.btYes.BackColor = System.Drawing.Color.Yellow;
            this.btYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btYes.Location = new System.Drawing.Point(40, 230);
            this.btYes.Name = "btYes";
            this.btYes.Size = new System.Drawing.Size(150, 56);
            this.btYes.TabIndex = 3;
            this.btYes.Text = "Yes";
            this.btYes.UseVisualStyleBackColor = false;
            this.btYes.Visible = false;
            this.btYes.Click += new System.EventHandler(this.btYes_Click);
            // 
            // btNo
            // 
            this.btNo.BackColor = System.Drawing.Color.LimeGreen;
            this.btNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btNo.Location = new System.Drawing.Point(225, 230);
            this.btNo.Name = "btNo";
            this.btNo.Size = new System.Drawing.Size(150, 56);
            this.btNo.TabIndex = 4;
            this.btNo.Text = "No";
            this.btNo.UseVisualStyleBackColor = false;
            this.btNo.Visible = false;
            this.btNo.Click += new System.EventHandler(this.btNo_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Tomato;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btCancel.Location = new System.Drawing.Point(410, 230);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(150, 56);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Visible = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tmClose
            // 
            this.tmClose.Interval = 1000;
            this.tmClose.Tick += new System.EventHandler(this.tmClose_Tick);
            // 
            // frmShowMess
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 310);
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btNo);
            this.Controls.Add(this.btYes);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.chkOption);
            this.Controls.Add(this.lbMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmShowMess";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.frmShowMess_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lbMessage;
        private System.Windows.Forms.CheckBox chkOption;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btYes;
        private System.Windows.Forms.Button btNo;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Timer tmClose;
    }
}

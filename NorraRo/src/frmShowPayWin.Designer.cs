using Common;
using NorraRo.PosControl;

namespace NorraRo
{
    partial class frmShowPayWin : System.Windows.Forms.Form
    {

        #region "Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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

        //Required by the Windows Form Designer

        private System.ComponentModel.IContainer components = null;
        internal System.Windows.Forms.Label LblMessage;
        internal System.Windows.Forms.Label lbMessage;
        internal System.Windows.Forms.Button btnLanguage;
        internal System.Windows.Forms.Label lblInfor;
        internal System.Windows.Forms.TextBox txtGiftCardno;
        internal System.Windows.Forms.Label lblGiftCard;
        internal System.Windows.Forms.Button bnconfirm;
        internal System.Windows.Forms.Button btnCancel;
        private NorraRo.PosControl.NumKey numKey2;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.LblMessage = new System.Windows.Forms.Label();
            this.lbMessage = new System.Windows.Forms.Label();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.lblInfor = new System.Windows.Forms.Label();
            this.txtGiftCardno = new System.Windows.Forms.TextBox();
            this.lblGiftCard = new System.Windows.Forms.Label();
            this.bnconfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numKey2 = new NorraRo.PosControl.NumKey();
            this.SuspendLayout();
            // 
            // LblMessage
            // 
            this.LblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMessage.ForeColor = System.Drawing.Color.Red;
            this.LblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.LblMessage.Location = new System.Drawing.Point(159, 177);
            this.LblMessage.Name = "LblMessage";
            this.LblMessage.Size = new System.Drawing.Size(344, 23);
            this.LblMessage.TabIndex = 130;
            // 
            // lbMessage
            // 
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lbMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbMessage.Location = new System.Drawing.Point(-1, 255);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(584, 31);
            this.lbMessage.TabIndex = 129;
            this.lbMessage.Text = "There is no such No. Card, Please retype the number again.";
            this.lbMessage.Visible = false;
            // 
            // btnLanguage
            // 
            this.btnLanguage.BackColor = System.Drawing.Color.PaleTurquoise;
            this.btnLanguage.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
            this.btnLanguage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnLanguage.Location = new System.Drawing.Point(605, 38);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Size = new System.Drawing.Size(208, 48);
            this.btnLanguage.TabIndex = 128;
            this.btnLanguage.Text = "En&glish/中";
            this.btnLanguage.UseVisualStyleBackColor = false;
            // 
            // lblInfor
            // 
            this.lblInfor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblInfor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblInfor.Location = new System.Drawing.Point(30, 51);
            this.lblInfor.Name = "lblInfor";
            this.lblInfor.Size = new System.Drawing.Size(473, 35);
            this.lblInfor.TabIndex = 127;
            this.lblInfor.Text = "Please Input payment Information";
            // 
            // txtGiftCardno
            // 
            this.txtGiftCardno.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.txtGiftCardno.Location = new System.Drawing.Point(223, 91);
            this.txtGiftCardno.Name = "txtGiftCardno";
            this.txtGiftCardno.Size = new System.Drawing.Size(341, 31);
            this.txtGiftCardno.TabIndex = 122;
            this.txtGiftCardno.TextChanged += new System.EventHandler(this.txtGiftCardno_TextChanged);
            // 
            // lblGiftCard
            // 
            this.lblGiftCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblGiftCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblGiftCard.Location = new System.Drawing.Point(30, 94);
            this.lblGiftCard.Name = "lblGiftCard";
            this.lblGiftCard.Size = new System.Drawing.Size(199, 23);
            this.lblGiftCard.TabIndex = 125;
            this.lblGiftCard.Text = "GiftCard Number";
            // 
            // bnconfirm
            // 
            this.bnconfirm.BackColor = System.Drawing.Color.BurlyWood;
            this.bnconfirm.Enabled = false;
            this.bnconfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnconfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.bnconfirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bnconfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnconfirm.Location = new System.Drawing.Point(115, 363);
            this.bnconfirm.Name = "bnconfirm";
            this.bnconfirm.Size = new System.Drawing.Size(128, 72);
            this.bnconfirm.TabIndex = 123;
            this.bnconfirm.Text = "Con&firm";
            this.bnconfirm.UseVisualStyleBackColor = false;
            this.bnconfirm.Click += new System.EventHandler(this.bnconfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(371, 363);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 72);
            this.btnCancel.TabIndex = 124;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numKey2
            // 
            this.numKey2.Location = new System.Drawing.Point(567, 154);
            this.numKey2.Name = "numKey2";
            this.numKey2.Size = new System.Drawing.Size(265, 290);
            this.numKey2.TabIndex = 131;
            // 
            // frmShowPayWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(879, 490);
            this.ControlBox = false;
            this.Controls.Add(this.numKey2);
            this.Controls.Add(this.LblMessage);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.lblInfor);
            this.Controls.Add(this.txtGiftCardno);
            this.Controls.Add(this.lblGiftCard);
            this.Controls.Add(this.bnconfirm);
            this.Controls.Add(this.btnCancel);
            this.Name = "frmShowPayWin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmShowPayWin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}

namespace NorraRo
{
    partial class baseCreditCardKeyin
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.txtCardNUm = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtExpdate = new System.Windows.Forms.TextBox();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtCVV2 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtZipcode = new System.Windows.Forms.TextBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.keyboard1 = new NorraRo.Keyboardmini();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.txtCardNUm);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.txtExpdate);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.txtCVV2);
            this.GroupBox1.Controls.Add(this.Label7);
            this.GroupBox1.Controls.Add(this.txtFirstName);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.txtLastName);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.txtAddress);
            this.GroupBox1.Controls.Add(this.Label5);
            this.GroupBox1.Controls.Add(this.txtZipcode);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.GroupBox1.Location = new System.Drawing.Point(10, 10);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(950, 220);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Card Information";
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label1.Location = new System.Drawing.Point(20, 28);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(145, 24);
            this.Label1.TabIndex = 20;
            this.Label1.Text = "Card Number";
            // 
            // txtCardNUm
            // 
            this.txtCardNUm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtCardNUm.Location = new System.Drawing.Point(170, 24);
            this.txtCardNUm.Name = "txtCardNUm";
            this.txtCardNUm.Size = new System.Drawing.Size(300, 31);
            this.txtCardNUm.TabIndex = 0;
            this.txtCardNUm.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label2.Location = new System.Drawing.Point(20, 78);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(145, 24);
            this.Label2.TabIndex = 21;
            this.Label2.Text = "Exp Date (MMYY)";
            // 
            // txtExpdate
            // 
            this.txtExpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtExpdate.Location = new System.Drawing.Point(170, 74);
            this.txtExpdate.Name = "txtExpdate";
            this.txtExpdate.Size = new System.Drawing.Size(120, 31);
            this.txtExpdate.TabIndex = 1;
            this.txtExpdate.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label7
            // 
            this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label7.Location = new System.Drawing.Point(300, 78);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(75, 24);
            this.Label7.TabIndex = 22;
            this.Label7.Text = "CVV2";
            // 
            // txtCVV2
            // 
            this.txtCVV2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtCVV2.Location = new System.Drawing.Point(380, 74);
            this.txtCVV2.Name = "txtCVV2";
            this.txtCVV2.Size = new System.Drawing.Size(100, 31);
            this.txtCVV2.TabIndex = 2;
            this.txtCVV2.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label3.Location = new System.Drawing.Point(20, 128);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(145, 24);
            this.Label3.TabIndex = 23;
            this.Label3.Text = "First Name";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtFirstName.Location = new System.Drawing.Point(170, 124);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(300, 31);
            this.txtFirstName.TabIndex = 3;
            this.txtFirstName.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label4
            // 
            this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label4.Location = new System.Drawing.Point(20, 178);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(145, 24);
            this.Label4.TabIndex = 24;
            this.Label4.Text = "Last Name";
            // 
            // txtLastName
            // 
            this.txtLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtLastName.Location = new System.Drawing.Point(170, 174);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(300, 31);
            this.txtLastName.TabIndex = 4;
            this.txtLastName.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label5
            // 
            this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label5.Location = new System.Drawing.Point(480, 128);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(145, 24);
            this.Label5.TabIndex = 25;
            this.Label5.Text = "Address";
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtAddress.Location = new System.Drawing.Point(630, 124);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(300, 31);
            this.txtAddress.TabIndex = 5;
            this.txtAddress.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // Label6
            // 
            this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.Label6.Location = new System.Drawing.Point(480, 178);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(145, 24);
            this.Label6.TabIndex = 26;
            this.Label6.Text = "Zip Code";
            // 
            // txtZipcode
            // 
            this.txtZipcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtZipcode.Location = new System.Drawing.Point(630, 174);
            this.txtZipcode.Name = "txtZipcode";
            this.txtZipcode.Size = new System.Drawing.Size(120, 31);
            this.txtZipcode.TabIndex = 6;
            this.txtZipcode.Enter += new System.EventHandler(this.txtBox_Enter);
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(10, 240);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(620, 60);
            this.lblMessage.TabIndex = 1;
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackColor = System.Drawing.Color.BurlyWood;
            this.btnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Location = new System.Drawing.Point(650, 240);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(150, 60);
            this.btnConfirm.TabIndex = 2;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(810, 240);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 60);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(10, 310);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(951, 250);
            this.keyboard1.TabIndex = 4;
            // 
            // baseCreditCardKeyin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(972, 570);
            this.ControlBox = false;
            this.Controls.Add(this.keyboard1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "baseCreditCardKeyin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Key In Card";
            this.Load += new System.EventHandler(this.baseCreditCardKeyin_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        protected System.Windows.Forms.GroupBox GroupBox1;
        protected System.Windows.Forms.Label Label1;
        protected System.Windows.Forms.TextBox txtCardNUm;
        protected System.Windows.Forms.Label Label2;
        protected System.Windows.Forms.TextBox txtExpdate;
        protected System.Windows.Forms.Label Label7;
        protected System.Windows.Forms.TextBox txtCVV2;
        protected System.Windows.Forms.Label Label3;
        protected System.Windows.Forms.TextBox txtFirstName;
        protected System.Windows.Forms.Label Label4;
        protected System.Windows.Forms.TextBox txtLastName;
        protected System.Windows.Forms.Label Label5;
        protected System.Windows.Forms.TextBox txtAddress;
        protected System.Windows.Forms.Label Label6;
        protected System.Windows.Forms.TextBox txtZipcode;
        protected System.Windows.Forms.Label lblMessage;
        protected System.Windows.Forms.Button btnConfirm;
        protected System.Windows.Forms.Button btnCancel;
        private NorraRo.Keyboardmini keyboard1;
    }
}

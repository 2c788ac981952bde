using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmCreditCardInformation : System.Windows.Forms.Form
    {
        private System.Data.DataTable CardTable = new System.Data.DataTable();

        public frmCreditCardInformation()
        {
            //This call is required by the Win Form Designer.
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required designer variable.
        private System.ComponentModel.Container components = null;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal System.Windows.Forms.DataGrid CardMenu;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.CardMenu = new System.Windows.Forms.DataGrid();
            this.Load += new System.EventHandler(frmCreditCardInformation_Load);
            this.bnGetInformation = new System.Windows.Forms.Button();
            this.bnGetInformation.Click += new System.EventHandler(bnGetInformation_Click);
            this.bnClose = new System.Windows.Forms.Button();
            this.bnClose.Click += new System.EventHandler(bnClose_Click);
            ((System.ComponentModel.ISupportInitialize)this.CardMenu).BeginInit();
            this.SuspendLayout();
            //
            //CardMenu
            //
            this.CardMenu.DataMember = "";
            this.CardMenu.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.CardMenu.Location = new System.Drawing.Point(240, 12);
            this.CardMenu.Name = "CardMenu";
            this.CardMenu.Size = new System.Drawing.Size(764, 697);
            this.CardMenu.TabIndex = 24;
            //
            //bnGetInformation
            //
            this.bnGetInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bnGetInformation.Location = new System.Drawing.Point(28, 56);
            this.bnGetInformation.Name = "bnGetInformation";
            this.bnGetInformation.Size = new System.Drawing.Size(173, 48);
            this.bnGetInformation.TabIndex = 25;
            this.bnGetInformation.Text = "Get Card Number";
            this.bnGetInformation.UseVisualStyleBackColor = true;
            //
            //bnClose
            //
            this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.bnClose.Location = new System.Drawing.Point(28, 110);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new System.Drawing.Size(173, 48);
            this.bnClose.TabIndex = 26;
            this.bnClose.Text = "Close";
            this.bnClose.UseVisualStyleBackColor = true;
            //
            //frmCreditCardInformation
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 760);
            this.ControlBox = false;
            this.Controls.Add(this.bnClose);
            this.Controls.Add(this.bnGetInformation);
            this.Controls.Add(this.CardMenu);
            this.Name = "frmCreditCardInformation";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)this.CardMenu).EndInit();
            this.ResumeLayout(false);
        }
        internal System.Windows.Forms.Button bnGetInformation;
        internal System.Windows.Forms.Button bnClose;
    }

}

/*
 * Shows a caller-supplied message with OK and Cancel buttons. Each button stores the choice in a
 * private flag and closes the form. After the window closes, the caller reads that flag through
 * status or IsSelectConfim. Typical use is to construct the form with the message, show it, then
 * read the result.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    public class frmConfirm : System.Windows.Forms.Form
    {
        #region Code,SYS
        internal System.Windows.Forms.Label Label1;

        internal System.Windows.Forms.Button Button1;

        #endregion

        internal System.Windows.Forms.Button Button2;

        private System.ComponentModel.Container components = null;
        public frmConfirm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() builds the controls first, so Label1 exists before its text is
        /// replaced.
        /// </summary>
        public frmConfirm(string message) : this()
        {
            Label1.Text = message;
        }

        /// <summary>
        /// Exposes the OK button so a caller can adjust it, for example its caption.
        /// </summary>
        internal System.Windows.Forms.Button btConfirm
        {
            get { return Button1; }
        }

        /// <summary>
        /// Returns the same flag as IsSelectConfim.
        /// </summary>
        public bool status
        {
            get { return Isconfirm; }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
            Label1 = new System.Windows.Forms.Label();
            Button1 = new System.Windows.Forms.Button();
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            Button2 = new System.Windows.Forms.Button();
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.SuspendLayout();
            // 
            // Label1
            // 
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Label1.ForeColor = System.Drawing.Color.Tomato;
            Label1.Location = new System.Drawing.Point(16, 40);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(360, 88);
            Label1.TabIndex = 0;
            Label1.Text = "Label1";
            // 
            // Button1
            // 
            Button1.BackColor = System.Drawing.Color.Coral;
            Button1.ForeColor = System.Drawing.Color.Black;
            Button1.Location = new System.Drawing.Point(64, 168);
            Button1.Name = "Button1";
            Button1.Size = new System.Drawing.Size(120, 48);
            Button1.TabIndex = 1;
            Button1.Text = "OK";
            // 
            // Button2
            // 
            Button2.BackColor = System.Drawing.Color.Lime;
            Button2.Location = new System.Drawing.Point(240, 168);
            Button2.Name = "Button2";
            Button2.Size = new System.Drawing.Size(120, 48);
            Button2.TabIndex = 2;
            Button2.Text = "Cancel";
            // 
            // frmConfirm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
            this.ClientSize = new System.Drawing.Size(416, 254);
            this.Controls.Add(Button2);
            this.Controls.Add(Button1);
            this.Controls.Add(Label1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Location = new System.Drawing.Point(300, 200);
            this.Name = "frmConfirm";
            this.Opacity = 0.98;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please Confirm";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Starts false, so closing the window any way other than OK reads as not confirmed.
        /// </summary>
        private bool Isconfirm;
        #region Code
        private void Button1_Click(object sender, System.EventArgs e)
        {
          // The flag is set before Close so it is already in place when the caller resumes.
          Isconfirm = true;

          Close();
        }

        private void Button2_Click(object sender, System.EventArgs e)
        {
            // Explicitly clearing the flag undoes a true left by an earlier OK if this instance is
            // shown again.
            Isconfirm = false;

            Close();
        }

        /// <summary>
        /// Neither button sets DialogResult, so ShowDialog returns Cancel for both; read this after
        /// the dialog closes to learn the choice.
        /// </summary>
        public bool IsSelectConfim()
        {
            return Isconfirm;
        }

        #endregion
    }
}

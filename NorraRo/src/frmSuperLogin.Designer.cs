namespace NorraRo
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmSuperLogin : frmPass
    {
        private IContainer components = null;

        public frmSuperLogin()
        {
            this.InitializeComponent();
        }

        public override void baseDataLoad()
        {
        }

        public override void btCancel()
        {
            base.Close();
        }

        public override void btOk()
        {
            this.Hide();
            if (this.txtpw.Text == "SUPER_PASSWORD_PLACEHOLDER")
            {
                frmPSetup set1 = new frmPSetup();
                set1.configtype = 0;
                set1.MdiParent = base.MdiParent;
                set1.Show();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x174, 0x1de);
            this.Name = "frmSuperLogin";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                if (CNN.EnableDoubleBuffer)
                {
                    createParams.ExStyle |= 0x2000000;
                }
                return createParams;
            }
        }
    }
}

/*
 * Builds on frmOutOrder's controls: adds a help text box, a picture and a label into the inherited
 * Gbox group and reads their settings from this form's resources. On each load it hides the staff
 * controls and replaces the help text. It also replaces the base order and close behaviour:
 * ordering opens a separate self-service order screen, and closing needs a waiter login.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PrintModule;
using NorraRo.Properties;

#endregion

namespace NorraRo
{
    /// <summary>
    /// Self-service variant of frmOutOrder. On load it hides the staff-only controls, so guests see
    /// only the address fields and the help text.
    /// </summary>
    public class frmSelfWaitOrder : frmOutOrder
    {
        private System.ComponentModel.Container components;
        internal System.Windows.Forms.RichTextBox rtbHelpInfo;
        internal PictureBox PictureBox1;
        internal Label Label3;

        public frmSelfWaitOrder()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the local container is disposed, so frmOutOrder still releases Gbox and
            // its children, including the three controls added here.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Each SetChildIndex call with 0 moves that control to the top of Gbox's z-order, so the
        /// last one, bnPrintAddr, ends up in front.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSelfWaitOrder));
            rtbHelpInfo = new System.Windows.Forms.RichTextBox();
            Load += new System.EventHandler(this.frmSelfWaitOrder_Load);
            PictureBox1 = new System.Windows.Forms.PictureBox();
            Label3 = new System.Windows.Forms.Label();
            Gbox.SuspendLayout();
            bnPrintAddr2x.Name = "bnPrintAddr2x";
            bnPrintAddr.Location = (System.Drawing.Point)resources.GetObject("bnPrintAddr.Location");
            bnPrintAddr.Name = "bnPrintAddr";
            bnOrder.Name = "bnOrder";
            bnOrder.Text = resources.GetString("bnOrder.Text");
            bnSeOrder.Location = (System.Drawing.Point)resources.GetObject("bnSeOrder.Location");
            bnSeOrder.Name = "bnSeOrder";
            txtName.Name = "txtName";
            bnClose.Name = "bnClose";
            txtCity.Name = "txtCity";
            txtZip.Name = "txtZip";
            Label2.Name = "Label2";
            btNx.Name = "btNx";
            Label7.Name = "Label7";
            Label8.Name = "Label8";
            Label5.Name = "Label5";
            Label6.Name = "Label6";
            btPv.Name = "btPv";
            gbCallers.Name = "gbCallers";
            btnMap.Name = "btnMap";
            switchtochinese.Name = "switchtochinese";
            Gbox.Controls.Add(Label3);
            Gbox.Controls.Add(PictureBox1);
            Gbox.Controls.Add(rtbHelpInfo);
            Gbox.Name = "Gbox";
            Gbox.Controls.SetChildIndex(lbtotal, 0);
            Gbox.Controls.SetChildIndex(Label8, 0);
            Gbox.Controls.SetChildIndex(Label7, 0);
            Gbox.Controls.SetChildIndex(Label6, 0);
            Gbox.Controls.SetChildIndex(Label5, 0);
            Gbox.Controls.SetChildIndex(btnC, 0);
            Gbox.Controls.SetChildIndex(Label1, 0);
            Gbox.Controls.SetChildIndex(Label2, 0);
            Gbox.Controls.SetChildIndex(gbCallers, 0);
            Gbox.Controls.SetChildIndex(txtStreet, 0);
            Gbox.Controls.SetChildIndex(switchtochinese, 0);
            Gbox.Controls.SetChildIndex(bnPrintAddr2x, 0);
            Gbox.Controls.SetChildIndex(rtbHelpInfo, 0);
            Gbox.Controls.SetChildIndex(PictureBox1, 0);
            Gbox.Controls.SetChildIndex(Label3, 0);
            Gbox.Controls.SetChildIndex(bnOrder, 0);
            Gbox.Controls.SetChildIndex(bnSeOrder, 0);
            Gbox.Controls.SetChildIndex(bnClose, 0);
            Gbox.Controls.SetChildIndex(btnMap, 0);
            Gbox.Controls.SetChildIndex(txtZip, 0);
            Gbox.Controls.SetChildIndex(txtCity, 0);
            Gbox.Controls.SetChildIndex(txtPhone, 0);
            Gbox.Controls.SetChildIndex(btNx, 0);
            Gbox.Controls.SetChildIndex(btPv, 0);
            Gbox.Controls.SetChildIndex(txtName, 0);
            Gbox.Controls.SetChildIndex(txnote, 0);
            Gbox.Controls.SetChildIndex(listdetail, 0);
            Gbox.Controls.SetChildIndex(bnPrintAddr, 0);
            lbtotal.Name = "lbtotal";
            Label1.Name = "Label1";
            listdetail.Name = "listdetail";
            txnote.Name = "txnote";
            txtPhone.Name = "txtPhone";
            btnC.Name = "btnC";
            txtStreet.Name = "txtStreet";
//            
//            rtbHelpInfo
//            
            rtbHelpInfo.AccessibleDescription = resources.GetString("rtbHelpInfo.AccessibleDescription");
            rtbHelpInfo.AccessibleName = resources.GetString("rtbHelpInfo.AccessibleName");
            rtbHelpInfo.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("rtbHelpInfo.Anchor");
            rtbHelpInfo.AutoSize = ((bool)(resources.GetObject("rtbHelpInfo.AutoSize")));
            rtbHelpInfo.BackgroundImage = (System.Drawing.Image)resources.GetObject("rtbHelpInfo.BackgroundImage");
            rtbHelpInfo.BulletIndent = ((int)(resources.GetObject("rtbHelpInfo.BulletIndent")));
            rtbHelpInfo.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("rtbHelpInfo.Dock");
            rtbHelpInfo.Enabled = ((bool)(resources.GetObject("rtbHelpInfo.Enabled")));
            rtbHelpInfo.Font = (System.Drawing.Font)resources.GetObject("rtbHelpInfo.Font");
            rtbHelpInfo.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("rtbHelpInfo.ImeMode");
            rtbHelpInfo.Location = (System.Drawing.Point)resources.GetObject("rtbHelpInfo.Location");
            rtbHelpInfo.MaxLength = ((int)(resources.GetObject("rtbHelpInfo.MaxLength")));
            rtbHelpInfo.Multiline = ((bool)(resources.GetObject("rtbHelpInfo.Multiline")));
            rtbHelpInfo.Name = "rtbHelpInfo";
            rtbHelpInfo.RightMargin = ((int)(resources.GetObject("rtbHelpInfo.RightMargin")));
            rtbHelpInfo.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("rtbHelpInfo.RightToLeft");
            rtbHelpInfo.ScrollBars = (System.Windows.Forms.RichTextBoxScrollBars)resources.GetObject("rtbHelpInfo.ScrollBars");
            rtbHelpInfo.Size = (System.Drawing.Size)resources.GetObject("rtbHelpInfo.Size");
            rtbHelpInfo.TabIndex = ((int)(resources.GetObject("rtbHelpInfo.TabIndex")));
            rtbHelpInfo.Text = resources.GetString("rtbHelpInfo.Text");
            rtbHelpInfo.Visible = ((bool)(resources.GetObject("rtbHelpInfo.Visible")));
            rtbHelpInfo.WordWrap = ((bool)(resources.GetObject("rtbHelpInfo.WordWrap")));
            rtbHelpInfo.ZoomFactor = ((float)(resources.GetObject("rtbHelpInfo.ZoomFactor")));
//            
//            PictureBox1
//            
            PictureBox1.AccessibleDescription = resources.GetString("PictureBox1.AccessibleDescription");
            PictureBox1.AccessibleName = resources.GetString("PictureBox1.AccessibleName");
            PictureBox1.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("PictureBox1.Anchor");
            PictureBox1.BackgroundImage = (System.Drawing.Image)resources.GetObject("PictureBox1.BackgroundImage");
            PictureBox1.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("PictureBox1.Dock");
            PictureBox1.Enabled = ((bool)(resources.GetObject("PictureBox1.Enabled")));
            PictureBox1.Font = (System.Drawing.Font)resources.GetObject("PictureBox1.Font");
            PictureBox1.Image = (System.Drawing.Image)resources.GetObject("PictureBox1.Image");
            PictureBox1.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("PictureBox1.ImeMode");
            PictureBox1.Location = (System.Drawing.Point)resources.GetObject("PictureBox1.Location");
            PictureBox1.Name = "PictureBox1";
            PictureBox1.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("PictureBox1.RightToLeft");
            PictureBox1.Size = (System.Drawing.Size)resources.GetObject("PictureBox1.Size");
            PictureBox1.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)resources.GetObject("PictureBox1.SizeMode");
            PictureBox1.TabIndex = ((int)(resources.GetObject("PictureBox1.TabIndex")));
            PictureBox1.TabStop = false;
            PictureBox1.Text = resources.GetString("PictureBox1.Text");
            PictureBox1.Visible = ((bool)(resources.GetObject("PictureBox1.Visible")));
//            
//            Label3
//            
            Label3.AccessibleDescription = resources.GetString("Label3.AccessibleDescription");
            Label3.AccessibleName = resources.GetString("Label3.AccessibleName");
            Label3.Anchor = (System.Windows.Forms.AnchorStyles)resources.GetObject("Label3.Anchor");
            Label3.AutoSize = ((bool)(resources.GetObject("Label3.AutoSize")));
            Label3.Dock = (System.Windows.Forms.DockStyle)resources.GetObject("Label3.Dock");
            Label3.Enabled = ((bool)(resources.GetObject("Label3.Enabled")));
            Label3.Font = (System.Drawing.Font)resources.GetObject("Label3.Font");
            Label3.ForeColor = System.Drawing.Color.Coral;
            Label3.Image = (System.Drawing.Image)resources.GetObject("Label3.Image");
            Label3.ImageAlign = (System.Drawing.ContentAlignment)resources.GetObject("Label3.ImageAlign");
            Label3.ImageIndex = ((int)(resources.GetObject("Label3.ImageIndex")));
            Label3.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("Label3.ImeMode");
            Label3.Location = (System.Drawing.Point)resources.GetObject("Label3.Location");
            Label3.Name = "Label3";
            Label3.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("Label3.RightToLeft");
            Label3.Size = (System.Drawing.Size)resources.GetObject("Label3.Size");
            Label3.TabIndex = ((int)(resources.GetObject("Label3.TabIndex")));
            Label3.Text = resources.GetString("Label3.Text");
            Label3.TextAlign = (System.Drawing.ContentAlignment)resources.GetObject("Label3.TextAlign");
            Label3.Visible = ((bool)(resources.GetObject("Label3.Visible")));
//            
//            $this
//            
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            AutoScaleBaseSize = (System.Drawing.Size)resources.GetObject("$this.AutoScaleBaseSize");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMargin");
            this.AutoScrollMinSize = (System.Drawing.Size)resources.GetObject("$this.AutoScrollMinSize");
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            ClientSize = (System.Drawing.Size)resources.GetObject("$this.ClientSize");
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = (System.Drawing.Font)resources.GetObject("$this.Font");
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.ImeMode = (System.Windows.Forms.ImeMode)resources.GetObject("$this.ImeMode");
            this.Location = (System.Drawing.Point)resources.GetObject("$this.Location");
            this.MaximumSize = (System.Drawing.Size)resources.GetObject("$this.MaximumSize");
            this.MinimumSize = (System.Drawing.Size)resources.GetObject("$this.MinimumSize");
            this.Name = "frmSelfWaitOrder";
            this.RightToLeft = (System.Windows.Forms.RightToLeft)resources.GetObject("$this.RightToLeft");
            StartPosition = (System.Windows.Forms.FormStartPosition)resources.GetObject("$this.StartPosition");
            this.Text = resources.GetString("$this.Text");
            Gbox.ResumeLayout(false);
        }
        #endregion

        private void frmSelfWaitOrder_Load(object sender, EventArgs e)
        {
            // These are hidden on every load, so whatever the base form or the designer sets for
            // them is overridden here.
            bnPrintAddr.Visible = false;
            btPv.Visible = false;
            btNx.Visible = false;
            btnMap.Visible = false;
            bnSeOrder.Visible = false;
            gbCallers.Visible = false;
            listdetail.Visible = false;
            // Replaces the text loaded from resources in InitializeComponent, so only this string
            // is shown.
            rtbHelpInfo.Text =
                "To help us indentify and account, please full in your name, phone number, Street and Zip Code!\r\nClick on a field and use the on-screen keypad to enter your info.";
        }
        protected override void bnOrder_Click(object sender, System.EventArgs e)
        {
            // Opened modeless, so this entry form stays open behind the ordering screen.
            frmSelfSetOrder frmo=new frmSelfSetOrder(0, 0);
            frmo.Show();
        }

        /// <summary>
        /// Leaving needs a waiter login. If the login returns WaiterID -1, the form stays open and
        /// the guest cannot leave the kiosk screen.
        /// </summary>
        protected override void bnClose_Click(object sender, EventArgs e)
        {
            frmLogin frm = new frmLogin();
            frm.showLoginForm();            
            if (frm.WaiterID != -1)
            {
                Close();
            }

        }
        private void Gbox_Enter(object sender, EventArgs e)
        {
        }
    }
}

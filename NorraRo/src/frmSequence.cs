/*
 * Acts as a menu of buttons, each opening a separate sequence form as a child of the same MDI
 * parent and sized to this form's width and height. Button labels are rewritten through
 * CNN.funcLang when the form loads and again after each language switch, so the designer text is
 * only a starting value. Each click creates a new form instance, so repeated clicks open several
 * copies.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmSequence : Form
    {
        public frmSequence()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Disposes the form directly; with the control box turned off, this button is the way to
        /// close it.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Dispose();
        }

        /// <summary>
        /// Opens frmSubmenuSeq, while the SubMenu button opens frmSubmenuSeq2. Setting MdiParent
        /// before Show places the new form in the same MDI container.
        /// </summary>
        private void btMenuSeq_Click(object sender, EventArgs e)
        {
            frmSubmenuSeq frm = new frmSubmenuSeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        /// <summary>
        /// The designer wires this handler to btSpecialCateSeq, not btSpecialSeq, so that button
        /// opens frmSpecialCatSeq.
        /// </summary>
        private void btSpecialSeq_Click(object sender, EventArgs e)
        {

            frmSpecialCatSeq frm = new frmSpecialCatSeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        /// <summary>
        /// The designer wires btSpecialSeq to this handler.
        /// </summary>
        private void btSpecialSeq_Click_2(object sender, EventArgs e)
        {
            frmSpecialSeq frm = new frmSpecialSeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        private void bCataSeq_Click(object sender, EventArgs e)
        {
            frmCategorySeq frm = new frmCategorySeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        /// <summary>
        /// When CNN.Lang3 is set, CNN.turn3Lang changes the language; otherwise enLang flips
        /// between two states. The labels are refreshed afterwards.
        /// </summary>
        private void BtLang_Click(object sender, EventArgs e)
        {
            if (CNN.Lang3)
                CNN.turn3Lang();
            else
                CNN.enLang = !CNN.enLang;
            ButtonLangue();
        }
        /// <summary>
        /// Passes each control's English text to CNN.funcLang and shows the result.
        /// </summary>
        private void ButtonLangue()
        {
            Label1.Text = CNN.funcLang("Menu Sequence Setting");
            BtLang.Text = CNN.funcLang("English/中文");
            Button1.Text = CNN.funcLang("Close");
            btSpecialCateSeq.Text =CNN.funcLang("Special Cate Seq");
            btSpecialSeq.Text = CNN.funcLang("Special Seq");
            bCataSeq.Text =CNN.funcLang("Menu Cate Seq");
            btMenuSeq.Text = CNN.funcLang("Menu Seq");
            btQSpSeq.Text = CNN.funcLang("Quick special  Seq");
            btSubMenuSeq.Text =CNN.funcLang("SubMenu Seq");
        }

        /// <summary>
        /// Applies the current language before the form is first shown, so it does not open with
        /// the designer text.
        /// </summary>
        private void frmSequence_Load(object sender, EventArgs e)
        {
            ButtonLangue();
        }

        private void btQSpSeq_Click(object sender, EventArgs e)
        {
            frmQuickSpSeq frm = new frmQuickSpSeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        private void btSubMenuSeq_Click(object sender, EventArgs e)
        {
            frmSubmenuSeq2 frm = new frmSubmenuSeq2();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

        private void btSectionSeq_Click(object sender, EventArgs e)
        {
            frmSectionSeq frm = new frmSectionSeq();
            frm.MdiParent = this.MdiParent;
            frm.Width = this.Width;
            frm.Height = this.Height;
            frm.Show();
        }

    }
}

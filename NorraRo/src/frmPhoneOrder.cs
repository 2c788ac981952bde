/*
 * Phone-in order form built on frmOutOrder: it adds three radio buttons that choose the order
 * type, and it is constructed with the caller's phone and name. Each radio handler writes
 * CNN.waitpickupOrder and, through setOrderType, stores the checked button's type in the inherited
 * OrderType, colouring the checked button Lavender and unchecked ones Plum. Load positions the
 * buttons from Panel1 and the form size. It then either collapses the choice to a single buffet
 * option or applies labels from showcmm and the configured default type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using CommonBase;

namespace NorraRo
{
	public class  frmPhoneOrder : NorraRo.frmOutOrder
	{
        /// <summary>
        /// rdWT gives order type 3 and sets waitpickupOrder; rdEI gives 1, and rdDL gives 0 and
        /// starts checked.
        /// </summary>
        protected System.Windows.Forms.RadioButton rdWT;
        protected System.Windows.Forms.RadioButton rdEI;
        protected System.Windows.Forms.RadioButton rdDL;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
                {
                if(components != null)
                    {
                    components.Dispose();
                    }
                }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneOrder));
            this.rdWT = new System.Windows.Forms.RadioButton();
            this.rdEI = new System.Windows.Forms.RadioButton();
            this.rdDL = new System.Windows.Forms.RadioButton();
            this.Gbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnSeOrder
            // 
            resources.ApplyResources(this.bnSeOrder, "bnSeOrder");
            // 
            // bnPrintAddr
            // 
            resources.ApplyResources(this.bnPrintAddr, "bnPrintAddr");
            // 
            // bnPrintAddr2x
            // 
            resources.ApplyResources(this.bnPrintAddr2x, "bnPrintAddr2x");
            // 
            // Button18
            // 
            resources.ApplyResources(this.Button18, "Button18");
            // 
            // listdetail
            // 
            resources.ApplyResources(this.listdetail, "listdetail");
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            // 
            // btNx
            // 
            resources.ApplyResources(this.btNx, "btNx");
            // 
            // btPv
            // 
            resources.ApplyResources(this.btPv, "btPv");
            // 
            // btnMap
            // 
            resources.ApplyResources(this.btnMap, "btnMap");
            // 
            // Gbox
            // 
            this.Gbox.Controls.Add(this.rdDL);
            this.Gbox.Controls.Add(this.rdWT);
            this.Gbox.Controls.Add(this.rdEI);
            resources.ApplyResources(this.Gbox, "Gbox");
            this.Gbox.Controls.SetChildIndex(this.btnNotes, 0);
            this.Gbox.Controls.SetChildIndex(this.bnPrintAddr2x, 0);
            this.Gbox.Controls.SetChildIndex(this.btnLatestCCInfo, 0);
            this.Gbox.Controls.SetChildIndex(this.lbtotal, 0);
            this.Gbox.Controls.SetChildIndex(this.Label8, 0);
            this.Gbox.Controls.SetChildIndex(this.Label7, 0);
            this.Gbox.Controls.SetChildIndex(this.Label6, 0);
            this.Gbox.Controls.SetChildIndex(this.Label5, 0);
            this.Gbox.Controls.SetChildIndex(this.btnC, 0);
            this.Gbox.Controls.SetChildIndex(this.Label1, 0);
            this.Gbox.Controls.SetChildIndex(this.Label2, 0);
            this.Gbox.Controls.SetChildIndex(this.txtStreet, 0);
            this.Gbox.Controls.SetChildIndex(this.switchtochinese, 0);
            this.Gbox.Controls.SetChildIndex(this.bnSeOrder, 0);
            this.Gbox.Controls.SetChildIndex(this.bnClose, 0);
            this.Gbox.Controls.SetChildIndex(this.bnPrintAddr, 0);
            this.Gbox.Controls.SetChildIndex(this.rdEI, 0);
            this.Gbox.Controls.SetChildIndex(this.btnMap, 0);
            this.Gbox.Controls.SetChildIndex(this.txtZip, 0);
            this.Gbox.Controls.SetChildIndex(this.txtCity, 0);
            this.Gbox.Controls.SetChildIndex(this.rdWT, 0);
            this.Gbox.Controls.SetChildIndex(this.txtPhone, 0);
            this.Gbox.Controls.SetChildIndex(this.txtName, 0);
            this.Gbox.Controls.SetChildIndex(this.txnote, 0);
            this.Gbox.Controls.SetChildIndex(this.Button18, 0);
            this.Gbox.Controls.SetChildIndex(this.rdDL, 0);
            this.Gbox.Controls.SetChildIndex(this.btnSave, 0);
            this.Gbox.Controls.SetChildIndex(this.btNx, 0);
            this.Gbox.Controls.SetChildIndex(this.btPv, 0);
            // 
            // bnClose
            // 
            resources.ApplyResources(this.bnClose, "bnClose");
            // 
            // txtPhone
            // 
            resources.ApplyResources(this.txtPhone, "txtPhone");
            // 
            // lbtotal
            // 
            resources.ApplyResources(this.lbtotal, "lbtotal");
            // 
            // rdWT
            // 
            resources.ApplyResources(this.rdWT, "rdWT");
            this.rdWT.BackColor = System.Drawing.Color.Plum;
            this.rdWT.Name = "rdWT";
            this.rdWT.UseVisualStyleBackColor = false;
            this.rdWT.CheckedChanged += new System.EventHandler(this.rdWT_CheckedChanged);
            // 
            // rdEI
            // 
            resources.ApplyResources(this.rdEI, "rdEI");
            this.rdEI.BackColor = System.Drawing.Color.Plum;
            this.rdEI.Name = "rdEI";
            this.rdEI.UseVisualStyleBackColor = false;
            this.rdEI.CheckedChanged += new System.EventHandler(this.rdEI_CheckedChanged);
            // 
            // rdDL
            // 
            resources.ApplyResources(this.rdDL, "rdDL");
            this.rdDL.BackColor = System.Drawing.Color.Plum;
            this.rdDL.Checked = true;
            this.rdDL.Name = "rdDL";
            this.rdDL.TabStop = true;
            this.rdDL.UseVisualStyleBackColor = false;
            this.rdDL.CheckedChanged += new System.EventHandler(this.rdDL_CheckedChanged);
            // 
            // frmPhoneOrder
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmPhoneOrder";
            this.Load += new System.EventHandler(this.frmPhoneOrder_Load);
            this.Gbox.ResumeLayout(false);
            this.Gbox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// Name passed by the caller; Load copies it into txtName when it is non-empty.
        /// </summary>
        private string inname = "";
        /// <summary>
        /// c1 is the unchecked colour and c2 the checked one.
        /// </summary>
        private readonly Color c1 = Color.Plum;
        private readonly Color c2 = Color.Lavender;
        /// <summary>
        /// The phone goes to the base form, while the name is applied only at Load.
        /// </summary>
        public frmPhoneOrder(string inphone, string inname):base(inphone)
		{
			InitializeComponent();
            this.inname = inname;
		}

        private void setOrderType(RadioButton rdbutton, int OrderType)
        {
            // CheckedChanged also fires for the button losing the check, so the else branch only
            // recolours it and leaves OrderType to the newly checked button.
            if (rdbutton.Checked)
            {
                rdbutton.BackColor = c2;
                this.OrderType = OrderType;
            }
            else
                rdbutton.BackColor = c1;
        }

        /// <summary>
        /// Each handler sets waitpickupOrder whether its button became checked or unchecked.
        /// </summary>
        private void rdDL_CheckedChanged(object sender, System.EventArgs e)
        {
            CommonBase.CNN.waitpickupOrder = false;
            
            setOrderType((RadioButton)sender, 0);
        }

        private void rdEI_CheckedChanged(object sender, System.EventArgs e)
        {
            CommonBase.CNN.waitpickupOrder = false;
            setOrderType((RadioButton)sender, 1);
        }

        private void rdWT_CheckedChanged(object sender, System.EventArgs e)
        {
            CommonBase.CNN.waitpickupOrder = true;
            setOrderType((RadioButton)sender, 3);
        }

        private void frmPhoneOrder_Load(object sender, System.EventArgs e)
        {
            // This branch handles forms larger than 1024x768 in either direction.
            if (this.Height > 768 || this.Width > 1024)
            {
                int v_y_space = 50;
                // Only the width is larger here, so Panel1 is pinned to the form's bottom and the
                // gap above it shrinks to 10.
                if (this.Height <= 768)
                {
                    this.Panel1.Top = this.Height - this.Panel1.Height;
                    v_y_space = 10;
                }
                // Integer division: a 1280-wide form gives 85, which places rdEI 170 px left of
                // btPv and rdWT 170 px left of rdEI.
                int v_x_space = System.Convert.ToInt32(this.Width / 15);
                rdEI.Left = btPv.Left - 2 * v_x_space;
                rdWT.Left = rdEI.Left - 2 * v_x_space;
                rdDL.Top = Panel1.Top - rdDL.Height - v_y_space;
                rdWT.Top = Panel1.Top - rdWT.Height - v_y_space;
                rdEI.Top = Panel1.Top - rdEI.Height - v_y_space;
            }
            else
            {
                rdDL.Top = Panel1.Top - rdDL.Height - 10;
                rdWT.Top = Panel1.Top - rdWT.Height - 10;
                rdEI.Top = Panel1.Top - rdEI.Height - 10;
            }
            Button18.Visible = false;
            if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0 && CommonBase.CNN.BuffetOrder) //one choice for BuffetOrder instead of the non-buffet order types (PhoneInChangeTo)
            {
                rdWT.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
                rdWT.Left = 100;
                rdWT.Width = 250;
                // Checking rdWT fires rdWT_CheckedChanged, which stores type 3; the setOrderType
                // call must come after it so that type 4 wins.
                rdWT.Checked = true;

                setOrderType(rdWT, 4);
                rdDL.Visible = false;
                rdEI.Visible = false;
            }
            else
            {
                rdDL.Visible = true;
                rdEI.Visible = true;
                showcmm();
                SetDefaultOrderType(CommonBase.CNN.defaultphoneOrderType);
            }

            if (inname != "" && txtName.Text != inname)
            {
                txtName.Text = inname;
            }

            // On wide forms where the buttons would overlap the map button, they are stacked under
            // btnSave 10 px apart, and the total label moves just above Panel1.
            if (Width > 1024 && rdDL.Top < btnMap.Top + btnMap.Height)
            {
                this.rdDL.Top = this.btnSave.Top + this.btnSave.Height + 10;
                this.rdDL.Left = this.btnSave.Left;
                this.rdWT.Top = this.rdDL.Top + this.rdDL.Height + 10;
                this.rdWT.Left = this.btnSave.Left;
                this.rdEI.Top = this.rdWT.Top + this.rdWT.Height + 10;
                this.rdEI.Left = this.btnSave.Left;
                this.lbtotal.Top = Panel1.Top - this.lbtotal.Height;
            }
        }

        /// <summary>
        /// The positions are saved before any move because the cases swap them: case 3 puts rdWT
        /// where rdDL was, case 1 puts rdEI there, and any other value changes nothing.
        /// </summary>
        private void SetDefaultOrderType(int type)
        {
            int DLLeft = rdDL.Left;
            int EILeft = rdEI.Left;
            int WTLeft = rdWT.Left;
            switch (type)
            {
                case 3:
                    // Setting Checked already runs the handler; the explicit setOrderType covers a
                    // button that was already checked, where no event fires.
                    rdWT.Checked = true;
                    setOrderType(rdWT, 3);
                    this.rdWT.Left = DLLeft;
                    this.rdDL.Left = EILeft;
                    this.rdEI.Left = WTLeft;
                    break;
                case 0:
                    rdDL.Checked = true;
                    setOrderType(rdDL, 0);
                    break;
                case 1:
                    rdEI.Checked = true;
                    setOrderType(rdEI, 1);
                    this.rdWT.Left = EILeft;
                    this.rdDL.Left = WTLeft;
                    this.rdEI.Left = DLLeft;
                    break;
                default:
                    break;
            }
        }
        public void showcmm()
        {
            // Labels change only when mmflag is 1; en-US takes them from ebnt and any other
            // language from cbnt, using entries 0, 2 and 3.
            if (CommonBase.CNN.mmflag == 1)
            {                
                if (CommonBase.CNN.langstr == "en-US")
                {
                    rdEI.Text = CommonBase.CNN.ebnt[0];
                    rdWT.Text = CommonBase.CNN.ebnt[2];
                    rdDL.Text = CommonBase.CNN.ebnt[3];
                }
                else
                {
                    rdEI.Text = CommonBase.CNN.cbnt[0];
                    rdWT.Text = CommonBase.CNN.cbnt[2];
                    rdDL.Text = CommonBase.CNN.cbnt[3];
                }

            }
        }
    }
}

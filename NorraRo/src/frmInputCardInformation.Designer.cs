using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
public partial class frmInputCardInformation : baseCreditCardKeyin
{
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

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    private System.ComponentModel.IContainer components;

   [System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
   {
       this.SuspendLayout();
       // 
       // frmInputCardInformation
       // 
       this.AutoScaleDimensions = new System.Drawing.SizeF(11F, 24F);
       this.ClientSize = new System.Drawing.Size(1028, 746);
       this.Name = "frmInputCardInformation";
       this.Activated += new System.EventHandler(this.frmInputCardInformation_Activated);
       this.ResumeLayout(false);
       this.PerformLayout();
   }
}
}

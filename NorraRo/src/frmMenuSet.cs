/*
 * Holds field state for the menu setup form, whose controls are built in the designer half of this
 * partial class: button sizes for the menu grid and the current selections.
 */
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using NorraRo.PosControl;
using System.Drawing.Printing;
namespace NorraRo
{
    public partial class frmMenuSet : Form
    {
        /// <summary>
        /// The 106 by 60 size matches the paging arrow buttons placed along the bottom of palShow.
        /// </summary>
        int btWidth = 106, btHeight = 60; //menu button size
        int btCataWidth = 94, btCataHeight = 60;//cat button size
        public RadioButton CurrentRadioButton = null;
        private string menufilterstr = "";
        private bool roleback=false;
        public bool payFl = false;
        private string CurCatagotyMenuItemName;
        private int gNextCategory;
        private int specialCategory;
        private System.Collections.ArrayList dishindexlist = new System.Collections.ArrayList();
        
        private RadioButton CurrentCataRd = null;
    }
}

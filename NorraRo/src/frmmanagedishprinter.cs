using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Printers of one dish, ticked in a list of the printer rows. The table handed back has the
    /// printer's row index as key and value, which is what printset.printerid holds; status tells
    /// whether OK was pressed. The caller saves.
    /// </summary>
    public partial class frmmanagedishprinter : Form
    {
        public bool status = false;
        protected string DishID;
        private Hashtable Printers;

        public frmmanagedishprinter(string DishID, Hashtable Printers)
        {
            InitializeComponent();
            this.DishID = DishID;
            this.Printers = Printers;
        }

        public Hashtable getPrinters()
        {
            return Printers;
        }

        private void frmmanagedishprinter_Load(object sender, EventArgs e)
        {
            lbTitle.Text = CNN.funcLang("Printer List:") + " " + DishID;
            btOK.Text = CNN.funcLang("OK");
            btCancel.Text = CNN.funcLang("Cancel");
            DataView printerview = CNN.printertb.DefaultView;
            for (int i = 0; i < printerview.Count; i++)
            {
                bool chosen = false;
                foreach (object od in Printers.Values)
                    if (Convert.ToInt32(od) == i) chosen = true;
                // Column 1 of the printer view holds the text shown for the printer.
                clbPrinters.Items.Add(printerview[i][1].ToString(), chosen);
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Printers = new Hashtable();
            foreach (int i in clbPrinters.CheckedIndices)
                Printers.Add(i, i);
            status = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

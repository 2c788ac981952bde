/*
 * Lets the user choose, separately for dine-in and carry-out orders, whether printing goes to the
 * kitchen only, to the package only, or to both, stored as the config codes 0, 1 and 2. On load,
 * showInfo reads both codes through CNN.intConfig and checks the matching radio buttons, then
 * setLang replaces the designer captions with CNN.funcLang text. Save runs getInfo to turn the
 * checked buttons back into the two integer fields, then writes them with CNN.SaveConfig and calls
 * MainLibLite.loadConfig. Close just closes the form and writes nothing.
 */
namespace NorraRo
{
    public class frmPrintingControl : System.Windows.Forms.Form
    {

        /// <summary>
        /// Holds the codes taken from the form until Save writes them; both start at 0.
        /// </summary>
        private int intDineInPrintingControl = 0;
        private int intCarryOutPrintingControl = 0;
        private System.ComponentModel.Container components = null;

        public frmPrintingControl()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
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

        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.RadioButton RadioButton7;
        internal System.Windows.Forms.RadioButton RadioButton8;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.RadioButton coPackage;
        internal System.Windows.Forms.RadioButton coBoth;
        internal System.Windows.Forms.RadioButton coKitchen;
        internal System.Windows.Forms.RadioButton diKitchen;
        internal System.Windows.Forms.RadioButton diPackage;
        internal System.Windows.Forms.RadioButton diBoth;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.coPackage = new System.Windows.Forms.RadioButton();
            this.coBoth = new System.Windows.Forms.RadioButton();
            this.coKitchen = new System.Windows.Forms.RadioButton();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.diKitchen = new System.Windows.Forms.RadioButton();
            this.diPackage = new System.Windows.Forms.RadioButton();
            this.diBoth = new System.Windows.Forms.RadioButton();
            this.RadioButton7 = new System.Windows.Forms.RadioButton();
            this.RadioButton8 = new System.Windows.Forms.RadioButton();
            this.GroupBox2.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            //btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(128)), ((int)(128)), ((int)(255)));
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(402, 323);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(125, 61);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            //btnSave
            //
            this.btnSave.BackColor = System.Drawing.Color.BurlyWood;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(219, 323);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 61);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            //
            //GroupBox2
            //
            this.GroupBox2.Controls.Add(this.coPackage);
            this.GroupBox2.Controls.Add(this.coBoth);
            this.GroupBox2.Controls.Add(this.coKitchen);
            this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox2.Location = new System.Drawing.Point(8, 180);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(574, 103);
            this.GroupBox2.TabIndex = 5;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Carry Out Order";
            //
            //coPackage
            //
            this.coPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coPackage.Location = new System.Drawing.Point(211, 43);
            this.coPackage.Name = "coPackage";
            this.coPackage.Size = new System.Drawing.Size(135, 26);
            this.coPackage.TabIndex = 2;
            this.coPackage.Text = "Package Only";
            //
            //coBoth
            //
            this.coBoth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coBoth.Location = new System.Drawing.Point(394, 43);
            this.coBoth.Name = "coBoth";
            this.coBoth.Size = new System.Drawing.Size(163, 26);
            this.coBoth.TabIndex = 1;
            this.coBoth.Text = "Kitchen + Package";
            //
            //coKitchen
            //
            this.coKitchen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.coKitchen.Location = new System.Drawing.Point(38, 43);
            this.coKitchen.Name = "coKitchen";
            this.coKitchen.Size = new System.Drawing.Size(125, 26);
            this.coKitchen.TabIndex = 0;
            this.coKitchen.Text = "Kitchen Only";
            //
            //GroupBox1
            //
            this.GroupBox1.Controls.Add(this.diKitchen);
            this.GroupBox1.Controls.Add(this.diPackage);
            this.GroupBox1.Controls.Add(this.diBoth);
            this.GroupBox1.Controls.Add(this.RadioButton7);
            this.GroupBox1.Controls.Add(this.RadioButton8);
            this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new System.Drawing.Point(8, 33);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(574, 104);
            this.GroupBox1.TabIndex = 4;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Dine In Order";
            //
            //diKitchen
            //
            this.diKitchen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.diKitchen.Location = new System.Drawing.Point(38, 43);
            this.diKitchen.Name = "diKitchen";
            this.diKitchen.Size = new System.Drawing.Size(125, 26);
            this.diKitchen.TabIndex = 2;
            this.diKitchen.Text = "Kitchen Only";
            //
            //diPackage
            //
            this.diPackage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.diPackage.Location = new System.Drawing.Point(211, 43);
            this.diPackage.Name = "diPackage";
            this.diPackage.Size = new System.Drawing.Size(135, 26);
            this.diPackage.TabIndex = 1;
            this.diPackage.Text = "Package Only";
            //
            //diBoth
            //
            this.diBoth.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.diBoth.Location = new System.Drawing.Point(394, 43);
            this.diBoth.Name = "diBoth";
            this.diBoth.Size = new System.Drawing.Size(182, 26);
            this.diBoth.TabIndex = 0;
            this.diBoth.Text = "Kitchen + Package";
            //
            //RadioButton7
            //
            this.RadioButton7.Location = new System.Drawing.Point(38, 43);
            this.RadioButton7.Name = "RadioButton7";
            this.RadioButton7.Size = new System.Drawing.Size(125, 26);
            this.RadioButton7.TabIndex = 2;
            this.RadioButton7.Text = "RadioButton3";
            //
            //RadioButton8
            //
            this.RadioButton8.Location = new System.Drawing.Point(211, 43);
            this.RadioButton8.Name = "RadioButton8";
            this.RadioButton8.Size = new System.Drawing.Size(125, 26);
            this.RadioButton8.TabIndex = 0;
            this.RadioButton8.Text = "RadioButton1";
            //
            //frmPrintingControl
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(594, 408);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintingControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Printing Control Setup";
            this.Load += new System.EventHandler(this.frmPrintingControl_Load);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void frmPrintingControl_Load(object sender, System.EventArgs e)
        {
            showInfo();
            setLang();
        }

        private void showInfo()
        {

            // Any stored value other than 0, 1 or 2 falls to the default and checks diBoth, so an
            // unexpected code shows as Kitchen + Package.
            switch (CNN.intConfig("DineInPrintingControl"))
            {
                case 0:
                    diKitchen.Checked = true;
                    break;
                case 1:
                    diPackage.Checked = true;
                    break;
                case 2:
                    diBoth.Checked = true;
                    break;
                default:
                    diBoth.Checked = true;
                    break;
            }

            // Same mapping as the dine-in switch, with the same fallback to the both option.
            switch (CNN.intConfig("CarryOutPrintingControl"))
            {
                case 0:
                    coKitchen.Checked = true;
                    break;
                case 1:
                    coPackage.Checked = true;
                    break;
                case 2:
                    coBoth.Checked = true;
                    break;
                default:
                    coBoth.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// The buttons in each group box are mutually exclusive, so at most one branch per group
        /// takes effect; e.g. diPackage and coBoth checked gives 1 and 2. If no button in a group
        /// is checked, that field keeps its previous value.
        /// </summary>
        private void getInfo()
        {
            if (diKitchen.Checked == true)
            {
                intDineInPrintingControl = 0;
            }
            if (diPackage.Checked == true)
            {
                intDineInPrintingControl = 1;
            }
            if (diBoth.Checked == true)
            {
                intDineInPrintingControl = 2;
            }
            if (coKitchen.Checked == true)
            {
                intCarryOutPrintingControl = 0;
            }
            if (coPackage.Checked == true)
            {
                intCarryOutPrintingControl = 1;
            }
            if (coBoth.Checked == true)
            {
                intCarryOutPrintingControl = 2;
            }
        }

        /// <summary>
        /// Writes whatever the fields hold, so getInfo must run first or stale values are saved;
        /// both settings are stored as decimal strings.
        /// </summary>
        private void Save()
        {

            CNN.SaveConfig("DineInPrintingControl", intDineInPrintingControl.ToString());
            CNN.SaveConfig("CarryOutPrintingControl", intCarryOutPrintingControl.ToString());
            MainLibLite.loadConfig();
        }

        /// <summary>
        /// getInfo has to come before Save so the fields reflect the current radio buttons.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            getInfo();
            Save();
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void setLang()
        {
            this.Text = CNN.funcLang("Printing Control");
            btnSave.Text = CNN.funcLang("Save");
            btnClose.Text = CNN.funcLang("Close");
            GroupBox1.Text = CNN.funcLang("Dine In Order");
            GroupBox2.Text = CNN.funcLang("Carry Out Order");
            diKitchen.Text = CNN.funcLang("Kitchen Only");
            diPackage.Text = CNN.funcLang("Package Only");
            // The combined caption joins two separately translated words with " + ", in the same
            // form as the designer text.
            diBoth.Text = CNN.funcLang("Kitchen") + " + " + CNN.funcLang("Package");
            coKitchen.Text = CNN.funcLang("Kitchen Only");
            coPackage.Text = CNN.funcLang("Package Only");
            coBoth.Text = CNN.funcLang("Kitchen") + " + " + CNN.funcLang("Package");
        }
    }
}

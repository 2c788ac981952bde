/*
 * Provides a dialog for adding a dish that is not on the menu. The operator enters an English
 * name, a Chinese name, a price, a taxable flag and printers, typing through the on-screen
 * keyboard. On OK the price is checked and normalised, and then exist_sp looks in MySQL for an
 * XXXSP dish with the same name and price. If it finds one, it updates that dish and its printset
 * rows; otherwise save picks the next free XXXSP id and inserts the dish into CNN.menudatatable,
 * MySQL and, unless the DirectAccessMysqlNotNeedSqliteMenu config is set, SQLite. spDishID carries
 * the resulting id back to the caller, and the English box shows earlier XXXSP names as
 * suggestions while typing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LanriRo;

namespace NorraRo
{
    public class frmSpecialDish : Form
    {
        /// <summary>
        /// Id of the dish that was created or reused, read by the caller after the form closes;
        /// Cancel empties it. It is also handed to the printer dialog as whatever it holds at that
        /// moment.
        /// </summary>
        public string spDishID = "";

        /// <summary>
        /// Chosen printers: each key is written as a printerid into printset, and each value is a
        /// row index into CNN.printertb.DefaultView, which showalstPrinters uses to show the
        /// printer name. The whole table is replaced by the printer dialog's result.
        /// </summary>
        public Hashtable alstPrinters = new Hashtable();
        private PosControl.Keyboard keyboard1;
        private Button bnOK;
        private Button bnCancel;
        internal GroupBox GroupBox1;
        internal Button switchtoenglish;
        private CheckBox cbtaxable;
        internal Label Label4;
        internal TextBox txtp1;
        internal Label Label3;
        internal TextBox txtenname;
        internal Label Label2;
        internal TextBox txtCnName;
        internal Button switchtochinese;
        internal Label Label6;
        internal TextBox txtPrinter;
        internal Button bnprinterset;
        /// <summary>
        /// Trimmed English name from the last key press; GetSpList filters on this field rather
        /// than on its own parameter.
        /// </summary>
        private string currentName = string.Empty;
        /// <summary>
        /// Suggestions from the last GetSpList call, bound to lbNames while the popup is shown.
        /// </summary>
        private ArrayList curNamesList = new ArrayList();
        internal ListBox lbNames;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// New row of CNN.menudatatable created in save, filled by pushdish and then added to the
        /// table.
        /// </summary>
        private DataRow dishrow;

        ///<summary>
        /// 清掃用されているリソースを破棄します。
        ///</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: lbNames starts hidden and is brought to the front only when there are
        /// suggestions, cbtaxable starts checked, and txtPrinter is read-only so printers change
        /// only through the dialog. The captions set here are replaced by setLang when the form
        /// loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.bnOK = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.switchtoenglish = new System.Windows.Forms.Button();
            this.cbtaxable = new System.Windows.Forms.CheckBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtp1 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtenname = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtCnName = new System.Windows.Forms.TextBox();
            this.switchtochinese = new System.Windows.Forms.Button();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtPrinter = new System.Windows.Forms.TextBox();
            this.bnprinterset = new System.Windows.Forms.Button();
            this.lbNames = new System.Windows.Forms.ListBox();
            this.keyboard1 = new NorraRo.PosControl.Keyboard();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnOK
            // 
            this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnOK.Location = new System.Drawing.Point(210, 219);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(160, 70);
            this.bnOK.TabIndex = 60;
            this.bnOK.Text = "OK";
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnCancel.Location = new System.Drawing.Point(589, 219);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(160, 70);
            this.bnCancel.TabIndex = 61;
            this.bnCancel.TabStop = false;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.switchtoenglish);
            this.GroupBox1.Controls.Add(this.cbtaxable);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.txtp1);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.txtenname);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.txtCnName);
            this.GroupBox1.Controls.Add(this.switchtochinese);
            this.GroupBox1.Location = new System.Drawing.Point(41, 26);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(529, 172);
            this.GroupBox1.TabIndex = 56;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Add New Dish";
            // 
            // switchtoenglish
            // 
            this.switchtoenglish.Location = new System.Drawing.Point(250, 26);
            this.switchtoenglish.Name = "switchtoenglish";
            this.switchtoenglish.Size = new System.Drawing.Size(76, 52);
            this.switchtoenglish.TabIndex = 2;
            this.switchtoenglish.Text = "英語輸入";
            this.switchtoenglish.Click += new System.EventHandler(this.switchtoenglish_Click);
            // 
            // cbtaxable
            // 
            this.cbtaxable.Checked = true;
            this.cbtaxable.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbtaxable.Location = new System.Drawing.Point(396, 109);
            this.cbtaxable.Name = "cbtaxable";
            this.cbtaxable.Size = new System.Drawing.Size(87, 24);
            this.cbtaxable.TabIndex = 5;
            this.cbtaxable.Text = "Taxable";
            // 
            // Label4
            // 
            this.Label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label4.Location = new System.Drawing.Point(355, 34);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(154, 18);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Price";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtp1
            // 
            this.txtp1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtp1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtp1.Location = new System.Drawing.Point(346, 52);
            this.txtp1.Name = "txtp1";
            this.txtp1.Size = new System.Drawing.Size(172, 29);
            this.txtp1.TabIndex = 4;
            this.txtp1.Enter += new System.EventHandler(this.txtp1_Enter);
            // 
            // Label3
            // 
            this.Label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label3.Location = new System.Drawing.Point(38, 26);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(192, 24);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "英文名";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtenname
            // 
            this.txtenname.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtenname.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtenname.Location = new System.Drawing.Point(29, 52);
            this.txtenname.MaxLength = 50;
            this.txtenname.Name = "txtenname";
            this.txtenname.Size = new System.Drawing.Size(207, 29);
            this.txtenname.TabIndex = 0;
            this.txtenname.Leave += new System.EventHandler(this.txtenname_Leave);
            this.txtenname.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtenname_KeyUp);
            this.txtenname.Enter += new System.EventHandler(this.txtenname_Enter);
            // 
            // Label2
            // 
            this.Label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label2.Location = new System.Drawing.Point(38, 95);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(192, 25);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "中文名";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCnName
            // 
            this.txtCnName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtCnName.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.txtCnName.Location = new System.Drawing.Point(29, 121);
            this.txtCnName.MaxLength = 50;
            this.txtCnName.Name = "txtCnName";
            this.txtCnName.Size = new System.Drawing.Size(207, 29);
            this.txtCnName.TabIndex = 1;
            this.txtCnName.Enter += new System.EventHandler(this.txtCnName_Enter);
            // 
            // switchtochinese
            // 
            this.switchtochinese.Location = new System.Drawing.Point(250, 95);
            this.switchtochinese.Name = "switchtochinese";
            this.switchtochinese.Size = new System.Drawing.Size(76, 51);
            this.switchtochinese.TabIndex = 3;
            this.switchtochinese.Text = "漢語輸入";
            this.switchtochinese.Click += new System.EventHandler(this.switchtochinese_Click);
            // 
            // Label6
            // 
            this.Label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label6.Location = new System.Drawing.Point(649, 32);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(192, 24);
            this.Label6.TabIndex = 57;
            this.Label6.Text = "Printer Setting";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtPrinter
            // 
            this.txtPrinter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.txtPrinter.Location = new System.Drawing.Point(649, 59);
            this.txtPrinter.Name = "txtPrinter";
            this.txtPrinter.ReadOnly = true;
            this.txtPrinter.Size = new System.Drawing.Size(208, 29);
            this.txtPrinter.TabIndex = 58;
            // 
            // bnprinterset
            // 
            this.bnprinterset.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnprinterset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnprinterset.Location = new System.Drawing.Point(651, 106);
            this.bnprinterset.Name = "bnprinterset";
            this.bnprinterset.Size = new System.Drawing.Size(159, 70);
            this.bnprinterset.TabIndex = 59;
            this.bnprinterset.TabStop = false;
            this.bnprinterset.Text = "Set Printer";
            this.bnprinterset.Click += new System.EventHandler(this.bnprinterset_Click);
            // 
            // lbNames
            // 
            this.lbNames.BackColor = System.Drawing.SystemColors.Info;
            this.lbNames.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbNames.ItemHeight = 29;
            this.lbNames.Location = new System.Drawing.Point(300, 201);
            this.lbNames.Margin = new System.Windows.Forms.Padding(10);
            this.lbNames.Name = "lbNames";
            this.lbNames.Size = new System.Drawing.Size(360, 292);
            this.lbNames.TabIndex = 84;
            this.lbNames.Visible = false;
            this.lbNames.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbNames_MouseUp);
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(-2, 295);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(951, 288);
            this.keyboard1.TabIndex = 55;
            // 
            // frmSpecialDish
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(947, 591);
            this.ControlBox = false;
            this.Controls.Add(this.lbNames);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.txtPrinter);
            this.Controls.Add(this.bnprinterset);
            this.Controls.Add(this.keyboard1);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "frmSpecialDish";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmSpecialDish_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public frmSpecialDish()
        {
            InitializeComponent();
        }
        /// <summary>
        /// WinForms reads this when it creates the window handle, so CNN.EnableDoubleBuffer must
        /// already be set before the form is shown.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // turn on WS_EX_COMPOSITED
                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle |= 0x02000000;
                return cp;
            }
        }
        /// <summary>
        /// Replaces the designer captions with CNN.funcLang lookups of English keys; it runs from
        /// Load, after InitializeComponent has built the controls.
        /// </summary>
        private void setLang()
        {
            GroupBox1.Text = CNN.funcLang("Add New Dish");
            Label3.Text = CNN.funcLang("English Name");
            Label2.Text = CNN.funcLang("Chinese Name");
            switchtoenglish.Text = CNN.funcLang("English Input");
            switchtochinese.Text = CNN.funcLang("Chinese Input");
            Label4.Text = CNN.funcLang("Price");
            cbtaxable.Text = CNN.funcLang("Tax Enable");
            Label6.Text = CNN.funcLang("Printer Setting");
            bnprinterset.Text = CNN.funcLang("Set Printer");
            bnOK.Text = CNN.funcLang("OK");
            bnCancel.Text = CNN.funcLang("Cancel");
        }
        /// <summary>
        /// Clearing the id tells the caller that no dish was chosen.
        /// </summary>
        private void bnCancel_Click(System.Object sender, System.EventArgs e)
        {
            spDishID = string.Empty;
            this.Close();
        }

        /// <summary>
        /// Each entry handler points the on-screen keyboard at its box; imeCN is true only for the
        /// Chinese name box.
        /// </summary>
        private void txtenname_Enter(System.Object sender, System.EventArgs e)
        {
            keyboard1.InputControl = txtenname;
            keyboard1.imeCN = false;
            txtenname.Focus();
        }

        private void txtCnName_Enter(System.Object sender, System.EventArgs e)
        {
            keyboard1.InputControl = txtCnName;
            keyboard1.imeCN = true;
            txtCnName.Focus();
        }
        /// <summary>
        /// The price box is already taking focus here, so only the keyboard target and mode change.
        /// </summary>
        private void txtp1_Enter(System.Object sender, System.EventArgs e)
        {
            keyboard1.InputControl = txtp1;
            keyboard1.imeCN = false;
        }

        /// <summary>
        /// Focuses the English box first so that the Ctrl+Space sent through SendKeys lands in that
        /// box.
        /// </summary>
        private void switchtoenglish_Click(System.Object sender, System.EventArgs e)
        {
            keyboard1.InputControl = txtenname;
            keyboard1.imeCN = false;
            txtenname.Focus();
            SendKeys.Send("^( )");
        }

        /// <summary>
        /// Same as the English button, but targets the Chinese box with imeCN on before sending
        /// Ctrl+Space.
        /// </summary>
        private void switchtochinese_Click(System.Object sender, System.EventArgs e)
        {
            keyboard1.InputControl = txtCnName;
            keyboard1.imeCN = true;
            txtCnName.Focus();
            SendKeys.Send("^( )");
        }

        /// <summary>
        /// The dialog is modal, so getPrinters is read after the user closes it and before Dispose;
        /// the text box is then rebuilt from the new set.
        /// </summary>
        private void bnprinterset_Click(System.Object sender, System.EventArgs e)
        {

            frmmanagedishprinter f = new frmmanagedishprinter(spDishID, alstPrinters);
            f.ShowDialog();
            alstPrinters = f.getPrinters();
            f.Dispose();
            showalstPrinters(alstPrinters);

        }
        /// <summary>
        /// Builds a space-separated list from column 1 of the printer view; for example, values 0
        /// and 2 over rows A, B, C give "A C ". Entries come out in Hashtable order, an empty set
        /// leaves the box blank, and an index past the end shows a message and is skipped.
        /// </summary>
        private void showalstPrinters(Hashtable Printers)
        {
            txtPrinter.Text = "";
            if (Printers.Count == 0) return;
            int i;
            DataView printdv = CNN.printertb.DefaultView;
            foreach (DictionaryEntry de in Printers)
            {
                i = System.Convert.ToInt32(de.Value);
                if (i >= printdv.Count)
                {
                    MessageBox.Show("The current printer settings is incorrect!");
                    continue;
                }
                txtPrinter.Text = txtPrinter.Text + printdv[i][1].ToString() + " ";
            }

        }
        /// <summary>
        /// Starts with the English name box as the keyboard target in English mode.
        /// </summary>
        private void frmSpecialDish_Load(System.Object sender, System.EventArgs e)
        {
            this.setLang();
            keyboard1.InputControl = txtenname;
            keyboard1.imeCN = false;
            txtenname.Focus();
        }
        /// <summary>
        /// Fills dishrow from the inputs: the Chinese name falls back to the English name when
        /// blank, both prices get the same text (already formatted as 0.00 by bnOK_Click), and
        /// every other column gets a fixed default. SubmenuID is set outside the try, so only the
        /// later assignments are turned into a false result.
        /// </summary>
        private bool pushdish(string DishID)
        {
            dishrow["SubmenuID"] = DishID;

            try
            {
                dishrow["MenuCatagoryID"] = 0;
                dishrow["EnDishName"] = txtenname.Text;
                if (txtCnName.Text.Trim() == "")
                {
                    dishrow["CnDishName"] = txtenname.Text;
                }
                else
                {
                    dishrow["CnDishName"] = txtCnName.Text;
                }
                dishrow["Price1"] = txtp1.Text;
                dishrow["Price2"] = txtp1.Text;
                dishrow["spcat"] = 0;
                dishrow["nextcat"] = 0;
                dishrow["parentid"] = 0;
                dishrow["isComboDish"] = false;
                dishrow["Hide"] = false;
                dishrow["isSubItem"] = false;
                dishrow["AutoAppend"] = false;
                dishrow["taxable"] = cbtaxable.Checked;
                dishrow["disabled"] = "0";
                dishrow["ShowSeq"] = 100;
                dishrow["DishPrintSeq"] = 0;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Allocates a new XXXSP id, adds the dish to the in-memory menu, writes submenu and
        /// printset rows to MySQL and optionally SQLite, reloads CNN.printsettable and closes the
        /// form. If pushdish fails, the form stays open after two messages.
        /// </summary>
        private void save()
        {
            MyDBC Ctlocalhost = new MyDBC();
            MyDBLite LTLocalhost = new MyDBLite();
            DataTable TM_dt = new DataTable();
            int spdishindex = 0;
            // The SQL substr is 1-based, so starting at 6 takes the digits after the
            // five-character XXXSP prefix.
            String sSQL = "SELECT substr(submenuid,6) as id  FROM submenu  where SubmenuID like 'XXXSP%' ";
            Ctlocalhost.TableFill(Ctlocalhost.Mysqlconn, sSQL, ref TM_dt);
            foreach (DataRow dr in TM_dt.Rows)
            {
                if (Convert.ToInt32(dr["id"]) > spdishindex) spdishindex = Convert.ToInt32(dr["id"]);
            }
            DataRow[] dsrs;
            // Starts one above the highest number found in MySQL and keeps incrementing while
            // CNN.menudatatable already has that id. For example, a maximum of 41 tries XXXSP00042
            // first, formatted with the pattern 00000; from 99999 upward the plain number is used,
            // so 123456 gives XXXSP123456.
            do
            {
                spdishindex = spdishindex + 1;
                if (spdishindex < 99999)
                {
                    spDishID = "XXXSP" + Common.Globals.StringFormat(spdishindex, "00000");
                }
                else
                {
                    spDishID = "XXXSP" + spdishindex.ToString().Trim();
                }
                dsrs = CNN.menudatatable.Select(" SubmenuID ='" + spDishID + "'");
            }
            while (dsrs.Length > 0);
            dishrow = CNN.menudatatable.NewRow();

            if (pushdish(spDishID) == false)
            {
                MessageBox.Show("Invalid input");
                frmShowMess sm = new frmShowMess("Invalid input", 5);
                sm.ShowDialog();
                sm.Dispose();
            }
            else
            {
                // The row enters the shared table before the database writes, so later id checks
                // and suggestions see it at once.
                CNN.menudatatable.Rows.Add(dishrow);
                sSQL = "insert into submenu  (SubmenuID,MenuCatagoryID,EnDishName,CnDishName,Price1,Price2,spcat,nextcat,parentid,isComboDish,Hide,isSubItem,AutoAppend,taxable,disabled,ShowSeq,DishPrintSeq)";
                // Booleans are written as 0 or 1, and the price comes from txtp1, which bnOK_Click
                // has already rewritten as a 0.00 value.
                sSQL = sSQL + " values('" + spDishID + "',0,'" + SqlText(dishrow["EnDishName"].ToString()) + "','" + SqlText(dishrow["CnDishName"].ToString()) + "'," + txtp1.Text + "," + txtp1.Text + ",0,0,0,0,0,0,0," + (cbtaxable.Checked ? 1 : 0) + ",0,100,0)";
                Ctlocalhost.InsertDB(Ctlocalhost.Mysqlconn, sSQL);
                // Counts SQLite insert failures; a non-zero count passes the table name to
                // CNN.getHostTable afterwards.
                int sqlitefg = 0;
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    try
                    {
                        LTLocalhost.InsertDB(LTLocalhost.Sqliteconn, sSQL);
                    }
                    catch
                    {
                        sqlitefg = sqlitefg + 1;
                    }
                }
                // One printset row per chosen printer. MySQL failures are ignored, and only SQLite
                // failures are counted.
                int printsetsqlfg = 0;
                foreach (var item in alstPrinters.Keys)
                {
                    var printind = item;
                    sSQL = "insert into printset  (DishID,printerid) values ('" + spDishID + "'," + printind.ToString() + ")";
                    try
                    {
                        Ctlocalhost.InsertDB(Ctlocalhost.Mysqlconn, sSQL);
                    }
                    catch
                    {
                    }
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        try
                        {
                            LTLocalhost.InsertDB(LTLocalhost.Sqliteconn, sSQL);
                        }
                        catch
                        {
                            printsetsqlfg = printsetsqlfg + 1;
                        }
                    }

                }
                // With no printer chosen, a single row with printerid 0 is written instead.
                if (alstPrinters.Keys.Count == 0)
                {
                    sSQL = "insert into printset  (DishID,printerid) values ('" + spDishID + "',0)";
                    try
                    {
                        Ctlocalhost.InsertDB(Ctlocalhost.Mysqlconn, sSQL);
                    }
                    catch
                    {
                    }
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        try
                        {
                            LTLocalhost.InsertDB(LTLocalhost.Sqliteconn, sSQL);
                        }
                        catch
                        {
                            printsetsqlfg = printsetsqlfg + 1;
                        }
                    }
                }
                if (sqlitefg > 0)
                {
                    CNN.getHostTable("SubMenu");
                }
                if (printsetsqlfg > 0)
                {
                    CNN.getHostTable("printset");
                }
                // Reloads the shared printset table from whichever store the config selects, then
                // sets DishID plus printerid as its composite key.
                sSQL = "select * from printset";
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    try
                    {
                        LTLocalhost.TableFill(LTLocalhost.Sqliteconn, sSQL, ref CNN.printsettable);
                        CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
                    }
                    catch
                    {
                    }
                }
                else
                {
                    Ctlocalhost.TableFill(Ctlocalhost.Mysqlconn, sSQL, ref CNN.printsettable);
                    CNN.printsettable.PrimaryKey = new DataColumn[] { CNN.printsettable.Columns["DishID"], CNN.printsettable.Columns["printerid"] };
                }
                // Both connections are closed before the form closes on the success path.
                Ctlocalhost.Mysqlconn.Close();
                Ctlocalhost.Mysqlconn.Dispose();
                Ctlocalhost = null;
                LTLocalhost.Sqliteconn.Close();
                LTLocalhost.Sqliteconn.Dispose();
                LTLocalhost = null;
                this.Close();
            }
        }

        /// <summary>
        /// Does nothing when all three boxes are blank. Otherwise it disables OK and repaints, so
        /// the button shows as disabled during the database work. A blank price becomes 0, the text
        /// goes through ChineseNum2English and is parsed as a double; for example, "12.5" is
        /// rewritten as "12.50", and this formatted text is what later SQL compares and stores. A
        /// parse failure re-enables OK and stops.
        /// </summary>
        private void bnOK_Click(System.Object sender, System.EventArgs e)
        {
            if (txtp1.Text.Trim() == "" & txtenname.Text.Trim() == "" & txtCnName.Text.Trim() == "")
                return;
            bnOK.Enabled = false;
            this.Refresh();
            if (txtp1.Text.Trim() == "")
            {
                txtp1.Text = "0";
            }
            string tmpstr = Common.Globals.ChineseNum2English(txtp1.Text);
            if (tmpstr.Trim() == "")
            {
                tmpstr = "0";
            }
            double price;
            if (!double.TryParse(tmpstr, out price))
            {
                bnOK.Enabled = true;
                MessageBox.Show("Invalid input");
                return;
            }
            txtp1.Text = price.ToString("0.00");
            // Reusing a matching dish means it is already updated and saved, so only a non-match
            // calls save.
            if(exist_sp())
            {
                this.Close();
            }
            else
            { save(); }
        }
        /// <summary>
        /// Looks for an XXXSP dish with the same English name (or the Chinese name when the English
        /// one is blank) and the same Price1. On a match it takes the first row's id, updates its
        /// names, prices and taxable flag, replaces its printset rows in MySQL and optionally
        /// SQLite, and reloads CNN.printsettable. It returns whether a match was found.
        /// </summary>
        private bool exist_sp()
        {
            bool flag = false;
            MyDBC Ctlocalhost = new MyDBC();
            DataTable TM_dt = new DataTable();
            string sSQL = "SELECT * FROM submenu  where SubmenuID like 'XXXSP%' and EnDishName ='" + SqlText(txtenname.Text.Trim()) + "' and Price1=" + txtp1.Text;
            if (txtenname.Text.Trim().Length == 0)
                sSQL = "SELECT * FROM submenu  where SubmenuID like 'XXXSP%' and CnDishName ='" + SqlText(txtCnName.Text.Trim()) + "' and Price1=" + txtp1.Text;
            Ctlocalhost.TableFill(Ctlocalhost.Mysqlconn, sSQL, ref TM_dt);
            if (TM_dt.Rows.Count > 0)
            {
                spDishID = TM_dt.Rows[0]["SubmenuID"].ToString();
                if (txtp1.Text.Trim() == "")
                {
                    txtp1.Text = "0";
                }
                // A blank Chinese name is filled from the English one before the update, as
                // pushdish does for new dishes.
                if (txtCnName.Text.Trim().Length == 0)
                {
                    txtCnName.Text = txtenname.Text;
                }
                sSQL = "update submenu set EnDishName='" + SqlText(txtenname.Text.Trim()) + "',CnDishName='" + SqlText(txtCnName.Text.Trim()) + "',Price1=" + txtp1.Text + ",Price2=" + txtp1.Text + ",taxable=" + (cbtaxable.Checked ? 1 : 0);
                    sSQL = sSQL + " where  SubmenuID='" + spDishID + "'";
                    Ctlocalhost.UpdateDB(Ctlocalhost.Mysqlconn, sSQL);
                    flag=true;
            }
            // At this point sSQL still holds the update statement, so it is the update that is
            // replayed on SQLite; reassigning sSQL earlier would change what SQLite receives.
            if (flag)
            {
                MyDBLite LocalSqlite = new MyDBLite();
                int sqlitefg = 0;
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    try
                    {
                        LocalSqlite.InsertDB(LocalSqlite.Sqliteconn, sSQL);
                    }
                    catch
                    {
                        sqlitefg = sqlitefg + 1;
                    }
                }
                int printsetsqlfg = 0;
                // Old printer rows are deleted; the chosen printers, or the printerid 0 row
                // below, replace them.
                sSQL = "delete from printset where DishID='" + spDishID + "'";
                Ctlocalhost.UpdateDB(Ctlocalhost.Mysqlconn, sSQL);
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    LocalSqlite.UpdateDB(LocalSqlite.Sqliteconn, sSQL);
                }
                // Mirrors save: one row per printer key, MySQL errors ignored, SQLite errors
                // counted.
                foreach (var item in alstPrinters.Keys)
                {
                    var printind = item;
                    sSQL = "insert into printset  (DishID,printerid) values ('" + spDishID + "'," + printind.ToString() + ")";
                    try
                    {
                        Ctlocalhost.InsertDB(Ctlocalhost.Mysqlconn, sSQL);
                    }
                    catch
                    {
                    }
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        try
                        {
                            LocalSqlite.InsertDB(LocalSqlite.Sqliteconn, sSQL);
                        }
                        catch
                        {
                            printsetsqlfg = printsetsqlfg + 1;
                        }
                    }

                }
                if (alstPrinters.Keys.Count == 0)
                {
                    sSQL = "insert into printset  (DishID,printerid) values ('" + spDishID + "',0)";
                    try
                    {
                        Ctlocalhost.InsertDB(Ctlocalhost.Mysqlconn, sSQL);
                    }
                    catch
                    {
                    }
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                    {
                        try
                        {
                            LocalSqlite.InsertDB(LocalSqlite.Sqliteconn, sSQL);
                        }
                        catch
                        {
                            printsetsqlfg = printsetsqlfg + 1;
                        }
                    }
                }
                if (sqlitefg > 0)
                {
                    CNN.getHostTable("SubMenu");
                }
                if (printsetsqlfg > 0)
                {
                    CNN.getHostTable("printset");
                }
                sSQL = "select * from printset";
                if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                {
                    try
                    {
                        LocalSqlite.TableFill(LocalSqlite.Sqliteconn, sSQL, ref CNN.printsettable);
                        CNN.printsettable.PrimaryKey = new DataColumn[] {
                   CNN.printsettable.Columns["DishID"],
                   CNN.printsettable.Columns["printerid"]};
                    }
                    catch
                    {
                    }

                }
                else
                {
                    Ctlocalhost.TableFill(Ctlocalhost.Mysqlconn, sSQL, ref CNN.printsettable);
                    CNN.printsettable.PrimaryKey = new DataColumn[] {
               CNN.printsettable.Columns["DishID"],
               CNN.printsettable.Columns["printerid"]};
                }
                LocalSqlite.Sqliteconn.Close();
                LocalSqlite.Sqliteconn.Dispose();
                LocalSqlite = null;
            }
            // The MySQL connection is closed in both outcomes; the SQLite connection is created
            // and closed only inside the match branch.
            Ctlocalhost.Mysqlconn.Close();
            Ctlocalhost.Mysqlconn.Dispose();
            Ctlocalhost = null;
            return flag;
        }

        private void txtenname_Leave(object sender, EventArgs e)
        {
            if (txtCnName.Text.Trim() != txtenname.Text.Trim())
            {
            }
        }

        /// <summary>
        /// After each key press, looks up to 25 XXXSP names starting with the trimmed text and
        /// shows the popup only when the list has more than one entry. When the box is blank, the
        /// popup is left as it is.
        /// </summary>
        private void txtenname_KeyUp(object sender, KeyEventArgs e)
        {
            currentName = txtenname.Text.Trim();
            if (!currentName.Equals(string.Empty))
            {
                curNamesList = GetSpList(currentName, 25);
                if (curNamesList != null && curNamesList.Count == 1)
                {
                    if (Convert.ToString(curNamesList[0]).ToLower().Equals(currentName.ToLower()))
                    {
                        curNamesList.Clear();
                    }
                }
                if (curNamesList.Count > 1)
                {
                    ShowSpNameList(curNamesList);
                }
                else
                {
                    HideNameList();
                }
            }

        }

        /// <summary>
        /// Reads CNN.menudatatable, loading it first if it is empty, and collects the English names
        /// of XXXSP rows starting with currentName, or of all XXXSP rows when it is blank. At most
        /// maxList names are added, followed by a padded CLOSE entry; with no match the list is
        /// empty. For example, 30 matches with maxList 25 give 25 names plus CLOSE.
        /// </summary>
        public ArrayList GetSpList(string curName, int maxList)
        {
            ArrayList nl = new ArrayList();
            if (CNN.menudatatable.Rows.Count == 0) CNN.loadSubMenutable();
            if (currentName.Trim().Length > 0)
            {
                // LikeText escapes the typed text so that only the trailing % acts as a wildcard.
                DataRow[] drs = CNN.menudatatable.Select("submenuid like 'XXXSP%' and endishname like '" + LikeText(currentName) + "%'");
                for (int i = 0; i <= drs.Length - 1; i++)
                {
                    if (i < maxList)
                    {
                        nl.Add(drs[i]["endishname"].ToString());
                    }
                    if (nl.Count == maxList)
                    {
                        nl.Add("                                   CLOSE");
                        return nl;
                    }
                }
                if (drs.Length > 0) nl.Add("                                   CLOSE");
            }
            else
            {
                DataRow[] drs = CNN.menudatatable.Select("submenuid like 'XXXSP%'");
                for (int i = 0; i <= drs.Length - 1; i++)
                {
                    if (i < maxList)
                    {
                        nl.Add(drs[i]["endishname"].ToString());
                    }
                    if (nl.Count == maxList)
                    {
                        nl.Add("                                   CLOSE");
                        return nl;
                    }
                }
                if (drs.Length > 0) nl.Add("                                   CLOSE");
            }

            return nl;
        }

        public void ShowNameList()
        {
            lbNames.BringToFront();
            lbNames.Visible = true;
        }

        public void HideNameList()
        {
            lbNames.SendToBack();
            lbNames.Visible = false;
        }

        /// <summary>
        /// Clearing DataSource first detaches the old list before rebinding. The popup is placed
        /// relative to the English box's own Location: the box at (29,52) puts it at (39,102).
        /// </summary>
        public void ShowSpNameList(ArrayList spNames)
        {
            lbNames.DataSource = null;
            if (spNames.Count > 0)
            {
                ShowNameList();
            }
            else
            {
                HideNameList();
            }
            lbNames.Left = txtenname.Location.X + 10;
            lbNames.Top = txtenname.Location.Y + 50;
            lbNames.DataSource = spNames;
        }

        /// <summary>
        /// With a list of plain strings and no ValueMember, SelectedValue is the clicked string.
        /// The CLOSE entry is recognised after trimming and upper-casing, and picking a name copies
        /// it into both name boxes. Any click on a visible item hides the popup.
        /// </summary>
        private void lbNames_MouseUp(object sender, MouseEventArgs e)
        {
            if ((lbNames.Visible == true) && lbNames.SelectedValue != null)
            {
                if (Convert.ToString(lbNames.SelectedValue).Trim().ToUpper() != "CLOSE")
                {
                    currentName = Convert.ToString(lbNames.SelectedValue);
                    txtenname.Text = currentName;
                    if (txtCnName.Text.Trim() != txtenname.Text.Trim())
                    {
                        txtCnName.Text = txtenname.Text;
                    }
                    curNamesList.Clear();
                }
                HideNameList();
            }
        }

        /// <summary>
        /// Doubles backslashes and single quotes so the text can sit inside a single-quoted SQL
        /// literal; null becomes empty.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null) return string.Empty;
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Prepares text for a DataTable LIKE pattern: quotes are doubled and wildcard or bracket
        /// characters are wrapped in brackets so they match literally.
        /// </summary>
        private static string LikeText(string value)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in value)
            {
                // For example, "50%" becomes "50[%]" and "O'Neil" becomes "O''Neil".
                if (c == '[' || c == ']' || c == '*' || c == '%') sb.Append('[').Append(c).Append(']');
                else if (c == '\'') sb.Append("''");
                else sb.Append(c);
            }
            return sb.ToString();
        }
    }
}

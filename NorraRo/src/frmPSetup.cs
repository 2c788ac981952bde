/*
 * Edits the printer list in CNN.printertb and the configuration rows in CNN.DTconfig, then saves
 * them through CNN. Load sizes and arranges the controls, adds a missing Language column, sets up
 * the print dialog and records the default printer. Every activation then calls setLang, which
 * translates the captions and rebuilds both grids through showConfig and showPrint. Edit and New
 * go through editrow, which uses the print dialog to pick a printer name, while Delete removes
 * grid rows. An on-screen keyboard types into hidden text boxes, and their TextChanged handlers
 * copy the text into the current cell of whichever grid was last clicked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace NorraRo
{
  /// <summary>
  /// Settings screen for printers and config values; both grids bind to shared tables on CNN, so
  /// edits here change those tables directly until saved or rejected.
  /// </summary>
  public class frmPSetup : Form
  {
    /// <summary>
    /// Replaced by printertb's default view in showPrint and used as the grid's DataSource, so
    /// Button1_Click can index it with a grid row index.
    /// </summary>
    private DataView dv = new DataView();
    private Button bndelete;
    private Button bnclose;
    private Button bnsave;
    private Button bnedit;
    private Button bnNew;
    private PrintDocument PrDoc;
    /// <summary>
    /// Shared by editrow for both Edit and New Printer; Load turns off its extra options before
    /// first use.
    /// </summary>
    private PrintDialog dialog = new PrintDialog();
    private DataGridView dgview;
    protected Button btPrintPreview;
    internal Button BtLang;
    private DataGridView dgPrintSetup;
    private Label label1;
    private Label label2;
    private Label label3;
    private Panel panel1;
    private PosControl.Keyboard2 keyboard21;
    private Button btKeyboard;
    private TextBox txtTmp;
    private TextBox txtTmp2;
    internal Button btnPControl;
    /// <summary>
    /// Config group shown in the right grid; 0 shows every configtype=0 row, any other value shows
    /// only rows with manage = 1 of that type.
    /// </summary>
    public int configtype = 5;
    /// <summary>
    /// Written into the pname of every row bnNew_Click creates.
    /// </summary>
    private string defaultprinter;
    private IContainer components;

    /// <summary>
    /// The grids get no columns or data here; they are first filled when Activated calls setLang.
    /// </summary>
    public frmPSetup() => this.InitializeComponent();

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (this.components != null)
          this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are placed for a landscape layout that frmpsetup_Load may move; the grids start
    /// without columns, and the keyboard and both mirror text boxes start hidden.
    /// </summary>
    private void InitializeComponent()
    {
      this.bndelete = new Button();
      this.bnclose = new Button();
      this.bnsave = new Button();
      this.bnedit = new Button();
      this.bnNew = new Button();
      this.PrDoc = new PrintDocument();
      this.btnPControl = new Button();
      this.dgview = new DataGridView();
      this.btPrintPreview = new Button();
      this.BtLang = new Button();
      this.dgPrintSetup = new DataGridView();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label3 = new Label();
      this.panel1 = new Panel();
      this.btKeyboard = new Button();
      this.txtTmp = new TextBox();
      this.txtTmp2 = new TextBox();
      this.keyboard21 = new PosControl.Keyboard2();
      ((ISupportInitialize) this.dgview).BeginInit();
      ((ISupportInitialize) this.dgPrintSetup).BeginInit();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      this.bndelete.BackColor = Color.BurlyWood;
      this.bndelete.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.bndelete.ForeColor = Color.Black;
      this.bndelete.Location = new Point(175, 436);
      this.bndelete.Name = "bndelete";
      this.bndelete.Size = new Size(137, 60);
      this.bndelete.TabIndex = 4;
      this.bndelete.Text = "Delete";
      this.bndelete.UseVisualStyleBackColor = false;
      this.bndelete.Click += new EventHandler(this.bndelete_Click);
      this.bnclose.BackColor = Color.FromArgb(128, 128, (int) byte.MaxValue);
      this.bnclose.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.bnclose.ForeColor = Color.Black;
      this.bnclose.Location = new Point(835, 579);
      this.bnclose.Name = "bnclose";
      this.bnclose.Size = new Size(137, 60);
      this.bnclose.TabIndex = 5;
      this.bnclose.Text = "Close";
      this.bnclose.UseVisualStyleBackColor = false;
      this.bnclose.Click += new EventHandler(this.bnclose_Click);
      this.bnsave.BackColor = Color.BurlyWood;
      this.bnsave.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.bnsave.ForeColor = Color.Black;
      this.bnsave.Location = new Point(647, 579);
      this.bnsave.Name = "bnsave";
      this.bnsave.Size = new Size(137, 60);
      this.bnsave.TabIndex = 6;
      this.bnsave.Text = "Save";
      this.bnsave.UseVisualStyleBackColor = false;
      this.bnsave.Click += new EventHandler(this.bnsave_Click);
      this.bnedit.BackColor = Color.BurlyWood;
      this.bnedit.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.bnedit.ForeColor = Color.Black;
      this.bnedit.Location = new Point(26, 434);
      this.bnedit.Name = "bnedit";
      this.bnedit.Size = new Size(137, 61);
      this.bnedit.TabIndex = 7;
      this.bnedit.Text = "Edit";
      this.bnedit.UseVisualStyleBackColor = false;
      this.bnedit.Click += new EventHandler(this.Button1_Click);
      this.bnNew.BackColor = Color.BurlyWood;
      this.bnNew.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.bnNew.ForeColor = Color.Black;
      this.bnNew.Location = new Point(326, 436);
      this.bnNew.Name = "bnNew";
      this.bnNew.Size = new Size(137, 60);
      this.bnNew.TabIndex = 8;
      this.bnNew.Text = "New Printer";
      this.bnNew.UseVisualStyleBackColor = false;
      this.bnNew.Click += new EventHandler(this.bnNew_Click);
      this.btnPControl.BackColor = Color.BurlyWood;
      this.btnPControl.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.btnPControl.Location = new Point(574, 508);
      this.btnPControl.Name = "btnPControl";
      this.btnPControl.Size = new Size(137, 60);
      this.btnPControl.TabIndex = 9;
      this.btnPControl.Text = "Printing Control";
      this.btnPControl.UseVisualStyleBackColor = false;
      this.btnPControl.Click += new EventHandler(this.btnPControl_Click);
      this.dgview.AllowUserToResizeColumns = false;
      this.dgview.AllowUserToResizeRows = false;
      this.dgview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgview.Location = new Point(556, 43);
      this.dgview.Name = "dgview";
      this.dgview.RowTemplate.Height = 23;
      this.dgview.Size = new Size(433, 457);
      this.dgview.TabIndex = 179;
      this.dgview.MouseUp += new MouseEventHandler(this.dgview_MouseUp);
      this.btPrintPreview.BackColor = Color.BurlyWood;
      this.btPrintPreview.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.btPrintPreview.ImageAlign = ContentAlignment.TopLeft;
      this.btPrintPreview.ImeMode = ImeMode.NoControl;
      this.btPrintPreview.Location = new Point(771, 508);
      this.btPrintPreview.Name = "btPrintPreview";
      this.btPrintPreview.Size = new Size(142, 60);
      this.btPrintPreview.TabIndex = 180;
      this.btPrintPreview.Tag = "";
      this.btPrintPreview.Text = "Print Preview";
      this.btPrintPreview.UseVisualStyleBackColor = false;
      this.btPrintPreview.Click += new EventHandler(this.btPrintPreview_Click);
      this.BtLang.BackColor = Color.BurlyWood;
      this.BtLang.Font = new Font("Microsoft Sans Serif", 10.25f, FontStyle.Bold);
      this.BtLang.ImageAlign = ContentAlignment.MiddleLeft;
      this.BtLang.ImeMode = ImeMode.NoControl;
      this.BtLang.Location = new Point(432, 579);
      this.BtLang.Name = "BtLang";
      this.BtLang.RightToLeft = RightToLeft.Yes;
      this.BtLang.Size = new Size(142, 60);
      this.BtLang.TabIndex = 181;
      this.BtLang.Text = "Eng&lish/中文";
      this.BtLang.UseVisualStyleBackColor = false;
      this.BtLang.Click += new EventHandler(this.BtLang_Click);
      this.dgPrintSetup.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dgPrintSetup.Location = new Point(18, 43);
      this.dgPrintSetup.Name = "dgPrintSetup";
      this.dgPrintSetup.RowTemplate.Height = 23;
      this.dgPrintSetup.Size = new Size(521, 371);
      this.dgPrintSetup.TabIndex = 182;
      this.dgPrintSetup.MouseUp += new MouseEventHandler(this.dgPrintSetup_MouseUp);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(12, 8);
      this.label1.Name = "label1";
      this.label1.Size = new Size(317, 12);
      this.label1.TabIndex = 183;
      this.label1.Text = "Eat In Copies :  Eat In Package Print Count Setting.";
      this.label2.AutoSize = true;
      this.label2.Location = new Point(12, 40);
      this.label2.Name = "label2";
      this.label2.Size = new Size(353, 12);
      this.label2.TabIndex = 184;
      this.label2.Text = "Carry Out Copies :  Carry Out Package Print Count Setting.";
      this.label3.AutoSize = true;
      this.label3.Location = new Point(12, 69);
      this.label3.Name = "label3";
      this.label3.Size = new Size(341, 12);
      this.label3.TabIndex = 185;
      this.label3.Text = "Kitchen Copies :  Kitchen Dish List Print Count Setting.";
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Location = new Point(18, 532);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(398, 93);
      this.panel1.TabIndex = 186;
      this.btKeyboard.Location = new Point(432, 544);
      this.btKeyboard.Name = "btKeyboard";
      this.btKeyboard.Size = new Size(90, 29);
      this.btKeyboard.TabIndex = 194;
      this.btKeyboard.Text = "Keyb";
      this.btKeyboard.UseVisualStyleBackColor = true;
      this.btKeyboard.Click += new EventHandler(this.btKeyboard_Click);
      this.txtTmp.Location = new Point(353, 501);
      this.txtTmp.Name = "txtTmp";
      this.txtTmp.Size = new Size(289, 21);
      this.txtTmp.TabIndex = 195;
      this.txtTmp.Visible = false;
      this.txtTmp.TextChanged += new EventHandler(this.txtTmp_TextChanged);
      this.txtTmp2.Location = new Point(341, 393);
      this.txtTmp2.Name = "txtTmp2";
      this.txtTmp2.Size = new Size(289, 21);
      this.txtTmp2.TabIndex = 196;
      this.txtTmp2.Visible = false;
      this.txtTmp2.TextChanged += new EventHandler(this.txtTmp2_TextChanged);
      this.keyboard21.Location = new Point(12, 186);
      this.keyboard21.Name = "keyboard21";
      this.keyboard21.Size = new Size(749, 351);
      this.keyboard21.TabIndex = 193;
      this.keyboard21.Visible = false;
      this.AutoScaleBaseSize = new Size(6, 14);
      this.ClientSize = new Size(1008, 724);
      this.ControlBox = false;
      this.Controls.Add(this.txtTmp2);
      this.Controls.Add(this.txtTmp);
      this.Controls.Add(this.btKeyboard);
      this.Controls.Add(this.keyboard21);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.dgPrintSetup);
      this.Controls.Add(this.BtLang);
      this.Controls.Add(this.btPrintPreview);
      this.Controls.Add(this.dgview);
      this.Controls.Add(this.btnPControl);
      this.Controls.Add(this.bnNew);
      this.Controls.Add(this.bnedit);
      this.Controls.Add(this.bnsave);
      this.Controls.Add(this.bnclose);
      this.Controls.Add(this.bndelete);
      this.Name = nameof (frmPSetup);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Load += new EventHandler(this.frmpsetup_Load);
      this.Activated += new EventHandler(this.frmPSetup_Activated);
      this.Closing += new CancelEventHandler(this.frmpsetup_Closing);
      ((ISupportInitialize) this.dgview).EndInit();
      ((ISupportInitialize) this.dgPrintSetup).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private void frmpsetup_Load(object sender, EventArgs e)
    {
      // The form is 10 px smaller than CNN's window size in each direction.
      this.Width = CNN.WinFormWidth - 10;
      this.Height = CNN.WinFormHeight - 10;
      // Must run before the grid is built, since showPrint binds a "Language" column that Check
      // adds to a two-column table.
      this.Check();
      // editrow reads only PrinterName back from this dialog, so page range, selection,
      // print-to-file, help and network options are all switched off.
      this.dialog.Document = this.PrDoc;
      this.dialog.AllowSomePages = false;
      this.dialog.AllowPrintToFile = false;
      this.dialog.AllowSelection = false;
      this.dialog.ShowHelp = false;
      this.dialog.ShowNetwork = false;
      // Captured once at load; new printers start with this name whatever the dialog was last
      // pointed at.
      this.defaultprinter = this.dialog.PrinterSettings.PrinterName;
      // Widths 1080 and up widen the printer grid and right-align the config grid; above 1199 a
      // margin centres the pair. At width 1280: margin = (1280-700-420-30)/2 = 65 and dgview.Left
      // = 1280-30-420-65 = 765. At 1100: margin 0 and Left = 650.
      if (CNN.WinFormWidth > 1079)
      {
        this.dgPrintSetup.Width = 700;
        this.dgview.Width = 420;
        int margin = 0;
        if (CNN.WinFormWidth > 1199)
          margin = Convert.ToInt32((CNN.WinFormWidth - this.dgPrintSetup.Width - this.dgview.Width - 30) / 2);
        this.dgview.Left = CNN.WinFormWidth - 30 - this.dgview.Width - margin;
      }
      // Portrait screens stack the grids vertically and move the buttons into one column on the
      // right, 100 px apart.
      if (CNN.WinFormWidth < CNN.WinFormHeight)
      {
        // bnedit is placed first because the printer grid's width and every other button's Left
        // are taken from it.
        this.bnedit.Left = CNN.WinFormWidth - this.bnedit.Width - 25;
        this.dgPrintSetup.Height = 300;
        this.dgview.Left = this.dgPrintSetup.Left;
        this.dgPrintSetup.Width = this.bnedit.Left - this.dgPrintSetup.Left;
        this.panel1.Top = this.dgPrintSetup.Top + this.dgPrintSetup.Height;
        this.dgview.Top = this.panel1.Top + this.panel1.Height;
        this.bnedit.Top = this.dgPrintSetup.Top;
        this.bndelete.Top = this.bnedit.Top + 100;
        this.bnNew.Top = this.bndelete.Top + 100;
        this.bndelete.Left = this.bnedit.Left;
        this.bnNew.Left = this.bnedit.Left;
        this.btnPControl.Top = this.dgview.Top;
        // In portrait the preview button is hidden rather than moved.
        this.btPrintPreview.Visible = false;
        this.BtLang.Top = this.btnPControl.Top + 100;
        this.bnsave.Top = this.BtLang.Top + 100;
        this.bnclose.Top = this.bnsave.Top + 100;
        this.btnPControl.Left = this.bnedit.Left;
        this.BtLang.Left = this.bnedit.Left;
        this.bnsave.Left = this.bnedit.Left;
        this.bnclose.Left = this.bnedit.Left;
      }
      // Keyboard input starts on the printer grid's mirror box until dgview is clicked.
      this.keyboard21.InputControl = this.txtTmp;
      // In lite mode the config grid and print preview are hidden.
      if (CNN.intConfig("LiteMode") != 1)
        return;
      this.btPrintPreview.Visible = false;
      this.dgview.Visible = false;
    }

    /// <summary>
    /// Captions are looked up by their English text, so the keys passed to funcLang must stay in
    /// English.
    /// </summary>
    private void setLang()
    {
      this.btKeyboard.Text = CNN.funcLang("Keyboard");
      this.bnclose.Text = CNN.funcLang("Close");
      this.bndelete.Text = CNN.funcLang("Delete");
      this.bnNew.Text = CNN.funcLang("New Printer");
      this.bnedit.Text = CNN.funcLang("Edit");
      this.bnsave.Text = CNN.funcLang("Save");
      this.btnPControl.Text = CNN.funcLang("Printing Control");
      this.btPrintPreview.Text = CNN.funcLang("Print Preview");
      this.BtLang.Text = CNN.funcLang("English/中文");
      this.label1.Text = CNN.funcLang("Eat In Copies") + " : " + CNN.funcLang("Eat In Package Print Count Setting.");
      this.label2.Text = CNN.funcLang("Carry Out Copies") + " : " + CNN.funcLang("Carry Out Package Print Count Setting.");
      this.label3.Text = CNN.funcLang("Kitchen Copies") + " : " + CNN.funcLang("Kitchen Dish List Print Count Setting.");
      // Called on every activation and language switch, so both grids are rebuilt with translated
      // headers each time.
      this.showConfig(this.configtype);
      this.showPrint();
    }

    private void showPrint()
    {
      // Binds straight to the shared table's default view, so deleting or editing grid rows
      // changes CNN.printertb.
      this.dv = CNN.printertb.DefaultView;
      // With AllowNew off the grid shows no blank add row, so new printers come only through
      // bnNew_Click.
      this.dv.AllowNew = false;
      this.dgPrintSetup.DataSource = this.dv;
      // Columns.Clear removes any columns generated when DataSource was set, which leaves only the
      // seven defined below, each tied to a printertb column through DataPropertyName.
      this.dgPrintSetup.AutoGenerateColumns = false;
      this.dgPrintSetup.Columns.Clear();
      DataGridViewTextBoxColumn printerColumn = new DataGridViewTextBoxColumn();
      printerColumn.Name = "Pname";
      printerColumn.DataPropertyName = "Pname";
      printerColumn.HeaderText = CNN.funcLang("Printer");
      printerColumn.Width = 140;
      this.dgPrintSetup.Columns.Add(printerColumn);
      DataGridViewTextBoxColumn locationColumn = new DataGridViewTextBoxColumn();
      locationColumn.Name = "Lname";
      locationColumn.DataPropertyName = "Lname";
      locationColumn.HeaderText = CNN.funcLang("Location");
      locationColumn.Width = 70;
      this.dgPrintSetup.Columns.Add(locationColumn);
      DataGridViewTextBoxColumn languageColumn = new DataGridViewTextBoxColumn();
      languageColumn.Name = "Language";
      languageColumn.DataPropertyName = "Language";
      languageColumn.HeaderText = CNN.funcLang("Language");
      languageColumn.Width = 60;
      this.dgPrintSetup.Columns.Add(languageColumn);
      DataGridViewTextBoxColumn eatInColumn = new DataGridViewTextBoxColumn();
      eatInColumn.Name = "eatincopies";
      eatInColumn.DataPropertyName = "eatincopies";
      eatInColumn.HeaderText = CNN.funcLang("Eat In Copies");
      eatInColumn.Width = 70;
      this.dgPrintSetup.Columns.Add(eatInColumn);
      DataGridViewTextBoxColumn carryOutColumn = new DataGridViewTextBoxColumn();
      carryOutColumn.Name = "carryoutcopies";
      carryOutColumn.DataPropertyName = "carryoutcopies";
      carryOutColumn.HeaderText = CNN.funcLang("Carry Out Copies");
      carryOutColumn.Width = 70;
      this.dgPrintSetup.Columns.Add(carryOutColumn);
      DataGridViewTextBoxColumn kitchenColumn = new DataGridViewTextBoxColumn();
      kitchenColumn.Name = "kitchencopies";
      kitchenColumn.DataPropertyName = "kitchencopies";
      kitchenColumn.HeaderText = CNN.funcLang("Kitchen Copies");
      kitchenColumn.Width = 70;
      this.dgPrintSetup.Columns.Add(kitchenColumn);
      DataGridViewTextBoxColumn portColumn = new DataGridViewTextBoxColumn();
      portColumn.Name = "PrinterPort";
      portColumn.DataPropertyName = "PrinterPort";
      portColumn.HeaderText = CNN.funcLang("Printer Port");
      portColumn.Width = 140;
      this.dgPrintSetup.Columns.Add(portColumn);
      // Row headers show the zero-based row position, not any stored id.
      for (int index = 0; index < this.dv.Count; ++index)
        this.dgPrintSetup.Rows[index].HeaderCell.Value = index.ToString();
    }

    private void showConfig(int configtype)
    {
      // The filter is set on DTconfig's shared DefaultView, so anything else using that view sees
      // it too. For configtype 5 it reads "manage = 1 and configtype=5".
      DataView defaultView = CNN.DTconfig.DefaultView;
      defaultView.RowFilter = configtype == 0 ? "configtype=0  " : "manage = 1  and configtype=" + configtype.ToString();
      defaultView.AllowNew = false;
      this.dgview.DataSource = defaultView;
      this.dgview.AutoGenerateColumns = false;
      this.dgview.Columns.Clear();
      DataGridViewTextBoxColumn descriptionColumn = new DataGridViewTextBoxColumn();
      // No Name is given here; only the value column is addressed by name, in the checkbox loop
      // and in txtTmp2_TextChanged.
      descriptionColumn.DataPropertyName = CNN.enLang ? "english" : "description";
      descriptionColumn.HeaderText = CNN.funcLang("Description");
      descriptionColumn.Width = 300;
      this.dgview.Columns.Add(descriptionColumn);
      this.dgview.Columns.Add(new DataGridViewTextBoxColumn()
      {
        Name = "value",
        DataPropertyName = "configvalue",
        HeaderText = CNN.funcLang("Value"),
        Width = 50
      });
      // Runs after the grid is bound so Rows[index] lines up with defaultView[index]; boolean rows
      // get a checkbox cell storing "0"/"1" strings, matching the text configvalue column.
      for (int index = 0; index < defaultView.Count; ++index)
      {
        if (CNN.GetBoolean(defaultView[index]["isbool"]))
        {
          DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
          this.dgview.Rows[index].Cells["value"] = checkBoxCell;
          checkBoxCell.FalseValue = "0";
          checkBoxCell.TrueValue = "1";
        }
        // Blank English descriptions fall back to configkey so the column never shows empty text
        // in English mode.
        if (CNN.enLang && defaultView[index]["english"].ToString().Trim().Length == 0)
          defaultView[index]["english"] = defaultView[index]["configkey"];
      }
    }

    /// <summary>
    /// Same filter as showConfig, so row positions match the bound grid; it swaps in checkbox cells
    /// without rebinding.
    /// </summary>
    private void setBoolDate(int configtype)
    {
      DataView defaultView = CNN.DTconfig.DefaultView;
      defaultView.RowFilter = configtype == 0 ? "configtype=0  " : "manage = 1  and configtype=" + configtype.ToString();
      for (int index = 0; index < defaultView.Count; ++index)
      {
        // Rows[index] is assumed to line up with defaultView[index], which holds only while the
        // grid is still bound to this view with the same filter.
        if (CNN.GetBoolean(defaultView[index]["isbool"]))
        {
          DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
          this.dgview.Rows[index].Cells["value"] = checkBoxCell;
          checkBoxCell.FalseValue = "0";
          checkBoxCell.TrueValue = "1";
        }
      }
    }

    /// <summary>
    /// Close raises frmpsetup_Closing, which may prompt or cancel.
    /// </summary>
    private void bnclose_Click(object sender, EventArgs e) => this.Close();

    /// <summary>
    /// Removing the grid row deletes it from printertb; it is kept only when Save or the Yes choice
    /// on closing writes it.
    /// </summary>
    private void bndelete_Click(object sender, EventArgs e)
    {
      // With nothing selected CurrentRow is used; if the grid has no rows at all CurrentRow is
      // null and nothing is deleted.
      int index = this.dgPrintSetup.SelectedRows.Count <= 0 ? (this.dgPrintSetup.CurrentRow == null ? -1 : this.dgPrintSetup.CurrentRow.Index) : this.dgPrintSetup.SelectedRows[0].Index;
      if (index < 0)
        return;
      // Removing a bound row deletes its DataRow through the view. A row added since the last
      // accept disappears at once, while an existing row is marked Deleted, so GetChanges sees it
      // when the form closes.
      this.dgPrintSetup.Rows.RemoveAt(index);
    }

    /// <summary>
    /// Returns false on cancel and leaves the row unchanged; on OK only pname is written back.
    /// </summary>
    private bool editrow(DataRow myDataRow)
    {
      string port = myDataRow["pname"].ToString();
      // The dialog opens on the row's current printer. The local name port actually holds pname.
      this.dialog.PrinterSettings.PrinterName = port;
      if (this.dialog.ShowDialog() != DialogResult.OK)
        return false;
      // Writing pname marks an existing row Modified. For a row from bnNew_Click the row is still
      // detached here.
      myDataRow["pname"] = this.dialog.PrinterSettings.PrinterName;
      return true;
    }

    private void Button1_Click(object sender, EventArgs e)
    {
      // The selected row wins, then CurrentRow; -1 means there is nothing to edit.
      int index = this.dgPrintSetup.SelectedRows.Count <= 0 ? (this.dgPrintSetup.CurrentRow == null ? -1 : this.dgPrintSetup.CurrentRow.Index) : this.dgPrintSetup.SelectedRows[0].Index;
      if (index < 0)
        return;
      // Because the grid is bound to dv, the grid index and the view index refer to the same row.
      this.editrow(this.dv[index].Row);
    }

    private void bnNew_Click(object sender, EventArgs e)
    {
        // Reloads the table when empty so NewRow has columns to fill.
        if (CNN.printertb.Rows.Count == 0) MainLibLite.loadPrinterTable();
      // NewRow gives a detached row with printertb's schema, so Rows.Count below does not include
      // it.
      DataRow row = CNN.printertb.NewRow();
      row["pname"] = this.defaultprinter;
      // With 3 existing rows the default location is "New2".
      row["Lname"] = "New" + (CNN.printertb.Rows.Count - 1).ToString();
      // The language and all three copy counts are stored as the string "0".
      row["Language"] = "0";
      row["eatincopies"] = "0";
      row["carryoutcopies"] = "0";
      row["kitchencopies"] = "0";
      // The row is added only when the printer dialog is confirmed; a cancelled new printer is
      // discarded.
      if (this.editrow(row))
        CNN.printertb.Rows.Add(row);
      // Rebinding runs even after a cancel, which also renumbers the row headers.
      this.showPrint();
    }

    private void bnsave_Click(object sender, EventArgs e)
    {
      // Printers are written first, then config, and loadConfig runs before both grids are rebuilt
      // from the shared tables.
      CNN.savePrinterSetting();
      CNN.SaveConfig();
      MainLibLite.loadConfig();
      this.showConfig(this.configtype);
      this.showPrint();
    }

    private void frmpsetup_Closing(object sender, CancelEventArgs e)
    {
      // Only printer changes are checked; unsaved config values are not prompted for.
      if (CNN.printertb.GetChanges() == null)
        return;
      // The prompt text is fixed English and is not passed through funcLang.
      switch (MessageBox.Show("The changes are not saved, save it? (yes/no)", "", MessageBoxButtons.YesNoCancel))
      {
        case DialogResult.Yes:
          // Yes saves only the printer table; config edits stay as they are in DTconfig.
          CNN.savePrinterSetting();
          break;
        case DialogResult.No:
          // No discards every pending printer edit, delete and add since the last accepted state.
          CNN.printertb.RejectChanges();
          break;
        case DialogResult.Cancel:
          // Cancel keeps the form open.
          e.Cancel = true;
          break;
      }
    }

    private void Check()
    {
      // Adds the Language column, defaulting to 2, only when the table has exactly two columns,
      // i.e. an older layout without it.
      if (CNN.printertb.Columns.Count != 2)
        return;
      CNN.printertb.Columns.Add(new DataColumn()
      {
        DataType = Type.GetType("System.String"),
        ColumnName = "Language",
        ReadOnly = false,
        Unique = false,
        DefaultValue = 2
      });
    }

    private void btnPControl_Click(object sender, EventArgs e)
    {
      // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
      // explicitly.
      frmPrintingControl printingControl = new frmPrintingControl();
      printingControl.ShowDialog();
      printingControl.Dispose();
      // The printing control form may change config, so it is reloaded and the grid rebuilt
      // afterwards.
      MainLibLite.loadConfig();
      this.showConfig(this.configtype);
    }

    private void btPrintPreview_Click(object sender, EventArgs e)
    {
      // Opened modeless as a sibling MDI child with this form's height, so this form stays open
      // behind it.
      frmPackagePrintSet packagePrintSet = new frmPackagePrintSet();
      packagePrintSet.MdiParent = this.MdiParent;
      packagePrintSet.Height = this.Height;
      packagePrintSet.Show();
    }

    private void BtLang_Click(object sender, EventArgs e)
    {
      // With three languages enabled the button cycles through them; otherwise it toggles English
      // on and off.
      if (CNN.Lang3)
        CNN.turn3Lang();
      else
        CNN.enLang = !CNN.enLang;
      // Rebuilding the grids makes the headers and the english/description column follow the new
      // language.
      this.setLang();
    }

    /// <summary>
    /// Activated also fires when focus returns from the printing control dialog, so both grids are
    /// rebuilt again then.
    /// </summary>
    private void frmPSetup_Activated(object sender, EventArgs e) => this.setLang();

    /// <summary>
    /// The on-screen keyboard types into hidden text boxes that mirror the selected cell; showing
    /// the keyboard also shows them.
    /// </summary>
    private void btKeyboard_Click(object sender, EventArgs e)
    {
      this.keyboard21.Visible = !this.keyboard21.Visible;
      this.txtTmp.Visible = this.keyboard21.Visible;
      this.txtTmp2.Visible = this.keyboard21.Visible;
      // The keyboard is placed over both grids, so it is brought to the front each time it is
      // toggled.
      this.keyboard21.BringToFront();
    }

    /// <summary>
    /// Copies the keyboard text into the current printer cell; skipped when unchanged to avoid a
    /// write loop with MouseUp.
    /// </summary>
    private void txtTmp_TextChanged(object sender, EventArgs e)
    {
      if (this.dgPrintSetup.CurrentCell == null)
        return;
      // The cell value is compared as text, so a numeric cell holding 2 matches typed "2" and no
      // write happens.
      string text = this.dgPrintSetup.CurrentCell.Value.ToString();
      if (!(text != this.txtTmp.Text))
        return;
      // If the cell rejects the text, an empty entry becomes "0" and is written again; setting
      // txtTmp.Text re-enters this handler through TextChanged.
      try
      {
        this.dgPrintSetup.CurrentCell.Value = this.txtTmp.Text;
      }
      catch
      {
        if (this.txtTmp.Text == "")
          this.txtTmp.Text = "0";
        this.dgPrintSetup.CurrentCell.Value = this.txtTmp.Text;
      }
    }

    /// <summary>
    /// Points the keyboard at txtTmp and preloads it with the clicked cell, putting the caret at
    /// the end.
    /// </summary>
    private void dgPrintSetup_MouseUp(object sender, MouseEventArgs e)
    {
      this.keyboard21.InputControl = this.txtTmp;
      if (this.dgPrintSetup.CurrentCell == null)
        return;
      // Setting Text raises txtTmp_TextChanged, which finds the values equal and returns without
      // writing.
      this.txtTmp.Text = this.dgPrintSetup.CurrentCell.Value.ToString();
      this.txtTmp.SelectionStart = this.txtTmp.Text.Length;
    }

    private void txtTmp2_TextChanged(object sender, EventArgs e)
    {
      string text = this.dgview.CurrentCell.Value.ToString();
      // Checkbox cells are skipped so typed text never overwrites a boolean value.
      if (!(text != this.txtTmp2.Text) || !(this.dgview.CurrentCell.ValueType != typeof (bool)))
        return;
      try
      {
        // As with txtTmp, an empty entry the cell rejects is turned into "0" and written again.
        this.dgview.CurrentCell.Value = this.txtTmp2.Text;
      }
      catch
      {
        if (this.txtTmp2.Text == "")
          this.txtTmp2.Text = "0";
        this.dgview.CurrentCell.Value = this.txtTmp2.Text;
      }
    }

    /// <summary>
    /// Switches keyboard input to the config grid's mirror box.
    /// </summary>
    private void dgview_MouseUp(object sender, MouseEventArgs e)
    {
      // Until the printer grid is clicked again, keyboard input goes to txtTmp2 and from there
      // into dgview.
      this.keyboard21.InputControl = this.txtTmp2;
      // The copied value equals the cell, so the TextChanged this raises writes nothing back.
      this.txtTmp2.Text = this.dgview.CurrentCell.Value.ToString();
      this.txtTmp2.SelectionStart = this.txtTmp2.Text.Length;
    }
  }
}

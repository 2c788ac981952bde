/*
 * Lets the user reorder the specials of each category by tapping them into a new order, then
 * writes the changed sequence numbers to the special table. ShowCategory fills the category slots
 * rd1 to rd26 from CNN.spcattable, and checking a slot sets MenuCatagoryID through
 * Myradiobutton_CheckedChanged. initData loads the enabled specials into MyQuickSpTable, and
 * initNewTable copies them into newTable, the working table that both panels draw from: rows with
 * disabled true appear in the original panel and rows with disabled false in the new panel. Each
 * tap runs addToNewtable, which moves the row between panels and hands out the next number from
 * currentIndex. Save sends rows whose oldseq marks a real change to UpdateData, which writes them
 * to MySQL and, unless the DirectAccessMysqlNotNeedSqliteMenu flag is set, to SQLite, then reloads
 * everything through initData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.ComponentModel.Design.Serialization;
using System.Windows;
using System.Diagnostics;
using System.Security;
using System.Security.Cryptography;
using Common;
using MySql.Data.MySqlClient;

namespace NorraRo
{
	/// <summary>
	/// Form for setting the showing sequence of specials.
	/// </summary>
    public class frmSpecialSeq : System.Windows.Forms.Form
    {
        //all category radio button table row
        int category_table_row_size = 12;
        /// <summary>
        /// Number of columns in each special panel. ShowQuickSpecial places item j at column j % 6
        /// and row j / 6, so a 24-item page fills four rows of six.
        /// </summary>
        const int category_table_col_size = 6;
        /// <summary>
        /// The next sequence number addToNewtable hands out. initData sets it to 1, and in showing
        /// mode it is set to one past the highest placed number whenever a category is checked.
        /// </summary>
        int currentIndex = 1;
        /// <summary>
        /// The category slot that is currently checked. Its Name holds the category ID, and
        /// setMyradioSet checks it again after every slot it fills.
        /// </summary>
        public RadioButton CurrentRadioButton;
        internal System.Windows.Forms.Panel plcategory;

        int sectionid = 1;//currently select section

        int catpagenum = 1;//the page number of full category
        int menupagenum = 1; //the page number of category
        int Newcatpagenum = 1;//the page number of new category

        int sectionRows = 0;
        internal System.Windows.Forms.Button bnnecat;
        internal System.Windows.Forms.Button bnpvcat;

        System.Drawing.Font sectionFont = new Font("Arial",
               12, FontStyle.Bold);
        private static System.Drawing.Color sectionBgcolor;
        private static System.Drawing.Color sectionCurrentColor;
        private static System.Drawing.Color sectioncolor;

        /// <summary>
        /// Column used by every sort, Max and UPDATE statement, either "showseq" or "printseq". The
        /// Load handler and the two mode radio buttons set it before they run initData.
        /// </summary>
        private string _fieldName;
        /// <summary>
        /// Decides whether checking a category recomputes currentIndex. Only rbPrint_CheckedChanged
        /// sets it false.
        /// </summary>
        private bool _ClearIndex;
        private bool _ShowAll;
        /// <summary>
        /// Category whose specials both panels list. It starts at 0, so the draw inside initData
        /// during Load filters on catagory 0 until ShowCategory checks a slot.
        /// </summary>
        int MenuCatagoryID = 0;
        /// <summary>
        /// Working copy that taps edit. disabled chooses the panel, the _fieldName column holds the
        /// offset value or the tapped number, and oldseq holds the value compared on save.
        /// </summary>
        DataTable newTable;
        /// <summary>
        /// Rows as loaded from MySQL plus the oldseq column. initNewTable copies it, and taps edit
        /// only the copy.
        /// </summary>
        DataTable MyQuickSpTable;
        int id;
        /// <summary>
        /// Set true only when UpdateData reaches its last statement. btnSave_Click reloads only in
        /// that case.
        /// </summary>
        bool _updateOk;
        internal System.Windows.Forms.Panel plNew;
        internal System.Windows.Forms.Button bnNewNext;
        internal System.Windows.Forms.Button bnNewPre;
        internal System.Windows.Forms.Button btnStartOver;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.RadioButton rbShow;
        internal System.Windows.Forms.RadioButton rbPrint;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.RadioButton rd25;
        internal System.Windows.Forms.RadioButton rd26;
        internal System.Windows.Forms.RadioButton rd24;
        internal System.Windows.Forms.RadioButton rd23;
        internal System.Windows.Forms.RadioButton rd22;
        internal System.Windows.Forms.RadioButton rd21;
        internal System.Windows.Forms.RadioButton rd20;
        internal System.Windows.Forms.RadioButton rd19;
        internal System.Windows.Forms.RadioButton rd18;
        internal System.Windows.Forms.RadioButton rd17;
        internal System.Windows.Forms.RadioButton rd16;
        internal System.Windows.Forms.RadioButton rd15;
        internal System.Windows.Forms.RadioButton rd14;
        internal System.Windows.Forms.RadioButton rd13;
        internal System.Windows.Forms.RadioButton rd12;
        internal System.Windows.Forms.RadioButton rd11;
        internal System.Windows.Forms.RadioButton rd10;
        internal System.Windows.Forms.RadioButton rd9;
        internal System.Windows.Forms.RadioButton rd8;
        internal System.Windows.Forms.RadioButton rd7;
        internal System.Windows.Forms.RadioButton rd6;
        internal System.Windows.Forms.RadioButton rd5;
        internal System.Windows.Forms.RadioButton rd4;
        internal System.Windows.Forms.RadioButton rd3;
        internal System.Windows.Forms.RadioButton rd2;
        internal System.Windows.Forms.RadioButton rd1;
        private System.Windows.Forms.Button bnNext;
        private System.Windows.Forms.Button bnPrev;
        private System.ComponentModel.Container components = null;

        public frmSpecialSeq()
        {
            //
            // Required for Windows Form Designer support
            //
            sectionBgcolor = System.Drawing.Color.DarkMagenta;
            sectionCurrentColor = System.Drawing.Color.MediumOrchid;
            sectioncolor = System.Drawing.Color.White;
            InitializeComponent();

            //trigget category slection change event
            rd5.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd6.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd7.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd8.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd9.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd10.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd11.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd12.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd13.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd14.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd15.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd16.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd17.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd18.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd19.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd20.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd21.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd22.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd23.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd24.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd25.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd26.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);

            rd3.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd4.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd1.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            rd2.CheckedChanged += new EventHandler(Myradiobutton_CheckedChanged);
            // rd1 is the current slot until ShowCategory checks one, and all slots share one
            // CheckedChanged handler.
            CurrentRadioButton = rd1;

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.plcategory = new System.Windows.Forms.Panel();
            this.bnnecat = new System.Windows.Forms.Button();
            this.bnpvcat = new System.Windows.Forms.Button();
            this.plNew = new System.Windows.Forms.Panel();
            this.bnNewNext = new System.Windows.Forms.Button();
            this.bnNewPre = new System.Windows.Forms.Button();
            this.btnStartOver = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPrint = new System.Windows.Forms.RadioButton();
            this.rbShow = new System.Windows.Forms.RadioButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.bnNext = new System.Windows.Forms.Button();
            this.bnPrev = new System.Windows.Forms.Button();
            this.rd25 = new System.Windows.Forms.RadioButton();
            this.rd26 = new System.Windows.Forms.RadioButton();
            this.rd24 = new System.Windows.Forms.RadioButton();
            this.rd23 = new System.Windows.Forms.RadioButton();
            this.rd22 = new System.Windows.Forms.RadioButton();
            this.rd21 = new System.Windows.Forms.RadioButton();
            this.rd20 = new System.Windows.Forms.RadioButton();
            this.rd19 = new System.Windows.Forms.RadioButton();
            this.rd18 = new System.Windows.Forms.RadioButton();
            this.rd17 = new System.Windows.Forms.RadioButton();
            this.rd16 = new System.Windows.Forms.RadioButton();
            this.rd15 = new System.Windows.Forms.RadioButton();
            this.rd14 = new System.Windows.Forms.RadioButton();
            this.rd13 = new System.Windows.Forms.RadioButton();
            this.rd12 = new System.Windows.Forms.RadioButton();
            this.rd11 = new System.Windows.Forms.RadioButton();
            this.rd10 = new System.Windows.Forms.RadioButton();
            this.rd9 = new System.Windows.Forms.RadioButton();
            this.rd8 = new System.Windows.Forms.RadioButton();
            this.rd7 = new System.Windows.Forms.RadioButton();
            this.rd6 = new System.Windows.Forms.RadioButton();
            this.rd5 = new System.Windows.Forms.RadioButton();
            this.rd4 = new System.Windows.Forms.RadioButton();
            this.rd3 = new System.Windows.Forms.RadioButton();
            this.rd2 = new System.Windows.Forms.RadioButton();
            this.rd1 = new System.Windows.Forms.RadioButton();
            this.GroupBox1.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // plcategory
            // 
            this.plcategory.Location = new System.Drawing.Point(284, 45);
            this.plcategory.Name = "plcategory";
            this.plcategory.Size = new System.Drawing.Size(696, 260);
            this.plcategory.TabIndex = 1;
            // 
            // bnnecat
            // 
            this.bnnecat.BackColor = System.Drawing.Color.BurlyWood;
            this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnnecat.Location = new System.Drawing.Point(428, 307);
            this.bnnecat.Name = "bnnecat";
            this.bnnecat.Size = new System.Drawing.Size(80, 40);
            this.bnnecat.TabIndex = 68;
            this.bnnecat.Tag = "1";
            this.bnnecat.Text = "=>";
            this.bnnecat.UseVisualStyleBackColor = false;
            this.bnnecat.Visible = false;
            this.bnnecat.Click += new System.EventHandler(this.bnnecat_Click);
            // 
            // bnpvcat
            // 
            this.bnpvcat.BackColor = System.Drawing.Color.BurlyWood;
            this.bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnpvcat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnpvcat.Location = new System.Drawing.Point(304, 307);
            this.bnpvcat.Name = "bnpvcat";
            this.bnpvcat.Size = new System.Drawing.Size(80, 40);
            this.bnpvcat.TabIndex = 67;
            this.bnpvcat.Tag = "-1";
            this.bnpvcat.Text = "<=";
            this.bnpvcat.UseVisualStyleBackColor = false;
            this.bnpvcat.Visible = false;
            this.bnpvcat.Click += new System.EventHandler(this.bnnecat_Click);
            // 
            // plNew
            // 
            this.plNew.Location = new System.Drawing.Point(284, 372);
            this.plNew.Name = "plNew";
            this.plNew.Size = new System.Drawing.Size(696, 243);
            this.plNew.TabIndex = 93;
            // 
            // bnNewNext
            // 
            this.bnNewNext.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNewNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNewNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNewNext.Location = new System.Drawing.Point(428, 624);
            this.bnNewNext.Name = "bnNewNext";
            this.bnNewNext.Size = new System.Drawing.Size(80, 40);
            this.bnNewNext.TabIndex = 95;
            this.bnNewNext.Tag = "1";
            this.bnNewNext.Text = "=>";
            this.bnNewNext.UseVisualStyleBackColor = false;
            this.bnNewNext.Visible = false;
            this.bnNewNext.Click += new System.EventHandler(this.bnNewNext_Click);
            // 
            // bnNewPre
            // 
            this.bnNewPre.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNewPre.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNewPre.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNewPre.Location = new System.Drawing.Point(304, 624);
            this.bnNewPre.Name = "bnNewPre";
            this.bnNewPre.Size = new System.Drawing.Size(80, 40);
            this.bnNewPre.TabIndex = 94;
            this.bnNewPre.Tag = "-1";
            this.bnNewPre.Text = "<=";
            this.bnNewPre.UseVisualStyleBackColor = false;
            this.bnNewPre.Visible = false;
            this.bnNewPre.Click += new System.EventHandler(this.bnNewNext_Click);
            // 
            // btnStartOver
            // 
            this.btnStartOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartOver.Location = new System.Drawing.Point(585, 619);
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Size = new System.Drawing.Size(112, 64);
            this.btnStartOver.TabIndex = 96;
            this.btnStartOver.Text = "Start Over";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(723, 620);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 64);
            this.btnSave.TabIndex = 97;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(868, 619);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 64);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.rbPrint);
            this.GroupBox1.Controls.Add(this.rbShow);
            this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new System.Drawing.Point(284, 724);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(669, 56);
            this.GroupBox1.TabIndex = 99;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Special  Sequence Setup";
            this.GroupBox1.Visible = false;
            // 
            // rbPrint
            // 
            this.rbPrint.Enabled = false;
            this.rbPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPrint.Location = new System.Drawing.Point(456, 24);
            this.rbPrint.Name = "rbPrint";
            this.rbPrint.Size = new System.Drawing.Size(240, 24);
            this.rbPrint.TabIndex = 1;
            this.rbPrint.Text = "Printing Sequence";
            this.rbPrint.CheckedChanged += new System.EventHandler(this.rbPrint_CheckedChanged);
            // 
            // rbShow
            // 
            this.rbShow.Checked = true;
            this.rbShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbShow.Location = new System.Drawing.Point(136, 24);
            this.rbShow.Name = "rbShow";
            this.rbShow.Size = new System.Drawing.Size(208, 24);
            this.rbShow.TabIndex = 0;
            this.rbShow.TabStop = true;
            this.rbShow.Text = "Showing Sequence";
            this.rbShow.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(308, 20);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(200, 24);
            this.Label1.TabIndex = 101;
            this.Label1.Text = "Original Sequence:";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(304, 348);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(200, 24);
            this.Label2.TabIndex = 102;
            this.Label2.Text = "New Sequence:";
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.bnNext);
            this.Panel1.Controls.Add(this.bnPrev);
            this.Panel1.Controls.Add(this.rd25);
            this.Panel1.Controls.Add(this.rd26);
            this.Panel1.Controls.Add(this.rd24);
            this.Panel1.Controls.Add(this.rd23);
            this.Panel1.Controls.Add(this.rd22);
            this.Panel1.Controls.Add(this.rd21);
            this.Panel1.Controls.Add(this.rd20);
            this.Panel1.Controls.Add(this.rd19);
            this.Panel1.Controls.Add(this.rd18);
            this.Panel1.Controls.Add(this.rd17);
            this.Panel1.Controls.Add(this.rd16);
            this.Panel1.Controls.Add(this.rd15);
            this.Panel1.Controls.Add(this.rd14);
            this.Panel1.Controls.Add(this.rd13);
            this.Panel1.Controls.Add(this.rd12);
            this.Panel1.Controls.Add(this.rd11);
            this.Panel1.Controls.Add(this.rd10);
            this.Panel1.Controls.Add(this.rd9);
            this.Panel1.Controls.Add(this.rd8);
            this.Panel1.Controls.Add(this.rd7);
            this.Panel1.Controls.Add(this.rd6);
            this.Panel1.Controls.Add(this.rd5);
            this.Panel1.Controls.Add(this.rd4);
            this.Panel1.Controls.Add(this.rd3);
            this.Panel1.Controls.Add(this.rd2);
            this.Panel1.Controls.Add(this.rd1);
            this.Panel1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            this.Panel1.Location = new System.Drawing.Point(36, 16);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(225, 746);
            this.Panel1.TabIndex = 103;
            // 
            // bnNext
            // 
            this.bnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNext.Location = new System.Drawing.Point(113, 601);
            this.bnNext.Name = "bnNext";
            this.bnNext.Size = new System.Drawing.Size(112, 50);
            this.bnNext.TabIndex = 68;
            this.bnNext.Text = "=>";
            this.bnNext.UseVisualStyleBackColor = false;
            this.bnNext.Click += new System.EventHandler(this.Button1_Click);
            // 
            // bnPrev
            // 
            this.bnPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.bnPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnPrev.Location = new System.Drawing.Point(1, 601);
            this.bnPrev.Name = "bnPrev";
            this.bnPrev.Size = new System.Drawing.Size(112, 50);
            this.bnPrev.TabIndex = 67;
            this.bnPrev.Text = "<=";
            this.bnPrev.UseVisualStyleBackColor = false;
            this.bnPrev.Click += new System.EventHandler(this.bnPrev_Click);
            // 
            // rd25
            // 
            this.rd25.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd25.BackColor = System.Drawing.Color.Khaki;
            this.rd25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd25.Location = new System.Drawing.Point(0, 601);
            this.rd25.Name = "rd25";
            this.rd25.Size = new System.Drawing.Size(112, 50);
            this.rd25.TabIndex = 24;
            this.rd25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd25.UseVisualStyleBackColor = false;
            // 
            // rd26
            // 
            this.rd26.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd26.BackColor = System.Drawing.Color.Khaki;
            this.rd26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd26.Location = new System.Drawing.Point(112, 601);
            this.rd26.Name = "rd26";
            this.rd26.Size = new System.Drawing.Size(112, 50);
            this.rd26.TabIndex = 25;
            this.rd26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd26.UseVisualStyleBackColor = false;
            // 
            // rd24
            // 
            this.rd24.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd24.BackColor = System.Drawing.Color.Khaki;
            this.rd24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd24.Location = new System.Drawing.Point(112, 550);
            this.rd24.Name = "rd24";
            this.rd24.Size = new System.Drawing.Size(112, 50);
            this.rd24.TabIndex = 23;
            this.rd24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd24.UseVisualStyleBackColor = false;
            // 
            // rd23
            // 
            this.rd23.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd23.BackColor = System.Drawing.Color.Khaki;
            this.rd23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd23.Location = new System.Drawing.Point(0, 550);
            this.rd23.Name = "rd23";
            this.rd23.Size = new System.Drawing.Size(112, 50);
            this.rd23.TabIndex = 22;
            this.rd23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd23.UseVisualStyleBackColor = false;
            // 
            // rd22
            // 
            this.rd22.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd22.BackColor = System.Drawing.Color.Khaki;
            this.rd22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd22.Location = new System.Drawing.Point(112, 500);
            this.rd22.Name = "rd22";
            this.rd22.Size = new System.Drawing.Size(112, 50);
            this.rd22.TabIndex = 21;
            this.rd22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd22.UseVisualStyleBackColor = false;
            // 
            // rd21
            // 
            this.rd21.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd21.BackColor = System.Drawing.Color.Khaki;
            this.rd21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd21.Location = new System.Drawing.Point(0, 500);
            this.rd21.Name = "rd21";
            this.rd21.Size = new System.Drawing.Size(112, 50);
            this.rd21.TabIndex = 20;
            this.rd21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd21.UseVisualStyleBackColor = false;
            // 
            // rd20
            // 
            this.rd20.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd20.BackColor = System.Drawing.Color.Khaki;
            this.rd20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd20.Location = new System.Drawing.Point(112, 450);
            this.rd20.Name = "rd20";
            this.rd20.Size = new System.Drawing.Size(112, 50);
            this.rd20.TabIndex = 19;
            this.rd20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd20.UseVisualStyleBackColor = false;
            // 
            // rd19
            // 
            this.rd19.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd19.BackColor = System.Drawing.Color.Khaki;
            this.rd19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd19.Location = new System.Drawing.Point(0, 450);
            this.rd19.Name = "rd19";
            this.rd19.Size = new System.Drawing.Size(112, 50);
            this.rd19.TabIndex = 18;
            this.rd19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd19.UseVisualStyleBackColor = false;
            // 
            // rd18
            // 
            this.rd18.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd18.BackColor = System.Drawing.Color.Khaki;
            this.rd18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd18.Location = new System.Drawing.Point(112, 400);
            this.rd18.Name = "rd18";
            this.rd18.Size = new System.Drawing.Size(112, 50);
            this.rd18.TabIndex = 17;
            this.rd18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd18.UseVisualStyleBackColor = false;
            // 
            // rd17
            // 
            this.rd17.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd17.BackColor = System.Drawing.Color.Khaki;
            this.rd17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd17.Location = new System.Drawing.Point(0, 400);
            this.rd17.Name = "rd17";
            this.rd17.Size = new System.Drawing.Size(112, 50);
            this.rd17.TabIndex = 16;
            this.rd17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd17.UseVisualStyleBackColor = false;
            // 
            // rd16
            // 
            this.rd16.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd16.BackColor = System.Drawing.Color.Khaki;
            this.rd16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd16.Location = new System.Drawing.Point(112, 350);
            this.rd16.Name = "rd16";
            this.rd16.Size = new System.Drawing.Size(112, 50);
            this.rd16.TabIndex = 15;
            this.rd16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd16.UseVisualStyleBackColor = false;
            // 
            // rd15
            // 
            this.rd15.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd15.BackColor = System.Drawing.Color.Khaki;
            this.rd15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd15.Location = new System.Drawing.Point(0, 350);
            this.rd15.Name = "rd15";
            this.rd15.Size = new System.Drawing.Size(112, 50);
            this.rd15.TabIndex = 14;
            this.rd15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd15.UseVisualStyleBackColor = false;
            // 
            // rd14
            // 
            this.rd14.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd14.BackColor = System.Drawing.Color.Khaki;
            this.rd14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd14.Location = new System.Drawing.Point(112, 300);
            this.rd14.Name = "rd14";
            this.rd14.Size = new System.Drawing.Size(112, 50);
            this.rd14.TabIndex = 13;
            this.rd14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd14.UseVisualStyleBackColor = false;
            // 
            // rd13
            // 
            this.rd13.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd13.BackColor = System.Drawing.Color.Khaki;
            this.rd13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd13.Location = new System.Drawing.Point(0, 300);
            this.rd13.Name = "rd13";
            this.rd13.Size = new System.Drawing.Size(112, 50);
            this.rd13.TabIndex = 12;
            this.rd13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd13.UseVisualStyleBackColor = false;
            // 
            // rd12
            // 
            this.rd12.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd12.BackColor = System.Drawing.Color.Khaki;
            this.rd12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd12.Location = new System.Drawing.Point(112, 250);
            this.rd12.Name = "rd12";
            this.rd12.Size = new System.Drawing.Size(112, 50);
            this.rd12.TabIndex = 11;
            this.rd12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd12.UseVisualStyleBackColor = false;
            // 
            // rd11
            // 
            this.rd11.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd11.BackColor = System.Drawing.Color.Khaki;
            this.rd11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd11.Location = new System.Drawing.Point(0, 250);
            this.rd11.Name = "rd11";
            this.rd11.Size = new System.Drawing.Size(112, 50);
            this.rd11.TabIndex = 10;
            this.rd11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd11.UseVisualStyleBackColor = false;
            // 
            // rd10
            // 
            this.rd10.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd10.BackColor = System.Drawing.Color.Khaki;
            this.rd10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd10.Location = new System.Drawing.Point(112, 200);
            this.rd10.Name = "rd10";
            this.rd10.Size = new System.Drawing.Size(112, 50);
            this.rd10.TabIndex = 9;
            this.rd10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd10.UseVisualStyleBackColor = false;
            // 
            // rd9
            // 
            this.rd9.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd9.BackColor = System.Drawing.Color.Khaki;
            this.rd9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd9.Location = new System.Drawing.Point(0, 200);
            this.rd9.Name = "rd9";
            this.rd9.Size = new System.Drawing.Size(112, 50);
            this.rd9.TabIndex = 8;
            this.rd9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd9.UseVisualStyleBackColor = false;
            // 
            // rd8
            // 
            this.rd8.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd8.BackColor = System.Drawing.Color.Khaki;
            this.rd8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd8.Location = new System.Drawing.Point(112, 150);
            this.rd8.Name = "rd8";
            this.rd8.Size = new System.Drawing.Size(112, 50);
            this.rd8.TabIndex = 7;
            this.rd8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd8.UseVisualStyleBackColor = false;
            // 
            // rd7
            // 
            this.rd7.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd7.BackColor = System.Drawing.Color.Khaki;
            this.rd7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd7.Location = new System.Drawing.Point(0, 150);
            this.rd7.Name = "rd7";
            this.rd7.Size = new System.Drawing.Size(112, 50);
            this.rd7.TabIndex = 6;
            this.rd7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd7.UseVisualStyleBackColor = false;
            // 
            // rd6
            // 
            this.rd6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd6.BackColor = System.Drawing.Color.Khaki;
            this.rd6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd6.Location = new System.Drawing.Point(112, 100);
            this.rd6.Name = "rd6";
            this.rd6.Size = new System.Drawing.Size(112, 50);
            this.rd6.TabIndex = 5;
            this.rd6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd6.UseVisualStyleBackColor = false;
            // 
            // rd5
            // 
            this.rd5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd5.BackColor = System.Drawing.Color.Khaki;
            this.rd5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd5.Location = new System.Drawing.Point(0, 100);
            this.rd5.Name = "rd5";
            this.rd5.Size = new System.Drawing.Size(112, 50);
            this.rd5.TabIndex = 4;
            this.rd5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd5.UseVisualStyleBackColor = false;
            // 
            // rd4
            // 
            this.rd4.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd4.BackColor = System.Drawing.Color.Khaki;
            this.rd4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd4.Location = new System.Drawing.Point(112, 50);
            this.rd4.Name = "rd4";
            this.rd4.Size = new System.Drawing.Size(112, 50);
            this.rd4.TabIndex = 3;
            this.rd4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd4.UseVisualStyleBackColor = false;
            // 
            // rd3
            // 
            this.rd3.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd3.BackColor = System.Drawing.Color.Khaki;
            this.rd3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd3.Location = new System.Drawing.Point(0, 50);
            this.rd3.Name = "rd3";
            this.rd3.Size = new System.Drawing.Size(112, 50);
            this.rd3.TabIndex = 2;
            this.rd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd3.UseVisualStyleBackColor = false;
            // 
            // rd2
            // 
            this.rd2.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd2.BackColor = System.Drawing.Color.Khaki;
            this.rd2.ForeColor = System.Drawing.Color.Black;
            this.rd2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd2.Location = new System.Drawing.Point(112, 0);
            this.rd2.Name = "rd2";
            this.rd2.Size = new System.Drawing.Size(112, 50);
            this.rd2.TabIndex = 1;
            this.rd2.Text = "RadioButton2";
            this.rd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd2.UseVisualStyleBackColor = false;
            // 
            // rd1
            // 
            this.rd1.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd1.BackColor = System.Drawing.Color.Khaki;
            this.rd1.ForeColor = System.Drawing.Color.Black;
            this.rd1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd1.Location = new System.Drawing.Point(0, 0);
            this.rd1.Name = "rd1";
            this.rd1.Size = new System.Drawing.Size(112, 50);
            this.rd1.TabIndex = 0;
            this.rd1.Text = "RadioButton1";
            this.rd1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd1.UseVisualStyleBackColor = false;
            // 
            // frmSpecialSeq
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1024, 741);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnStartOver);
            this.Controls.Add(this.bnNewNext);
            this.Controls.Add(this.bnNewPre);
            this.Controls.Add(this.plNew);
            this.Controls.Add(this.bnnecat);
            this.Controls.Add(this.bnpvcat);
            this.Controls.Add(this.plcategory);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSpecialSeq";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmCategorySeq_Load);
            this.GroupBox1.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void frmCategorySeq_Load(object sender, System.EventArgs e)
        {
            _ClearIndex   =  true;
            // The form starts on the showing sequence to match rbShow, which starts checked.
            _fieldName    = "showseq" ;
            _ShowAll      = false ;

            // initData loads and draws both panels before the category slots are filled, so this
            // first draw uses MenuCatagoryID 0.
            initData();
            // Captions are replaced by what CNN.funcLang returns for these English texts.
            btnCancel.Text = CNN.funcLang("Close");
            btnSave.Text = CNN.funcLang("Save");
            btnStartOver.Text = CNN.funcLang("Start Over");
            Label1.Text = CNN.funcLang("Original Sequence:");
            Label2.Text = CNN.funcLang("New Sequence:");
            // ShowCategory fires the category handler, which reads newTable, so initData must run
            // first.
            ShowCategory();
        }
        /// <summary>
        /// This works on a copy, so MyQuickSpTable keeps the values as loaded.
        /// </summary>
        private void initNewTable(string fieldName)
        {
            newTable = MyQuickSpTable.Copy();

            for (int i = 0; i <= newTable.Rows.Count - 1; i++)
            {
                // Here disabled=true means the row is still in the original panel. A tap flips it
                // to false and moves the row to the new panel. The query loads only rows with
                // disabled=0, so this flag is never taken from the database in this form.
                newTable.Rows[i]["disabled"] = true;
                // A null sequence becomes 100, the same as a stored 0, so such specials sort ahead
                // of a stored 1, which becomes 101.
                if (newTable.Rows[i][fieldName].Equals(DBNull.Value))
                {
                    newTable.Rows[i][fieldName] = 100;
                }
                else
                {
                    // Rows not yet placed are shifted by 100, and null becomes 100, so a stored 3
                    // becomes 103. These shifted values are never written back, because untapped
                    // rows keep oldseq -1.
                    newTable.Rows[i][fieldName] = Convert.ToInt32(newTable.Rows[i][fieldName]) + 100;
                }
            }
        }

        //show Menu item as radio button
        private int ShowQuickSpecial(int MenuID, DataTable table, Panel pl, int intPageNo, bool disable, string fieldName)
        {
            // Every special button in both panels gets this Khaki background.
            System.Drawing.Color bgcolor = System.Drawing.Color.Khaki;

            string select_string;
            // _ShowAll ignores the category and lists every row with id above 0.
            if (_ShowAll)
            {
                select_string = "disabled=" + disable + " and id>0";
            }
            else
            {
                // This gives, for example, "catagory= 5 and disabled=True", since DataTable.Select
                // accepts True and False literals. Sorting by the sequence field keeps each panel
                // in its current order.
                select_string = "catagory= " + MenuID + " and disabled=" + disable;
            }
            // The original panel is ordered by the offset values, which keep the stored order, for
            // example 101, 103, 107. The new panel is ordered by the numbers given at each tap: 1,
            // 2, 3.
            DataRow[] rows = table.Select(select_string, fieldName);

            int total_rows = rows.Length;
            // With no matching rows the panel is emptied, and the arrow buttons keep their
            // previous visibility.
            if (rows.Length == 0)
            {
                DisposePanelControls(pl);
                pl.Controls.Clear();
                return -1;
            }

            // Old buttons are disposed first, because Controls.Clear only detaches them.
            DisposePanelControls(pl);
            pl.Controls.Clear();
            // There are 24 specials per page: page 1 shows rows 0-23 and page 2 shows rows 24-47.
            // A page past the end returns -1 after the panel is cleared and leaves the arrow
            // buttons as they were.
            int fromrow = (intPageNo - 1) * 24;
            if (fromrow > total_rows - 1)
            {
                // If there is no more records returned
                return -1;
            }
            // disable=true draws the original panel with its own arrows, and false draws the new
            // panel with its arrows.
            if (disable)
            {
                bnpvcat.Visible = intPageNo > 1;
            }
            else
            {
                bnNewPre.Visible = intPageNo > 1;
            }

            // This is the last row index on the page, capped at the last row. With 30 rows, page 1
            // ends at 23 and shows the forward arrow. Page 2 runs from 24 to 29 and hides it,
            // because 29 is not below 29.
            int torow = intPageNo * 24 - 1;
            if (torow > total_rows - 1)
            {
                torow = total_rows - 1;
            }
            if (disable)
            {
                bnnecat.Visible = torow < total_rows - 1;
            }
            else
            {
                bnNewNext.Visible = torow < total_rows - 1;
            }
            pl.Controls.Clear();

            string Str;
            for (int i = fromrow; i <= torow; i++)
            {
                int j = i - fromrow;   //row of item

                //col of item
                int left = (j % category_table_col_size) * 100;

                //row of item
                int top = 5 + Convert.ToInt32(Math.Floor(j / (double)category_table_col_size) * 50);

                DataRow row = rows[i];
                int id = Convert.ToInt32(row["ID"]);
                // The name attribute 
                if (CNN.enLang)
                {
                    Str = Convert.ToString(row["ename"]);
                }
                else
                {
                    Str = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(row["cname"].ToString()) : row["cname"].ToString();
                }
                RadioButton MyRadioButton = new RadioButton();
                Globals.SetMyRadioButton(MyRadioButton, MenuCatagoryID.ToString(), Str, left, top, 100, 50, i, FlatStyle.Standard,sectionFont);
                MyRadioButton.Tag = row[fieldName].ToString();
                MyRadioButton.TextAlign = ContentAlignment.MiddleCenter;
                MyRadioButton.BackColor = bgcolor;
                // Only this Tag value survives, and the click handler reads it as the row ID.
                MyRadioButton.Tag = row["iD"];
                pl.Controls.Add(MyRadioButton);
                // Click is wired rather than CheckedChanged, so tapping a button that is already
                // checked still moves its row.
                MyRadioButton.Click += new EventHandler(this.Myradiobutton_DoubleClick);
            }
            return 0;
        }
        private void DisposePanelControls(Panel pl)
        {
            // The loop runs backwards because disposing a control removes it from its parent's
            // Controls collection, which would shift the remaining indexes under a forward loop.
            for (int k = pl.Controls.Count - 1; k >= 0; k--)
            {
                pl.Controls[k].Dispose();
            }
        }
        private void bnnecat_Click(object sender, System.EventArgs e)
        {
            // Both arrows share this handler: Tag "1" moves forward and anything else moves back.
            // The page number is bounded only by the arrows' visibility.
            if (Convert.ToInt32(((Button)sender).Tag) == 1)
            {
                catpagenum = catpagenum + 1;
            }
            else
            {
                catpagenum = catpagenum - 1;
            }
            ShowQuickSpecial(MenuCatagoryID, newTable, plcategory, catpagenum, true, _fieldName);
        }

        /// <summary>
        /// Buttons in both panels use this handler. Because addToNewtable toggles disabled, a tap
        /// in the new panel sends the row back to the original panel. Either way the row takes the
        /// next number.
        /// </summary>
        private void Myradiobutton_DoubleClick(object sender, System.EventArgs e)
        {
            // The Tag holds the row ID set in ShowQuickSpecial, and the value is stored in the id
            // field.
            id = Convert.ToInt32(((RadioButton)sender).Tag);
            addToNewtable(id);
            // Both panels are redrawn at their current pages. Suppose the tap empties the last
            // page, for example by taking the only special on page 2 of the original panel.
            // ShowQuickSpecial then clears that panel and returns -1 without moving the page, and
            // the back arrow stays visible to return.
            ShowQuickSpecial(MenuCatagoryID, newTable, plcategory, catpagenum, true, _fieldName);
            ShowQuickSpecial(MenuCatagoryID, newTable, plNew, Newcatpagenum, false, _fieldName);



        }
        private void addToNewtable(int id)
        {
            // The ID must exist in newTable. Otherwise Select returns an empty array and rows[0]
            // throws.
            DataRow[] rows = newTable.Select("ID= " + id);
            // Flipping the flag is what moves the row to the other panel.
            rows[0]["disabled"] = ! CNN.GetBoolean(rows[0]["disabled"]);
            if (CNN.GetBoolean(rows[0]["disabled"]))
            {
                // Moving a row back restores the value saved at its first tap, for example 103.
                // oldseq then equals the sequence value again, so UpdateData skips the row. The
                // number the row held is not reused: tap A as 1 and B as 2, send A back, and the
                // next tap gets 3.
                rows[0][_fieldName] = Convert.ToInt32(rows[0]["oldseq"]);
                return;
            }
            // This records the value before numbering. On a first tap it is the offset value from
            // initNewTable: a stored 3 becomes 103, so oldseq 103 against a new 1 always counts as
            // a change in UpdateData.
            rows[0]["oldseq"] = Convert.ToInt32(rows[0][_fieldName]);
            // The row takes currentIndex and the counter moves on, so taps number rows 1, 2, 3 in
            // the order they are tapped.
            rows[0][_fieldName] = currentIndex;
            currentIndex++;

        }
        private void bnNewNext_Click(object sender, System.EventArgs e)
        {
            // Both arrows share this handler in the same way, with Tag "1" forward and anything
            // else back.
            if (Convert.ToInt32(((Button)sender).Tag) == 1)
            {
                Newcatpagenum = Newcatpagenum + 1;
            }
            else
            {
                Newcatpagenum = Newcatpagenum - 1;
            }
            ShowQuickSpecial(MenuCatagoryID, newTable, plNew, Newcatpagenum, false, _fieldName);
        }


        //Initailize MyValueChoiceTable
        private void initData()
        {
            MyDBC MyMySql = new MyDBC();

            // Only specials with disabled = 0 are loaded. S_ID is aliased to ID, and showseq is
            // the only sequence column selected.
            string sql = "SELECT S_ID as ID, encontent as ename,content as cname,catagory,disabled,showseq " +
                @"FROM special where disabled =0  order by showseq";

            MyQuickSpTable = new DataTable();


            MyMySql.TableFill(MyMySql.Mysqlconn, sql, ref MyQuickSpTable);

            // This primary key on ID requires the loaded IDs to be unique.
            MyQuickSpTable.PrimaryKey = 
                new DataColumn[]{ MyQuickSpTable.Columns["ID"]};

            DataColumn MyCol = new DataColumn("oldseq", 
                typeof(int));
            // -1 marks a row not tapped since the last load. UpdateData skips such rows, so only
            // tapped specials are written.
            MyCol.DefaultValue = -1 ;
            MyQuickSpTable.Columns.Add( MyCol);

            // The connection is closed as soon as the table is filled, and nothing later in this
            // method uses it.
            MyMySql.Mysqlconn.Close();
            MyMySql.Mysqlconn.Dispose();
            MyMySql = null;


            // currentIndex resets with every reload, including after Save and Start Over, so
            // numbering starts at 1 again. Page numbers are not reset here.
            initNewTable(_fieldName);
            currentIndex = 1;
            // These draws use the current MenuCatagoryID and page numbers. This is how the panels
            // refresh after Start Over, Save and a mode switch.
            ShowQuickSpecial(MenuCatagoryID, newTable, plcategory, catpagenum, true, _fieldName);
            ShowQuickSpecial(MenuCatagoryID, newTable, plNew, Newcatpagenum, false, _fieldName);
        }

        private void btnStartOver_Click(object sender, System.EventArgs e)
        {
            // Start Over drops every tap by reloading from the database, and nothing is written.
            initData();
        }


        private void UpdateData(string fieldName)
        {
            // This stays false if any statement below throws, so a failed save skips the reload.
            _updateOk = false;
            try
            {
                int id;
                string sql;
                int oldvalue,newvalue ;
                MyDBC MyMySql = new MyDBC();
                MyDBLite MyLite = new MyDBLite();

                for(int i=0;i<=newTable.Rows.Count -1 ;i++)
                {
                    // oldseq -1 marks an untapped row. Any other value is the sequence before the
                    // last numbering. For example, a stored 3 tapped as 1 gives oldvalue 103 and
                    // newvalue 1, so the row is written as 1. A row tapped and then sent back has
                    // 103 and 103 and is skipped.
                    oldvalue = Convert.ToInt32(newTable.Rows[i]["oldseq"]) ;
                    newvalue = Convert.ToInt32(
                        newTable.Rows[i][fieldName]);
                    // Untapped rows keep their stored value in the database, and that value can
                    // equal a number just given to a tapped row.
                    if(oldvalue !=- 1 && oldvalue != newvalue)
                    {
                        id = Convert.ToInt32(newTable.Rows[i]["ID"]);
                        // The statement sets the column named by fieldName, keyed by s_id, which
                        // is the column aliased as ID on load.
                        sql = "update special  set " + fieldName + "=" + 
                            newvalue  +
                            " where s_id=" + id;

                        MyMySql.UpdateDB(MyMySql.Mysqlconn, sql);

                        // The same statement goes to the SQLite menu cache unless the config flag
                        // is set, so the special table and its column names must match in both
                        // stores. Each row is written on its own, with no transaction, so rows
                        // updated before an exception stay updated.
                        if( ! CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
                            MyLite.UpdateDB(MyLite.Sqliteconn ,  sql);

                        // This marks the row as saved, so a second pass over newTable would skip
                        // it.
                        newTable.Rows[i]["oldseq"] = Convert.ToInt32(
                            newTable.Rows[i][fieldName]);


                    }
                }
                // MainLib.loadSPtable runs once, after every changed row is written and before the
                // connections close.
                MainLib.loadSPtable() ;

                MyMySql.Mysqlconn.Close();
                MyMySql.Mysqlconn.Dispose();
                MyMySql = null;

                MyLite.Sqliteconn.Close();
                MyLite.Sqliteconn.Dispose();
                MyLite = null;

                _updateOk = true;
                MessageBox.Show("Information updated successfully!");
            }
            catch
            {
                // A failure shows this message with the column name, and _updateOk stays false.
                // newTable keeps the taps, including the oldseq values already marked as saved for
                // rows written before the failure.
                MessageBox.Show("Error in updating " + fieldName);
            }
        }

        private void check()
        {
            for (int i = 0; i <= newTable.Rows.Count - 1; i++)
            {
                string str = newTable.Rows[i]["enname"].ToString();
                int n = Convert.ToInt32(newTable.Rows[i][_fieldName]);
                MessageBox.Show(str + "," + n.ToString());
            }


        }



        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The three buttons stay disabled while UpdateData runs, so neither Close nor Start
            // Over can start during a save.
            this.btnSave.Enabled = false;
            this.btnCancel.Enabled = false;
            this.btnStartOver.Enabled = false;

            // This repaints the disabled buttons before the save blocks the UI thread.
            this.Refresh();
            UpdateData(_fieldName);
            // This is set after every save, including a failed one, because UpdateData catches its
            // own errors.
            CNN.dbSync = true;
            // After a save that went through, this reloads from the database so both panels show
            // the saved order and tapping starts from 1 again; after a failed one the picks stay.
            if (_updateOk)
            {
                initData();
            }
            // The buttons are enabled again after both outcomes. After a successful save this
            // happens once initData has finished redrawing.
            this.btnSave.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnStartOver.Enabled = true;

        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Close disposes the form directly, with no prompt for unsaved changes.
            this.Dispose();
        }

        //check whether the Category radiobutton has checked
        private void rdA_CheckedChanged(object sender, System.EventArgs e)
        {
            // Both special panels go back to their first page, and the slot's Tag is read as the
            // section number.
            catpagenum = 1;
            Newcatpagenum = 1;

            sectionid = Convert.ToInt32(((RadioButton)sender).Tag);
            if (_ClearIndex)
                currentIndex = 1;
            ShowQuickSpecial(MenuCatagoryID, newTable, plcategory, catpagenum, true, _fieldName);
            ShowQuickSpecial(MenuCatagoryID, newTable, plNew, Newcatpagenum, false, _fieldName);

        }

        private void rbShow_CheckedChanged(object sender, System.EventArgs e)
        {
            _ClearIndex = true;
            // This handler runs on both checking and unchecking, and so does rbPrint's, so
            // switching between the two modes runs initData from both handlers.
            _fieldName  = "showseq" ;
            _ShowAll    = false ;
            initData();
        }

        private void rbPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            // Printing mode keeps currentIndex counting across categories, because
            // Myradiobutton_CheckedChanged recomputes it only when _ClearIndex is true.
            _ClearIndex = false;
            _fieldName  = "printseq" ;
            _ShowAll    = false ;
            initData();
        }
        //Initialize the Category table
        private int ShowCategory()
        {
            int perPageNrow = 26; // slots rd1 to rd26

            string sorting;
            // Categories follow showseq only when both flags are set; otherwise they follow
            // spcatid order.
            if (CNN.blnShowSeq && CNN.blnHasShowSeq)
            {
                sorting = "showseq";
            }
            else
            {
                sorting = "spcatid";
            }
            // Categories come from CNN.spcattable, taking the rows with disabled=0 in the chosen
            // order.
            DataRow[] rows = CNN.spcattable.Select(" disabled=0", sorting);

            int total_rows = rows.Length;

            // Above 26 categories a page holds 24 instead. rd25 and rd26 share their position with
            // bnPrev and bnNext, and they are disabled while the arrows are shown. With 30
            // categories, for example, page 2 starts at row 24.
            if (total_rows > perPageNrow)
            {
                perPageNrow = perPageNrow - 2;
                bnNext.Visible = true;
                bnPrev.Visible = true;
                rd25.Enabled = false;
                rd26.Enabled = false;
                bnNext.BringToFront();
                bnPrev.BringToFront();
            }
            else
            {
                bnNext.Visible = false;
                bnPrev.Visible = false;
            }

            // This is the first category index on the page. With 24 per page, page 3 starts at row
            // 48.
            int fromrow = (menupagenum - 1) * perPageNrow;

            // The arrows' Enabled state is the only bound on menupagenum, because Button1_Click
            // and bnPrev_Click change it without checking.
            if (bnPrev != null)
                bnPrev.Enabled = menupagenum > 1;

            // With 20 categories and 26 per page, torow is capped from 25 to 19, and bnNext is
            // disabled because 19 is not below 19.
            int torow = menupagenum * perPageNrow - 1;
            if (torow > total_rows - 1)
            {
                torow = total_rows - 1;
            }

            if (bnNext != null)
                bnNext.Enabled = torow < total_rows - 1;

            int curr = 0;

            for (int i = fromrow; i <= torow; i++)
            {
                int j = i - fromrow;   //row of item
                DataRow row = rows[i];
                // The category ID becomes the slot's Name, which Myradiobutton_CheckedChanged
                // parses as MenuCatagoryID.
                int id = Convert.ToInt32(row["spcatID"]);
                curr++;
                // sectionRows is 0, so index equals the slot number 1, 2, .... setMyradioSet has
                // cases only for 1 to 26, so higher indexes change no button.
                int index = curr + sectionRows * 2;
                string str;
                if (CNN.enLang)
                {
                    str = row["EnName"].ToString();
                }
                else
                {
                    str = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(row["CnName"].ToString()) : row["CnName"].ToString();
                }

                string tag = string.Empty ;

                setMyradioSet(id.ToString(), str, tag, index, curr);
            }

            // This blanks the remaining slots so labels from a previous page do not linger. For
            // example, 20 categories fill slots 1-20 and clear 21-26.
            for (int i = torow + 1; i <= perPageNrow - 1 + fromrow; i++)
            {
                int j = i - fromrow;   //row of item
                curr++;
                int index = curr + sectionRows * 2;
                setMyradioSet("", "", "", index, curr);
            }

            return 0;
        }
        public void setMyradioSet(string name, string text, string tagstring, int myindex, int curr)
        {
            // Maps a slot number to its radio button. Slot 1 is rd1 at the top left, and each row
            // holds two slots, with odd numbers on the left.
            switch (myindex)
            {
                case 1:
                    SetmyRd1(rd1, name, text, tagstring);
                    break;
                case 2:
                    SetmyRd1(rd2, name, text, tagstring);

                    break;
                case 3:
                    SetmyRd1(rd3, name, text, tagstring);
                    break;
                case 4:
                    SetmyRd1(rd4, name, text, tagstring);
                    break;
                case 5:
                    SetmyRd1(rd5, name, text, tagstring);

                    break;
                case 6:
                    SetmyRd1(rd6, name, text, tagstring);
                    break;
                case 7:
                    SetmyRd1(rd7, name, text, tagstring);
                    break;
                case 8:
                    SetmyRd1(rd8, name, text, tagstring);
                    break;
                case 9:
                    SetmyRd1(rd9, name, text, tagstring);
                    break;
                case 10:
                    SetmyRd1(rd10, name, text, tagstring);
                    break;
                case 11:
                    SetmyRd1(rd11, name, text, tagstring);
                    break;
                case 12:
                    SetmyRd1(rd12, name, text, tagstring);
                    break;
                case 13:
                    SetmyRd1(rd13, name, text, tagstring);
                    break;
                case 14:
                    SetmyRd1(rd14, name, text, tagstring);
                    break;
                case 15:
                    SetmyRd1(rd15, name, text, tagstring);
                    break;
                case 16:
                    SetmyRd1(rd16, name, text, tagstring);
                    break;
                case 17:
                    SetmyRd1(rd17, name, text, tagstring);
                    break;
                case 18:
                    SetmyRd1(rd18, name, text, tagstring);
                    break;
                case 19:
                    SetmyRd1(rd19, name, text, tagstring);
                    break;
                case 20:
                    SetmyRd1(rd20, name, text, tagstring);
                    break;
                case 21:
                    SetmyRd1(rd21, name, text, tagstring);
                    break;
                case 22:
                    SetmyRd1(rd22, name, text, tagstring);
                    break;
                case 23:
                    SetmyRd1(rd23, name, text, tagstring);
                    break;
                case 24:
                    SetmyRd1(rd24, name, text, tagstring);
                    break;
                case 25:
                    SetmyRd1(rd25, name, text, tagstring);
                    // This brings the slot above bnPrev, which shares its position, and enables it
                    // again after a page with arrows disabled it. rd26 does the same with bnNext.
                    rd25.BringToFront();
                    rd25.Enabled = true;
                    break;
                case 26:
                    SetmyRd1(rd26, name, text, tagstring);
                    rd26.BringToFront();
                    rd26.Enabled = true;
                    break;
            }
            // Setting Checked on a button that is already checked raises no CheckedChanged, so the
            // handler is called directly to reload both special panels. This runs once for every
            // slot ShowCategory visits, which is 26 or 24 per page.
            CurrentRadioButton.Checked = true;
            Myradiobutton_CheckedChanged(CurrentRadioButton, null);

        }
        public void SetmyRd1(RadioButton rd, string name, string text, string tagstring)
        {
            // The Name carries the category ID and the Tag stays empty. A blank slot gets an empty
            // Name.
            rd.Name = name;
            rd.Text = text;
            rd.Tag = tagstring;


        }
        private void Myradiobutton_CheckedChanged(object sender, System.EventArgs e)
        {

            RadioButton MySender = (RadioButton)sender;
            // An empty Name comes from a blank slot, and "-1" gives Convert.ToInt32 below a number
            // to parse. Every radio button wired in the constructor must carry a numeric Name by
            // the time it is checked.
            if (MySender.Name == "") MySender.Name = "-1";//"-1" means default section that will not be saved to database

            if (MySender.Checked)
            {
                CurrentRadioButton = (RadioButton)sender;
                catpagenum = 1;
                Newcatpagenum = 1;//set 1st page.
                MenuCatagoryID = Convert.ToInt32(MySender.Name);
                // With _ClearIndex true (showing sequence), numbering continues after the highest
                // number already picked in the category. With false (printing sequence), it keeps
                // counting across categories.
                object maxSeq = newTable.Compute("Max(" + _fieldName + ")", "catagory= " + MenuCatagoryID + " and disabled=false");
                // Max covers only placed rows in this category. With placed numbers 1 and 2 it
                // returns 2, so the next tap gets 3. With none it returns DBNull and numbering
                // starts at 1.
                if (_ClearIndex)
                    currentIndex = maxSeq == DBNull.Value ? 1 : Convert.ToInt32(maxSeq) + 1;
                // Both panels are redrawn from page 1 for the newly chosen category.
                ShowQuickSpecial(MenuCatagoryID, newTable, plcategory, catpagenum, true, _fieldName);
                ShowQuickSpecial(MenuCatagoryID, newTable, plNew, Newcatpagenum, false, _fieldName);
            }
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            // This moves to the next category page. ShowCategory then checks CurrentRadioButton
            // again, so the selection moves to whichever category now fills that same slot, or to
            // category -1 if that slot is blank on the new page.
            menupagenum = menupagenum + 1;
            ShowCategory();
        }

        private void bnPrev_Click(object sender, System.EventArgs e)
        {
            // This moves to the previous category page, bounded by bnPrev, which is enabled only
            // past page 1.
            menupagenum = menupagenum - 1;
            ShowCategory();

        }

    }
}

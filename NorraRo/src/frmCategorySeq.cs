/*
 * Lets the user set a new order for menu categories, either the showing sequence (one section at a
 * time) or the printing sequence (all categories together), by tapping categories in the order
 * wanted. Every edit happens on a copy of CNN.menucattable. In that copy the disabled flag chooses
 * the panel: rows with disabled true are drawn in the left "original" panel, and rows with
 * disabled false in the right "new" panel. Tapping a category flips the flag, gives it the next
 * number and redraws both panels through ShowMenuCategory. On Load the section buttons are filled
 * first, then the mode fields are set, and only then is the copy built, because every redraw reads
 * _fieldName, sectionid and newTable. Save writes each row's number back through MyDBC, and
 * MyDBLite when configured, then rebuilds the lists from the reloaded table.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Diagnostics;

namespace NorraRo
{
    /// <summary>
    ///  This is the form for adjust the sections sequence
    /// </summary>
    public class frmCategorySeq : System.Windows.Forms.Form
    {
        #region 初始化

        /// <summary>
        /// The page length in ShowMenuCategory is the literal 24, not a product of these two
        /// constants; they only feed the button position math.
        /// </summary>
        private const int category_table_row_size = 12; //菜单类别每页列数
        private const int category_table_col_size = 2;  //每列2个项目

        /// <summary>
        /// Column name, either "showseq" or "printseq", used to sort both panels and as the column
        /// written on save.
        /// </summary>
        private string _fieldName;    // 排序顺序
        /// <summary>
        /// When true, choosing a section restarts numbering after that section's highest pick; when
        /// false, currentIndex keeps running across sections.
        /// </summary>
        private bool _ClearIndex;
        private bool _ShowAll;
        /// <summary>
        /// Room id of the chosen section, matched against the section column; it stays 1 until a
        /// section button is checked.
        /// </summary>
        int sectionid = 1;
        /// <summary>
        /// Page shown in the original panel, while Newcatpagenum is the page of the new panel;
        /// section changes reset both to 1, but initData does not.
        /// </summary>
        int catpagenum = 1;
        int Newcatpagenum = 1;// 菜单类别页号

        /// <summary>
        /// Working copy of the category table; the two panels are two filtered views of it.
        /// </summary>
        private System.Data.DataTable newTable;
        Font sectionFont = new Font("Arial", 12, FontStyle.Bold);
        /// <summary>
        /// Next number to hand out when a category is picked.
        /// </summary>
        int currentIndex = 1;
        int id;
        /// <summary>
        /// Set by UpdateData only after every row is written and the table reloaded; btnSave_Click
        /// reads it to decide whether to rebuild the lists.
        /// </summary>
        bool _updateOk;

        public frmCategorySeq()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used. 
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "系统生成"
        //NOTE: The folling procedure is required by the Windows Form Designer.
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        internal System.Windows.Forms.RadioButton rd8;
        internal System.Windows.Forms.RadioButton rd7;
        internal System.Windows.Forms.RadioButton rd6;
        internal System.Windows.Forms.RadioButton rd5;
        internal System.Windows.Forms.Panel plcategory;
        internal System.Windows.Forms.Button bnnecat;
        internal System.Windows.Forms.Button bnpvcat;

        internal System.Windows.Forms.RadioButton rdD;
        internal System.Windows.Forms.RadioButton rdC;
        internal System.Windows.Forms.RadioButton rdB;
        internal System.Windows.Forms.RadioButton rdA;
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
        internal System.Windows.Forms.GroupBox gb;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Builds two 200x608 panels, the original list at x 240 and the new list at x 592, each
        /// with a "&lt;=" and "=&gt;" pair whose Tag of -1 or 1 gives the direction. All eight
        /// section buttons share rdA_CheckedChanged. rbShow is checked before its handler is
        /// attached, so construction raises no mode change.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.plcategory = new System.Windows.Forms.Panel();
            this.bnnecat = new System.Windows.Forms.Button();
            this.bnpvcat = new System.Windows.Forms.Button();
            this.rdD = new System.Windows.Forms.RadioButton();
            this.rdC = new System.Windows.Forms.RadioButton();
            this.rdB = new System.Windows.Forms.RadioButton();
            this.rdA = new System.Windows.Forms.RadioButton();
            this.plNew = new System.Windows.Forms.Panel();
            this.bnNewNext = new System.Windows.Forms.Button();
            this.bnNewPre = new System.Windows.Forms.Button();
            this.btnStartOver = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPrint = new System.Windows.Forms.RadioButton();
            this.rbShow = new System.Windows.Forms.RadioButton();
            this.gb = new System.Windows.Forms.GroupBox();
            this.rd8 = new System.Windows.Forms.RadioButton();
            this.rd7 = new System.Windows.Forms.RadioButton();
            this.rd6 = new System.Windows.Forms.RadioButton();
            this.rd5 = new System.Windows.Forms.RadioButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // plcategory
            // 
            this.plcategory.Location = new System.Drawing.Point(240, 43);
            this.plcategory.Name = "plcategory";
            this.plcategory.Size = new System.Drawing.Size(200, 608);
            this.plcategory.TabIndex = 1;
            // 
            // bnnecat
            // 
            this.bnnecat.BackColor = System.Drawing.Color.BurlyWood;
            this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnnecat.Location = new System.Drawing.Point(360, 658);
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
            this.bnpvcat.Location = new System.Drawing.Point(240, 658);
            this.bnpvcat.Name = "bnpvcat";
            this.bnpvcat.Size = new System.Drawing.Size(80, 40);
            this.bnpvcat.TabIndex = 67;
            this.bnpvcat.Tag = "-1";
            this.bnpvcat.Text = "<=";
            this.bnpvcat.UseVisualStyleBackColor = false;
            this.bnpvcat.Visible = false;
            this.bnpvcat.Click += new System.EventHandler(this.bnnecat_Click);
            // 
            // rdD
            // 
            this.rdD.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdD.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rdD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdD.Location = new System.Drawing.Point(16, 256);
            this.rdD.Name = "rdD";
            this.rdD.Size = new System.Drawing.Size(104, 48);
            this.rdD.TabIndex = 92;
            this.rdD.Text = "D";
            this.rdD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdD.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rdC
            // 
            this.rdC.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rdC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdC.Location = new System.Drawing.Point(16, 184);
            this.rdC.Name = "rdC";
            this.rdC.Size = new System.Drawing.Size(104, 48);
            this.rdC.TabIndex = 91;
            this.rdC.Text = "C";
            this.rdC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdC.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rdB
            // 
            this.rdB.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rdB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdB.Location = new System.Drawing.Point(16, 112);
            this.rdB.Name = "rdB";
            this.rdB.Size = new System.Drawing.Size(104, 48);
            this.rdB.TabIndex = 90;
            this.rdB.Text = "B";
            this.rdB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdB.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rdA
            // 
            this.rdA.Appearance = System.Windows.Forms.Appearance.Button;
            this.rdA.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rdA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rdA.Location = new System.Drawing.Point(16, 40);
            this.rdA.Name = "rdA";
            this.rdA.Size = new System.Drawing.Size(104, 48);
            this.rdA.TabIndex = 89;
            this.rdA.Text = "A";
            this.rdA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rdA.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // plNew
            // 
            this.plNew.Location = new System.Drawing.Point(592, 43);
            this.plNew.Name = "plNew";
            this.plNew.Size = new System.Drawing.Size(200, 608);
            this.plNew.TabIndex = 93;
            // 
            // bnNewNext
            // 
            this.bnNewNext.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNewNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnNewNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNewNext.Location = new System.Drawing.Point(712, 658);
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
            this.bnNewPre.Location = new System.Drawing.Point(592, 658);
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
            this.btnStartOver.Location = new System.Drawing.Point(872, 432);
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Size = new System.Drawing.Size(112, 64);
            this.btnStartOver.TabIndex = 96;
            this.btnStartOver.Text = "Start Over";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(872, 536);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 64);
            this.btnSave.TabIndex = 97;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(872, 640);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 64);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.rbPrint);
            this.GroupBox1.Controls.Add(this.rbShow);
            this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new System.Drawing.Point(815, 23);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(912, 56);
            this.GroupBox1.TabIndex = 99;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Category Sequence Setup";
            this.GroupBox1.Visible = false;
            // 
            // rbPrint
            // 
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
            // gb
            // 
            this.gb.Controls.Add(this.rd8);
            this.gb.Controls.Add(this.rd7);
            this.gb.Controls.Add(this.rd6);
            this.gb.Controls.Add(this.rd5);
            this.gb.Controls.Add(this.rdA);
            this.gb.Controls.Add(this.rdB);
            this.gb.Controls.Add(this.rdC);
            this.gb.Controls.Add(this.rdD);
            this.gb.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gb.Location = new System.Drawing.Point(56, 96);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(136, 608);
            this.gb.TabIndex = 100;
            this.gb.TabStop = false;
            this.gb.Text = "Section";
            // 
            // rd8
            // 
            this.rd8.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rd8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd8.Location = new System.Drawing.Point(16, 546);
            this.rd8.Name = "rd8";
            this.rd8.Size = new System.Drawing.Size(104, 48);
            this.rd8.TabIndex = 93;
            this.rd8.Text = "H";
            this.rd8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd8.Visible = false;
            this.rd8.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rd7
            // 
            this.rd7.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rd7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd7.Location = new System.Drawing.Point(16, 473);
            this.rd7.Name = "rd7";
            this.rd7.Size = new System.Drawing.Size(104, 48);
            this.rd7.TabIndex = 103;
            this.rd7.Text = "G";
            this.rd7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd7.Visible = false;
            this.rd7.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rd6
            // 
            this.rd6.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rd6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd6.Location = new System.Drawing.Point(16, 403);
            this.rd6.Name = "rd6";
            this.rd6.Size = new System.Drawing.Size(104, 48);
            this.rd6.TabIndex = 94;
            this.rd6.Text = "F";
            this.rd6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd6.Visible = false;
            this.rd6.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // rd5
            // 
            this.rd5.Appearance = System.Windows.Forms.Appearance.Button;
            this.rd5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.rd5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.rd5.Location = new System.Drawing.Point(16, 327);
            this.rd5.Name = "rd5";
            this.rd5.Size = new System.Drawing.Size(104, 48);
            this.rd5.TabIndex = 93;
            this.rd5.Text = "E";
            this.rd5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.rd5.Visible = false;
            this.rd5.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(240, 19);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(200, 24);
            this.Label1.TabIndex = 101;
            this.Label1.Text = "Original Sequence:";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(592, 19);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(200, 24);
            this.Label2.TabIndex = 102;
            this.Label2.Text = "New Sequence:";
            // 
            // frmCategorySeq
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1028, 753);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.gb);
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
            this.Name = "frmCategorySeq";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmCategorySeq_Load);
            this.GroupBox1.ResumeLayout(false);
            this.gb.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion


        #region 加载
        /// <summary>
        /// 加载页面时的病事件处理函数   仅限于 Load事件
        /// </summary>
        private void loadSections()
        {
            // Section buttons take their captions from the name column for the current language
            // and their tags from roomid. Each of the first four buttons is hidden if its room row
            // is missing.
            string ch = "CnName";
            if (CNN.enLang)
                ch = "enname";
            if (CNN.roomdatatable.Rows.Count >= 1)
            {
                this.rdA.Text = CNN.roomdatatable.Rows[0][ch].ToString();
                this.rdA.Tag = CNN.roomdatatable.Rows[0]["roomid"];
            }
            else
                this.rdA.Visible = false;

            if (CNN.roomdatatable.Rows.Count >= 2)
            {
                this.rdB.Text = CNN.roomdatatable.Rows[1][ch].ToString();
                this.rdB.Tag = CNN.roomdatatable.Rows[1]["roomid"];
            }
            else
                this.rdB.Visible = false;

            if (CNN.roomdatatable.Rows.Count >= 3)
            {
                this.rdC.Text = CNN.roomdatatable.Rows[2][ch].ToString();
                this.rdC.Tag = CNN.roomdatatable.Rows[2]["roomid"];
            }
            else
                this.rdC.Visible = false;

            if (CNN.roomdatatable.Rows.Count >= 4)
            {
                this.rdD.Text = CNN.roomdatatable.Rows[3][ch].ToString();
                this.rdD.Tag = CNN.roomdatatable.Rows[3]["roomid"];
            }
            else
                this.rdD.Visible = false;

            if (CNN.roomdatatable.Rows.Count >= 5)
            {
                // Rooms from the 5th onward go to buttons rd5, rd6 and so on. A room with no
                // matching button is skipped, so rooms past the 8th are not shown.
                for (int i = 5; i <= CNN.roomdatatable.Rows.Count; i++)
                {
                    string controlCode = "rd" + i.ToString();
                    Control[] btns;

                    // The search is recursive because rd5 to rd8 sit inside the gb group box, not
                    // directly on the form.
                    btns = this.Controls.Find(controlCode, true);
                    if (btns.Length > 0)
                    {
                        btns[0].Visible = true;
                        // The loop counts from 1, so button rd5 takes row index 4.
                        btns[0].Text = CNN.roomdatatable.Rows[i - 1][ch].ToString();
                        btns[0].Tag = CNN.roomdatatable.Rows[i - 1]["roomid"];
                    }
                }
            }                          

        }

        private void frmCategorySeq_Load(object sender, System.EventArgs e)
        {
            loadSections();
            // These are the same settings as the showing-sequence option, which is checked by
            // default, so the form opens in showing mode.
            _ClearIndex = true;
            _fieldName = "showseq";
            _ShowAll = false;

            gb.Enabled = true;
            // No section button is checked yet, so both lists first show section id 1.
            initData();
            btnCancel.Text = CNN.funcLang("Close");
            btnSave.Text = CNN.funcLang("Save");
            btnStartOver.Text = CNN.funcLang("Start Over");
            Label1.Text = CNN.funcLang("Original Sequence:");
            Label2.Text = CNN.funcLang("New Sequence:");
        }
        /// <summary>
        /// Builds the working copy from a copy of CNN.menucattable, so the shared menu table is
        /// untouched until Save. Every row starts disabled, meaning it sits in the original list,
        /// and its sequence is pushed up by 100 (null becomes 100, 3 becomes 103). Any category
        /// left unpicked therefore sorts after the picked ones, which are numbered from 1.
        /// </summary>
        private void initNewTable(string fieldName)
        {
            this.newTable = CNN.menucattable.Copy();
            for (int i = 0; i <= newTable.Rows.Count - 1; i++)
            {
                this.newTable.Rows[i]["disabled"] = true;

                // Convert.ToInt32 cannot take DBNull, so a missing sequence is set to 100
                // directly.
                if (newTable.Rows[i][fieldName].Equals(System.DBNull.Value))
                    newTable.Rows[i][fieldName] = 100;
                else
                    newTable.Rows[i][fieldName] = Convert.ToInt32(newTable.Rows[i][fieldName]) + 100;
            }
        }
        /// <summary>
        ///  Clean up the pannel and then get all products from the dataview
        /// </summary>
        /// <param name="Section"></param>
        /// <remarks></remarks>
        private int ShowMenuCategory(int Section, System.Data.DataTable table, Panel pl, int intPageNo, bool disable, string fieldName)
        {
            Color groupColor = Color.Khaki;
            // A section of 0 returns before the panel is cleared, so whatever was drawn stays.
            if (Section == 0)
            {
                return -1;
            }
            string cnd;
            // In printing mode every category with an id above 0 is listed whatever its section.
            // In showing mode only the chosen section is listed.
            if (_ShowAll)
                cnd = "disabled=" + disable + " and MenuCatagoryID>0";
            else
                cnd = "section= " + Section + " and disabled=" + disable;
            // The sort is ascending on the sequence column, so in the new panel picks 1, 2, 3 come
            // first, and in the original panel the raised old numbers keep their old relative
            // order.
            System.Data.DataRow[] foundRows = table.Select(cnd, fieldName);
            int intMax = foundRows.Length;
            // Disposing a child control takes it out of the collection, so the loop walks
            // backwards to keep the indexes valid.
            for (int k = pl.Controls.Count - 1; k >= 0; k--)
                pl.Controls[k].Dispose();
            pl.Controls.Clear();
            // show page no.
            int intX = (intPageNo - 1) * 24;  //每次显示的个数
            // For an empty list, or a page past the end, this returns with the panel already
            // cleared and its arrow buttons left as they were: with 20 rows, page 2 starts at 24 >
            // 19.
            if (intX > intMax - 1)
                return -1;
            // A disable value of true means the original panel, so its own arrows are updated;
            // otherwise the new panel's arrows are.
            if (disable)
                bnpvcat.Visible = (intPageNo > 1);
            else
                bnNewPre.Visible = (intPageNo > 1);

            // Last row index on the page, cut to the row count: page 2 of 30 rows runs from 24 to
            // 29, and "next" shows only while rows remain after it.
            int intXMax = intPageNo * 24 - 1;
            if (intXMax > intMax - 1)
                intXMax = intMax - 1;
            if (disable)
                bnnecat.Visible = intXMax < intMax - 1;
            else
                bnNewNext.Visible = intXMax < intMax - 1;

            pl.Controls.Clear();
            int catid = 0;
            for (int i = intX; i <= intXMax; i++)
            {
                int mod = i - intX;
                // Two buttons per line, 100 px apart and 50 px high: the 5th button on a page (mod
                // 4) lands at x 0, y 2*50+5 = 105. The 12-per-page constant only takes the
                // remainder before the column split, so it does not change the result.
                int intoffsetX = (mod % category_table_row_size) % category_table_col_size; //课取余数为偶数或者奇数
                int intoffsetY = (int)System.Math.Floor(mod / (double)category_table_col_size);
                int intposX = intoffsetX * 100;
                int intposY = intoffsetY * 50 + 5;
                System.Data.DataRow rw = foundRows[i];
                catid = Convert.ToInt32(rw["MenuCatagoryID"]);
                string catname;
                if (CNN.enLang)
                    catname = rw["EnName"].ToString();
                else
                    catname = CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(rw["CNCatagoryName"].ToString()) : rw["CNCatagoryName"].ToString();
                RadioButton btncom = new RadioButton();
                Common.Globals.SetMyRadioButton(btncom, Convert.ToString(catid), catname, intposX, intposY, 100, 50, i, FlatStyle.Standard, sectionFont);
                btncom.Tag = rw[fieldName].ToString();
                btncom.TextAlign = ContentAlignment.MiddleCenter;
                btncom.BackColor = groupColor;
                // The tag ends up holding the category id, which the click handler reads; the
                // sequence value set just above is replaced.
                btncom.Tag = rw["MenuCatagoryID"];
                pl.Controls.Add(btncom);
                // A tap on any category button moves it to the other list through this handler.
                btncom.Click += new System.EventHandler(this.Myradiobutton_DoubleClick);
            }
            return 0;
        }


        /// <summary>
        /// Shared by both arrow buttons of the original list. The button tag, 1 or -1, picks the
        /// direction.
        /// </summary>
        private void bnnecat_Click(object sender, System.EventArgs e)
        {
            if (System.Convert.ToInt32(((System.Windows.Forms.Button)sender).Tag) == 1)
                catpagenum += 1;
            else
                catpagenum -= 1;
            // No bounds check is needed here because ShowMenuCategory shows each arrow only when a
            // page exists in that direction.
            this.ShowMenuCategory(sectionid, this.newTable, this.plcategory, catpagenum, true, _fieldName);
        }

        private void Myradiobutton_DoubleClick(object sender, System.EventArgs e)
        {
            // The tag is the MenuCatagoryID set last in ShowMenuCategory.
            this.id = Convert.ToInt32(((RadioButton)sender).Tag);
            this.addToNewtable(id);

            // Both panels are redrawn because the row changed lists; page numbers are kept, so if
            // the moved row was alone on its page that panel is drawn empty.
            ShowMenuCategory(sectionid, this.newTable, this.plcategory, catpagenum, true, _fieldName);
            ShowMenuCategory(sectionid, this.newTable, this.plNew, Newcatpagenum, false, _fieldName);
        }

        /// <summary>
        /// Moving a category into the new list flips its disabled flag and gives it the next
        /// number. Picks 1, 2, 3 go in tap order, so the new list, sorted by the sequence field,
        /// shows them in that order. Select must find exactly one row; the id comes from a button
        /// built from this same table.
        /// </summary>
        private void addToNewtable(int id)
        {
            System.Data.DataRow[] rws = this.newTable.Select("MenuCatagoryID= " + id);
            rws[0]["disabled"] = !CNN.GetBoolean(rws[0]["disabled"]);
            // Moving a row back out adds 100 to its pick number, so pick 2 becomes 102 and sorts
            // among the unpicked rows. currentIndex is not lowered, so the next pick still gets
            // the following number.
            if (CNN.GetBoolean(rws[0]["disabled"]))
            {
                rws[0][_fieldName] = Convert.ToInt32(rws[0][_fieldName]) + 100;
                return;
            }
            rws[0][_fieldName] = currentIndex;
            currentIndex++;
        }


        private void bnNewNext_Click(object sender, System.EventArgs e)
        {
            if (System.Convert.ToInt32(((System.Windows.Forms.Button)sender).Tag) == 1)
                Newcatpagenum += 1;
            else
                Newcatpagenum -= 1;
            // Same pattern as bnnecat_Click, but for the new panel and its own page counter.
            ShowMenuCategory(sectionid, newTable, plNew, Newcatpagenum, false, _fieldName);
        }



        private void initData()
        {
            // Rebuilds the copy from CNN.menucattable, dropping all picks, and restarts numbering
            // at 1; the current page numbers are reused.
            initNewTable(_fieldName);
            currentIndex = 1;
            ShowMenuCategory(sectionid, this.newTable, this.plcategory, catpagenum, true, _fieldName);
            ShowMenuCategory(sectionid, this.newTable, this.plNew, Newcatpagenum, false, _fieldName);
        }
        private void btnStartOver_Click(object sender, System.EventArgs e)
        {
            // Discards the picks made since the last load or save.
            initData();
        }
        /// <summary>
        /// Writes every row's sequence to the MySQL table and, unless the
        /// DirectAccessMysqlNotNeedSqliteMenu setting is on, to SQLite too. It then reloads the
        /// shared menu table and closes both connections. Any exception in this block is shown as
        /// one message, and rows already written stay written.
        /// </summary>
        private void UpdateData(string fieldName)
        {
            // Cleared first so that a failure anywhere in the block leaves it false.
            _updateOk = false;
            try
            {
                int id;
                string updatesql;
                int seq;
                MyDBC mydb = new MyDBC();
                MyDBLite mydblite = new MyDBLite();
                for (int i = 0; i <= newTable.Rows.Count - 1; i++)
                {
                    id = Convert.ToInt32(newTable.Rows[i]["MenuCatagoryID"]);

                    // Unpicked rows are written with their raised value, so a row that was at 3
                    // and never picked is saved as 103.
                    seq = Convert.ToInt32(newTable.Rows[i][fieldName]);

                    // The statement is built as text from the field name and two integers. The
                    // field name is only ever "showseq" or "printseq", set by this form.
                    updatesql = "update menucatagory  set " + fieldName + "=" + seq + " where MenuCatagoryID=" + id;
                    // For each row, MySQL is updated before SQLite; an exception from either ends
                    // the loop at that row.
                    mydb.UpdateDB(mydb.Mysqlconn, updatesql, null);
                    // The setting is read again for every row.
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) mydblite.UpdateDB(mydblite.Sqliteconn, updatesql, null);
                }
                CNN.loadMENUtable();
                mydb.Mysqlconn.Close();
                mydb.Mysqlconn.Dispose();
                mydb = null;
                mydblite.Sqliteconn.Close();
                mydblite.Sqliteconn.Dispose();
                mydblite = null;
                _updateOk = true;
                MessageBox.Show("Information updated successfully!");
            }
            catch
            {
                // The message names the column that was being saved, showseq or printseq.
                MessageBox.Show("Error in updating " + fieldName);
            }
        }

        /// <summary>
        /// Shows one message box per row with its English name and current sequence value.
        /// </summary>
        private void check()
        {
            for (int i = 0; i <= newTable.Rows.Count - 1; i++)
            {
                string name = newTable.Rows[i]["enname"].ToString();
                int bzname = Convert.ToInt32(newTable.Rows[i][_fieldName]);
                MessageBox.Show(name + "," + bzname);
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // The three buttons stay disabled until UpdateData and any rebuild return, then are
            // enabled again whatever the outcome.
            this.btnSave.Enabled = false;
            this.btnCancel.Enabled = false;
            this.btnStartOver.Enabled = false;
            // Repaints so the disabled buttons show while the save runs on the UI thread.
            this.Refresh();
            UpdateData(_fieldName);
            // The flag is set after every save attempt, whether it succeeded or not.
            CNN.dbSync = true;
            // Rebuilds the lists from the menu table that UpdateData just reloaded, so the saved
            // order becomes the new original order; after a failed save the picks stay.
            if (_updateOk)
            {
                this.initData();
            }
            this.btnSave.Enabled = true;
            this.btnCancel.Enabled = true;
            this.btnStartOver.Enabled = true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The handler does not test Checked, so it also runs for a button that is being unchecked;
        /// each run resets both pages and redraws.
        /// </summary>
        private void rdA_CheckedChanged(object sender, System.EventArgs e)
        {
            catpagenum = 1;
            Newcatpagenum = 1;
            // The tag is the roomid that loadSections stored, and it is compared with the
            // category's section column.
            sectionid = System.Convert.ToInt32(((RadioButton)sender).Tag);
            // Printing order is not split by section, so the running number is kept when the
            // section changes. Showing order continues after the highest number already picked
            // in that section.
            object maxSeq = newTable.Compute("Max(" + _fieldName + ")", "section= " + sectionid + " and disabled=false");
            // With picks 1, 2 and 3 already in this section, Max is 3 and numbering resumes at 4;
            // with no picks, Compute returns DBNull and numbering starts at 1.
            if (_ClearIndex) currentIndex = maxSeq == DBNull.Value ? 1 : Convert.ToInt32(maxSeq) + 1;
            ShowMenuCategory(sectionid, newTable, plcategory, catpagenum, true, _fieldName);
            ShowMenuCategory(sectionid, newTable, plNew, Newcatpagenum, false, _fieldName);
        }

        private void rbShow_CheckedChanged(object sender, System.EventArgs e)
        {
            _ClearIndex = true;
            _fieldName = "showseq";
            _ShowAll = false;
            // The section buttons only matter in showing mode; printing mode lists all categories
            // at once.
            gb.Visible = true;
            // Switching mode rebuilds the copy, so picks made under the other sequence are
            // dropped.
            initData();
        }

        private void rbPrint_CheckedChanged(object sender, System.EventArgs e)
        {
            // In printing mode all categories share one running number, so section changes must
            // not reset currentIndex.
            _ClearIndex = false;
            _fieldName = "printseq";
            _ShowAll = true;
            gb.Visible = false;
            initData();
        }

        #endregion

        #endregion
    }
}

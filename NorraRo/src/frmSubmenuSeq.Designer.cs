namespace NorraRo
{
    partial class frmSubmenuSeq
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cbGroup = new System.Windows.Forms.ComboBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.lbOld = new System.Windows.Forms.ListBox();
            this.lbNew = new System.Windows.Forms.ListBox();
            this.btnStartOver = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbGroup
            // 
            this.cbGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGroup.Location = new System.Drawing.Point(12, 12);
            this.cbGroup.Name = "cbGroup";
            this.cbGroup.Size = new System.Drawing.Size(300, 28);
            this.cbGroup.SelectedIndexChanged += new System.EventHandler(this.cbGroup_SelectedIndexChanged);
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(12, 52);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(300, 24);
            this.Label1.Text = "Original Sequence:";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(324, 52);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(300, 24);
            this.Label2.Text = "New Sequence:";
            // 
            // lbOld
            // 
            this.lbOld.ItemHeight = 24;
            this.lbOld.Location = new System.Drawing.Point(12, 80);
            this.lbOld.Name = "lbOld";
            this.lbOld.Size = new System.Drawing.Size(300, 436);
            this.lbOld.Click += new System.EventHandler(this.lbOld_Click);
            // 
            // lbNew
            // 
            this.lbNew.ItemHeight = 24;
            this.lbNew.Location = new System.Drawing.Point(324, 80);
            this.lbNew.Name = "lbNew";
            this.lbNew.Size = new System.Drawing.Size(300, 436);
            // 
            // btnStartOver
            // 
            this.btnStartOver.Location = new System.Drawing.Point(636, 80);
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Size = new System.Drawing.Size(120, 60);
            this.btnStartOver.Text = "Start Over";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(636, 152);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(120, 60);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(636, 456);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 60);
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSubmenuSeq
            // 
            this.ClientSize = new System.Drawing.Size(768, 528);
            this.Controls.Add(this.cbGroup);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.lbOld);
            this.Controls.Add(this.lbNew);
            this.Controls.Add(this.btnStartOver);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.Name = "frmSubmenuSeq";
            this.Text = "Menu Seq";
            this.Load += new System.EventHandler(this.frmSubmenuSeq_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox cbGroup;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.ListBox lbOld;
        private System.Windows.Forms.ListBox lbNew;
        private System.Windows.Forms.Button btnStartOver;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}

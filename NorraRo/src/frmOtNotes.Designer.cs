using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace NorraRo
{
	public class frmOtNotes : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel plSubMenu;
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.plSubMenu = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // plSubMenu
            // 
            this.plSubMenu.BackColor = System.Drawing.Color.Aquamarine;
            this.plSubMenu.Location = new System.Drawing.Point(0, 0);
            this.plSubMenu.Name = "plSubMenu";
            this.plSubMenu.Size = new System.Drawing.Size(166, 114);
            this.plSubMenu.TabIndex = 0;
            // 
            // frmOtNotes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(164, 135);
            this.ControlBox = false;
            this.Controls.Add(this.plSubMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmOtNotes";
            this.Load += new System.EventHandler(this.frmOtNotes_Load);
            this.ResumeLayout(false);

		}


		#endregion

		#region my Controls



		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #endregion
        public string notesID = string.Empty;
        public string selectNote = string.Empty;
        public int thistop = 0;
        public int thisleft = 0;
        public frmOtNotes()
        {
            InitializeComponent();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                if (CNN.EnableDoubleBuffer)
                    cp.ExStyle |= 0x02000000;  // Turn on WS_EX_COMPOSITED

                return cp;
            }
        }
        private void frmOtNotes_Load(object sender, System.EventArgs e)
        {
            this.Left = thisleft;
            this.Top = thistop;
            if (CNN.OtNotesTable.Rows.Count == 0) MainLib.loadOtNotesTable();
            ShowSubMenuNotes();
        }
        ///<summary> this will show the out notes submenu
        /// </summary>

        private void ShowSubMenuNotes()
        {
            string notesID, notes = "";
            int vLeft, vTop;
            int btnNum = CNN.OtNotesTable.Rows.Count;
            int vHeight;
            if (btnNum % 2 == 0)
            {
                vHeight = Convert.ToInt32(btnNum / 2) + 1;
            }
            else
            {
                vHeight = Convert.ToInt32((btnNum - 1) / 2) + 1;
            }
            int vWidth = vHeight * 2;
            plSubMenu.Height = 56 * vHeight;
            this.Height = plSubMenu.Height;
            plSubMenu.Controls.Clear();
            plSubMenu.Width = 224;
            this.Width = plSubMenu.Width;

            for (int i = 0; i < CNN.OtNotesTable.Rows.Count; i++)
            {
                int j = i;
                vLeft = (j % 2) * 112;
                vTop = Convert.ToInt32(Math.Floor(Convert.ToDouble(j / 2)) * 56);
                DataRow drPopSubMenu = CNN.OtNotesTable.Rows[i];
                notesID = drPopSubMenu["notesID"].ToString();
                notes = CNN.enLang ? drPopSubMenu["eNotes"].ToString() : drPopSubMenu["cNotes"].ToString();
                Button MyButton = new Button();
                Common.Globals.SetMyButton(MyButton, notesID, notes, vLeft, vTop, 112, 56, i, FlatStyle.Popup);
                MyButton.BackColor = Color.Aquamarine;
                if (CNN.ishot(ref notes) == 1)
                {
                    MyButton.BackColor = Color.Tomato;
                    MyButton.Text = notes;
                }
                plSubMenu.Controls.Add(MyButton);
                MyButton.Click += new System.EventHandler(this.Mybuton_click);
            }
            string vCaption;
            vCaption = CNN.funcLang("Cancel");
            Button MyButton1 = new Button();
            Size size = new Size(112, 56);
            Common.Globals.SetMyButton(MyButton1, "btnSubMenuClose", vCaption, 112, 56 * (vHeight - 1), 112, 56, CNN.OtNotesTable.Rows.Count, FlatStyle.Popup);
            MyButton1.BackColor = Color.Aquamarine;
            plSubMenu.Controls.Add(MyButton1);
            MyButton1.Click += new System.EventHandler(this.btnSubMenuClose_Click);
        }

        private void btnSubMenuClose_Click(object sender, EventArgs e)
        {
            notesID = string.Empty;
            this.Close();
        }
        private void Mybuton_click(object sender, EventArgs e)
        {
            string SubMenuID = ((Button)sender).Name;

            notesID = SubMenuID;
            selectNote = ((Button)sender).Text;
            this.Close();
        }

    }
}

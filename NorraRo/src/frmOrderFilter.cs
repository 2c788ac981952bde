/*
 * Shows a grid of order-type buttons so the caller can pick a filter, then reads the choice from
 * OrderType and status after the form closes. On load the title is translated and ShowButt builds
 * one button per enabled row of CNN.OrderTypeTB, plus an optional "All Type" button and a final
 * Close button. Each button carries its type ID as a string in SetMyButton's second argument. The
 * shared Mybuton_click handler parses the button's Name back into an int to set the result.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using Common;


namespace NorraRo
{
    public class frmOrderFilter : System.Windows.Forms.Form
    {
        #region members
        private System.Windows.Forms.Panel palOrderType;
        /// <summary>
        /// Result read by the caller after closing: a row ID for a table-backed button, -1 for "All
        /// Type" and -2 for the generated Close button.
        /// </summary>
        public int OrderType = -1;
        /// <summary>
        /// True when a type (including "All Type") was chosen, false when the form was closed via a
        /// Close button.
        /// </summary>
        public bool status = false;
        /// <summary>
        /// Read only in ShowButt during Load, so it must be set before the form is shown to add the
        /// "All Type" button.
        /// </summary>
        public bool showAllType = false;
        public string ShowTitle = "Order Type";
        private Font BtFont = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region override
        public frmOrderFilter()
        {
            InitializeComponent();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                return createParams;
            }
        }
        #endregion
        #region Events
        private void btExit_Click(object sender, System.EventArgs e)
        {
            status = false;
            Close();
        }
        private void btDelivery_Click(object sender, System.EventArgs e)
        {
            OrderType = 0;
            status = true;
            Close();
        }

        private void btDineIn_Click(object sender, System.EventArgs e)
        {
            OrderType = 1;
            status = true;
            Close();
        }

        private void btWaitIn_Click(object sender, System.EventArgs e)
        {
            OrderType = 2;
            status = true;
            Close();
        }
        private void btPickUp_Click(object sender, System.EventArgs e)
        {
            OrderType = 3;
            status = true;
            Close();
        }
        private void btAllType_Click(object sender, System.EventArgs e)
        {
            OrderType = -1;
            status = true;
            Close();
        }

        private void frmOrderFilter_Load(object sender, EventArgs e)
        {
            this.Text = CNN.funcLang(ShowTitle);
            ShowButt();
        }

        private void ShowButt()
        {
            // The order-type table is loaded lazily, only when it has no rows yet.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            DataRow[] rowEnable = CNN.OrderTypeTB.Select("isenable =1", "isdefault");

            const int BUT_WIDTH = 130;
            const int BUT_HEIGHT = 80;

            palOrderType.Controls.Clear();
            int left, top;
            // One button per enabled row plus Close, plus "All Type" when requested; with 4
            // enabled rows this is 5 buttons, or 6 with showAllType.
            int buttonCount = rowEnable.Length + 1;
            if (showAllType) buttonCount++;




            for (int i = 0; i < buttonCount; i++)
            {
                int TypeID = 0;
                string name = "";

                Button bt = new Button();
                bt.BackColor = Color.BurlyWood;
                // Only when "All Type" is included (count = rows + 2) does the slot right after
                // the last row hold it.
                if (i == rowEnable.Length && buttonCount == rowEnable.Length + 2)
                {
                    TypeID = -1;
                    name = CNN.funcLang("All Type");
                }
                else if ((i == rowEnable.Length && buttonCount == rowEnable.Length + 1) || (buttonCount == rowEnable.Length + 2 && i > rowEnable.Length))
                {
                    TypeID = -2;
                    name = CNN.funcLang("Close");
                    bt.BackColor = Color.FromArgb(128, 128, 255);
                }
                else
                {

                    DataRow row = rowEnable[i];
                    TypeID = Convert.ToInt32(row["ID"]);



                    // The display name is looked up by the row's ID, not by its position, in the
                    // English or Chinese name table.
                    name = CNN.enLang ? CNN.OrdertypesEn[TypeID] : CNN.OrdertypesCn[TypeID];
                    // With a third language, names hold two parts around a separator; LangStatus 3
                    // keeps the text after it, LangStatus 1 the text before, so "X<sep>Y" becomes
                    // "Y" or "X".
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int st = name.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (st != -1) name = name.Substring(st + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int st = name.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (st != -1) name = name.Substring(0, st);
                    }
                }




                // Three columns of 140-pixel pitch and 90-pixel row pitch; index 4 lands at left
                // 147, top 105.
                left = 7 + ((i) % 3 * (BUT_WIDTH + 10));
                top = 15 + (Convert.ToInt32(Math.Floor(i / (double)3)) * (BUT_HEIGHT + 10));
                Globals.SetMyButton(bt, TypeID.ToString(), name, left, top, BUT_WIDTH, BUT_HEIGHT, i, FlatStyle.Standard, BtFont);
                palOrderType.Controls.Add(bt);
                bt.Click += new EventHandler(this.Mybuton_click);
            }
        }
        private void Mybuton_click(System.Object sender, System.EventArgs e)
        {
            // The Name holds the TypeID string, so Close yields -2 and status false, while "All
            // Type" yields -1 with status true.
            OrderType = int.Parse(((Button)sender).Name);
            status = OrderType > -2;
            Close();
        }
        #endregion
        #region Desinger
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.palOrderType = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // palOrderType
            // 
            this.palOrderType.AutoSize = true;
            this.palOrderType.Location = new System.Drawing.Point(33, 12);
            this.palOrderType.Name = "palOrderType";
            this.palOrderType.Size = new System.Drawing.Size(426, 269);
            this.palOrderType.TabIndex = 177;
            // 
            // frmOrderFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 315);
            this.Controls.Add(this.palOrderType);
            this.Name = "frmOrderFilter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set Order Type Filter";
            this.Load += new System.EventHandler(this.frmOrderFilter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion





    }// end frmOrderFilter

}

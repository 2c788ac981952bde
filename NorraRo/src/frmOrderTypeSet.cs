/*
 * A touch-screen dialog for editing the rows of the shared CNN.OrderTypeTB table and for picking
 * one of them. On load it fills the table if it is empty, binds the table's default view to the
 * grid sorted by id, and sets the grid's column styles. Cells are edited through txtTmp: a click
 * copies the current cell into it, the on-screen keyboard types into it, and each change is
 * written back to that cell. The caller reads status and spMethodID after the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	public class frmOrderTypeSet : System.Windows.Forms.Form
	{
        protected System.Windows.Forms.Button bnsave;
        protected System.Windows.Forms.Button bnclose;
        protected System.Windows.Forms.DataGrid dgmm;
        protected System.Windows.Forms.Button btCancel;
        /// <summary>
        /// Becomes true only when OK is pressed with a row selected; spMethodID stays -1 unless
        /// that happens.
        /// </summary>
        public bool status = false;
        public int spMethodID = -1;
        private NorraRo.PosControl.Keyboard2 keyboard21;
        private TextBox txtTmp;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmOrderTypeSet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.bnsave = new System.Windows.Forms.Button();
            this.bnclose = new System.Windows.Forms.Button();
            this.dgmm = new System.Windows.Forms.DataGrid();
            this.btCancel = new System.Windows.Forms.Button();
            this.txtTmp = new System.Windows.Forms.TextBox();
            this.keyboard21 = new NorraRo.PosControl.Keyboard2();
            ((System.ComponentModel.ISupportInitialize)(this.dgmm)).BeginInit();
            this.SuspendLayout();
            // 
            // bnsave
            // 
            this.bnsave.BackColor = System.Drawing.Color.BurlyWood;
            this.bnsave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnsave.ForeColor = System.Drawing.Color.Black;
            this.bnsave.Location = new System.Drawing.Point(574, 12);
            this.bnsave.Name = "bnsave";
            this.bnsave.Size = new System.Drawing.Size(125, 61);
            this.bnsave.TabIndex = 11;
            this.bnsave.Text = "Save";
            this.bnsave.UseVisualStyleBackColor = false;
            this.bnsave.Click += new System.EventHandler(this.bnsave_Click);
            // 
            // bnclose
            // 
            this.bnclose.BackColor = System.Drawing.Color.BurlyWood;
            this.bnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.bnclose.ForeColor = System.Drawing.Color.Black;
            this.bnclose.Location = new System.Drawing.Point(574, 149);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(125, 61);
            this.bnclose.TabIndex = 10;
            this.bnclose.Text = "OK";
            this.bnclose.UseVisualStyleBackColor = false;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // dgmm
            // 
            this.dgmm.DataMember = "";
            this.dgmm.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dgmm.Location = new System.Drawing.Point(12, 12);
            this.dgmm.Name = "dgmm";
            this.dgmm.Size = new System.Drawing.Size(491, 198);
            this.dgmm.TabIndex = 9;
            this.dgmm.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgmm_MouseUp);
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.BurlyWood;
            this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btCancel.ForeColor = System.Drawing.Color.Black;
            this.btCancel.Location = new System.Drawing.Point(574, 79);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(125, 61);
            this.btCancel.TabIndex = 12;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // txtTmp
            // 
            this.txtTmp.Location = new System.Drawing.Point(521, 215);
            this.txtTmp.Name = "txtTmp";
            this.txtTmp.Size = new System.Drawing.Size(213, 21);
            this.txtTmp.TabIndex = 195;
            this.txtTmp.TextChanged += new System.EventHandler(this.txtTmp_TextChanged);
            // 
            // keyboard21
            // 
            this.keyboard21.Location = new System.Drawing.Point(3, 211);
            this.keyboard21.Name = "keyboard21";
            this.keyboard21.Size = new System.Drawing.Size(749, 351);
            this.keyboard21.TabIndex = 194;
            // 
            // frmOrderTypeSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 560);
            this.ControlBox = false;
            this.Controls.Add(this.keyboard21);
            this.Controls.Add(this.txtTmp);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.bnsave);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.dgmm);
            this.Name = "frmOrderTypeSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmOrderTypeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgmm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void frmOrderTypeSet_Load(object sender, EventArgs e)
        {
            try
            {
                // The table loads only when it is empty, so rows that are already loaded, and any
                // unsaved edits to them, are kept.
                if (CNN.OrderTypeTB.Rows.Count == 0)
                    MainLibLite.loadOrderTypeTB();
                DataView dataView = CNN.OrderTypeTB.DefaultView;
                // The grid can only edit existing cell values and cannot add or remove rows.
                dataView.AllowNew = false;
                dataView.AllowDelete = false;
                // Sorting by id sets the initial row order shown in the grid.
                dataView.Sort = "id";

                this.dgmm.DataSource = dataView;

                DataGridTableStyle tableStyle = new System.Windows.Forms.DataGridTableStyle();
                // The style applies only if MappingName matches the bound table's name; otherwise
                // the grid falls back to its default columns.
                tableStyle.MappingName = CNN.OrderTypeTB.TableName;

                //---Order Type Start
                DataGridTextBoxColumn colid = new DataGridTextBoxColumn();
                colid.HeaderText = "id";
                colid.MappingName = "id";
                // The id column also can't be changed through txtTmp, because txtTmp_TextChanged
                // skips column 0.
                colid.ReadOnly = true;
                colid.Width = 50;
                colid.Alignment = HorizontalAlignment.Center;

                DataGridTextBoxColumn colEnName = new DataGridTextBoxColumn();
                colEnName.HeaderText = "English";
                colEnName.MappingName = "enname";
                colEnName.ReadOnly = false;
                colEnName.Width = 120;
                colEnName.Alignment = HorizontalAlignment.Center;

                DataGridTextBoxColumn colCnName = new DataGridTextBoxColumn();
                colCnName.HeaderText = "中文";
                colCnName.MappingName = "CnName";
                colCnName.ReadOnly = false;
                colCnName.Width = 120;
                colCnName.Alignment = HorizontalAlignment.Center;


                DataGridTextBoxColumn colisenable = new DataGridTextBoxColumn();
                colisenable.HeaderText = CNN.funcLang("Enable");
                colisenable.MappingName = "isenable";
                colisenable.ReadOnly = false;
                colisenable.Width = 50;

                DataGridTextBoxColumn colisdefault = new DataGridTextBoxColumn();
                colisdefault.HeaderText = CNN.funcLang("Seq");
                colisdefault.MappingName = "isdefault";
                colisdefault.ReadOnly = false;
                colisdefault.Width = 50;
                colisdefault.Alignment = HorizontalAlignment.Center;

                DataGridTextBoxColumn colHomeSeq = new DataGridTextBoxColumn();
                colHomeSeq.HeaderText = CNN.funcLang("HomeSeq");
                colHomeSeq.MappingName = "homeseq";
                colHomeSeq.ReadOnly = false;
                colHomeSeq.Width = 50;
                colHomeSeq.Alignment = HorizontalAlignment.Center;

                tableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[]
                        { colid, colEnName, colCnName,
	                      colisenable, colisdefault, colHomeSeq});
                this.dgmm.TableStyles.Clear();
                this.dgmm.TableStyles.Add(tableStyle);
            }
            catch
            {
                // Any failure above ends up here, which can leave the grid unbound or unstyled;
                // the keyboard is still wired below.
                MessageBox.Show("Error to load Order Type table, please check Config.DB");
            }

          // Keys from the on-screen keyboard go to txtTmp, which passes them on to the current
          // grid cell.
          keyboard21.InputControl = txtTmp;  
        }

        private void bnsave_Click(object sender, EventArgs e)
        {
            // Saving neither closes the form nor changes status.
            CNN.saveOrderTypeMethod();
        }

        private void bnclose_Click(object sender, EventArgs e)
        {
            // CurrentRowIndex is -1 when no row is current, so OK does nothing and the form stays
            // open.
            if (dgmm.CurrentRowIndex < 0)
                return;

            DataView dataView = CNN.OrderTypeTB.DefaultView;
            // This is the id value of the row selected in the view.
            spMethodID = Convert.ToInt32(dataView[dgmm.CurrentRowIndex]["id"]);
            status = true;
            this.Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            status = false;
            this.Close();
        }

        private void dgmm_MouseUp(object sender, MouseEventArgs e)
        {
            int r = this.dgmm.CurrentCell.RowNumber;
            int c = this.dgmm.CurrentCell.ColumnNumber;
            // Setting Text raises TextChanged, but the value equals the cell's, so nothing is
            // written back; the caret moves to the end so typed keys append.
            txtTmp.Text = dgmm[r, c].ToString();
            txtTmp.SelectionStart = txtTmp.Text.Length;
        }

        private void txtTmp_TextChanged(object sender, EventArgs e)
        {
            int r = this.dgmm.CurrentCell.RowNumber;
            int c = this.dgmm.CurrentCell.ColumnNumber;
            string tem = dgmm[r, c].ToString();

            // A cell is written only when the text differs from it and it isn't column 0 (id).
            if (tem != txtTmp.Text && c > 0)
            {
                try
                {
                    // The assignment fails when the text can't convert to the column's type, such
                    // as letters in a numeric column.
                    dgmm[r, c] = txtTmp.Text;
                }
                catch
                {
                    // Resetting txtTmp raises TextChanged again before the cell itself is set to
                    // "0".
                    txtTmp.Text = "0";
                    dgmm[r, c] = "0";
                }
            }
        }



    }
}

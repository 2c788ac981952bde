/*
 * Edits one submenu dish's next-category limit and writes it to the database. The caller sets
 * SubMenuID, DishName and Count. Load copies them into the controls through ShowInfo, and
 * rd_CheckedChanged keeps cboCount enabled only while "Limit To" is chosen. btnSave_Click turns
 * the radio and combo state into a number, updates that submenu row, then reloads the menu table
 * over the same connection. The form stays open afterward.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using CommonBase;
using System;
namespace NorraRo
{
	/// <summary>
	/// Sets how many next-category picks a submenu dish allows. 0 means no limit and 1-15 is a
	/// limit; the value is saved to the submenu table.
	/// </summary>
	public class frmNextCategoryControl : System.Windows.Forms.Form
	{
		
		#region Common Form Code
		public frmNextCategoryControl() : base()
		{
			InitializeComponent();
		}
		
		#region Windows Form Designer generated code
		#region "windows form designer"
		internal System.Windows.Forms.GroupBox GroupBox1;

		internal System.Windows.Forms.Label lblDishName;
		internal System.Windows.Forms.TextBox txtDishName;
		internal System.Windows.Forms.Button btnSave;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.ComboBox cboCount;
		internal System.Windows.Forms.RadioButton rdNo;
		internal System.Windows.Forms.RadioButton rdYes;
		
		private System.ComponentModel.Container components = null;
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

		/// <summary>
		/// Handlers are attached right after each control is created and before its properties are
		/// set, so rdNo.Checked = true further down already runs rd_CheckedChanged; by then rdYes
		/// and cboCount both exist.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.lblDishName = new System.Windows.Forms.Label();
			this.Load += new System.EventHandler(frmNextCategoryControl_Load);
			this.txtDishName = new System.Windows.Forms.TextBox();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.cboCount = new System.Windows.Forms.ComboBox();
			this.cboCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(cboCount_KeyPress);
			this.rdNo = new System.Windows.Forms.RadioButton();
			this.rdNo.CheckedChanged += new System.EventHandler(rd_CheckedChanged);
			this.rdYes = new System.Windows.Forms.RadioButton();
			this.rdYes.CheckedChanged += new System.EventHandler(rd_CheckedChanged);
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSave.Click += new System.EventHandler(btnSave_Click);
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClose.Click += new System.EventHandler(btnClose_Click);
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			//
			//lblDishName
			//
			this.lblDishName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.lblDishName.Location = new System.Drawing.Point(48, 40);
			this.lblDishName.Name = "lblDishName";
			this.lblDishName.Size = new System.Drawing.Size(80, 23);
			this.lblDishName.TabIndex = 0;
			this.lblDishName.Text = "Dish Name:";
			//
			//txtDishName
			//
			this.txtDishName.Location = new System.Drawing.Point(136, 40);
			this.txtDishName.Name = "txtDishName";
			this.txtDishName.ReadOnly = true;
			this.txtDishName.Size = new System.Drawing.Size(176, 20);
			this.txtDishName.TabIndex = 4;
			this.txtDishName.Text = "";
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.cboCount);
			this.GroupBox1.Controls.Add(this.rdNo);
			this.GroupBox1.Controls.Add(this.rdYes);
			this.GroupBox1.Controls.Add(this.txtDishName);
			this.GroupBox1.Controls.Add(this.lblDishName);

			this.GroupBox1.Location = new System.Drawing.Point(70, 32);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(388, 216);
			this.GroupBox1.TabIndex = 8;
			this.GroupBox1.TabStop = false;
			//
			//cboCount
			//
			this.cboCount.Items.AddRange(new object[] {"1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15"});
			this.cboCount.Location = new System.Drawing.Point(120, 136);
			this.cboCount.Name = "cboCount";
			this.cboCount.Size = new System.Drawing.Size(72, 21);
			this.cboCount.TabIndex = 7;
			//
			//rdNo
			//
			this.rdNo.Checked = true;
			this.rdNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.rdNo.Location = new System.Drawing.Point(48, 88);
			this.rdNo.Name = "rdNo";
			this.rdNo.Size = new System.Drawing.Size(152, 24);
			this.rdNo.TabIndex = 6;
			this.rdNo.TabStop = true;
			this.rdNo.Text = "No Limitation";
			//
			//rdYes
			//
			this.rdYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.rdYes.Location = new System.Drawing.Point(48, 136);
			this.rdYes.Name = "rdYes";
			this.rdYes.Size = new System.Drawing.Size(72, 24);
			this.rdYes.TabIndex = 5;
			this.rdYes.Text = "Limit To ";
			//
			//btnSave
			//
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnSave.Location = new System.Drawing.Point(224, 296);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(112, 48);
			this.btnSave.TabIndex = 9;
			this.btnSave.Text = "Save";
			//
			//btnClose
			//
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.btnClose.Location = new System.Drawing.Point(368, 296);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(112, 48);
			this.btnClose.TabIndex = 10;
			this.btnClose.Text = "Close";
			//
			//frmNextCategoryControl
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(528, 390);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.GroupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNextCategoryControl";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Next Category Control";
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion
		#endregion
		
		#region Declaration
		private string _SubMenuID;
		private string _DishName;
		/// <summary>
		/// Read only by ShowInfo; saving writes the database but leaves this field, and so Count,
		/// at the loaded value.
		/// </summary>
		private int _Count;
		#endregion
		
		#region Property Set and Get
		public string SubMenuID
		{
			get
			{
				return _SubMenuID;
			}
			set
			{
				_SubMenuID = value;
			}
		}
		
		public string DishName
		{
			get
			{
				return _DishName;
			}
			set
			{
				_DishName = value;
			}
		}
		
		public int Count
		{
			get
			{
				return _Count;
			}
			set
			{
				_Count = value;
			}
		}
		#endregion
		
		
		#region Function Define
		private void btnClose_Click(System.Object sender, System.EventArgs e)
		{
			this.Close();
			// Close alone does not dispose a form shown with ShowDialog; this call covers that
			// case.
			this.Dispose();
		}
		
		#endregion
		
		/// <summary>
		/// SubMenuID, DishName and Count must be set before the form loads, because Load copies
		/// them into the controls.
		/// </summary>
		private void frmNextCategoryControl_Load(System.Object sender, System.EventArgs e)
		{
			txtDishName.Text = _DishName;
			ShowInfo();
		}
		
		/// <summary>
		/// Runs after the handlers are live, so each Checked assignment here also triggers
		/// rd_CheckedChanged, which sets cboCount.Enabled to the same value this method does.
		/// </summary>
		private void ShowInfo()
		{
			// Any nonzero Count, even one outside the 1-15 list, selects "Limit To" and shows that
			// number.
			if (_Count == 0)
			{
				rdNo.Checked = true;
				rdYes.Checked = false;
				cboCount.Enabled = false;
				cboCount.Text = "";
			}
			else
			{
				rdNo.Checked = false;
				rdYes.Checked = true;
				cboCount.Enabled = true;
				cboCount.Text = _Count.ToString();
			}
		}
		
		/// <summary>
		/// Both radio buttons share this handler. Setting rdYes.Checked re-raises it only if the
		/// value changes, and the nested call ends in the same branch.
		/// </summary>
		private void rd_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdNo.Checked == true)
			{
				rdYes.Checked = false;
				cboCount.Enabled = false;
			}
			else
			{
				rdYes.Checked = true;
				cboCount.Enabled = true;
			}
		}
		
		private void cboCount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// All typed keys are dropped, so cboCount.Text comes only from the list or from
			// ShowInfo.
			e.Handled = true;
		}
		
		private void btnSave_Click(System.Object sender, System.EventArgs e)
		{
			int NextCatCount;
			// rdNo wins regardless of the combo text. Otherwise a pick of "7" saves 7. An empty
			// combo, as after loading Count 0 and switching to "Limit To", shows the message and
			// writes nothing.
			if (rdNo.Checked == true)
				NextCatCount = 0;
			else if (cboCount.Text != "")
				NextCatCount = int.Parse(cboCount.Text);
			else 
			{
				MessageBox.Show("Please select a number!");
				return;
			}
			
			string sql;
			// NextCatCount is an int, so only digits and a sign enter the SQL text; the submenu id
			// is bound as a parameter, with null sent as DBNull.
			sql = "update submenu set NextCatCount=" + NextCatCount + " where submenuid=@SubMenuID";
			IDbConnection myConnection = GlobalLib.InitDB(CNN.GetConnectionString());
			IDbCommand cmd = myConnection.CreateCommand();
			cmd.CommandText = sql;
			IDbDataParameter subMenuParam = cmd.CreateParameter();
			subMenuParam.ParameterName = "@SubMenuID";
			subMenuParam.Value = (object)_SubMenuID ?? DBNull.Value;
			cmd.Parameters.Add(subMenuParam);
			
			// The affected-row count is not read; the menu reload follows whatever it is.
			cmd.ExecuteNonQuery();
			// This call uses the still-open connection, so it must run before Close.
			CommonBase.MainLib.loadMENUtable(ref myConnection);
			myConnection.Close();
			myConnection.Dispose();
		}
		
		
	}
	
}

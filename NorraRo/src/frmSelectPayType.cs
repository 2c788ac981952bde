/*
 * Lets the user turn payment types on or off and choose, for each type, whether it opens the
 * cashier box, and keeps both choices in the shared settings data. Load reads the settings into a
 * new data set, keys "mypaytable" by "name" and copies each row's "val" into a box. Save reads the
 * settings again, copies the boxes back into the same rows, and hands the data set to the settings
 * writer before closing. The four delivery platforms follow CommonBase.CNN flags: Load shows and
 * fills their groups, and Save writes their rows, only while the flag is on. Cancel disposes the
 * form and writes nothing.
 */
namespace NorraRo
{
	/// <summary>
	/// Settings screen for accepted payment types. Each type has an "Enable" box (ch…) and an "Is
	/// Open CashierBox" box (cho…), stored as the rows "X" and "OpenX" of the "mypaytable" settings
	/// table.
	/// </summary>
	public class frmSelectPayType : System.Windows.Forms.Form
	{
		private System.Data.DataTable mypaytable;
		/// <summary>
		/// groupBox13, groupBox14, groupBox15 and groupBox16 hold Grub Hub, Uber Eats, Doordash and
		/// PostMate in that order, matching the EnablePayTypeGrubHub, EnablePayTypeUberEats,
		/// EnablePayTypeDoordash and EnablePayTypePostMate flags checked in Load and Save.
		/// </summary>
		internal System.Windows.Forms.GroupBox groupBox13;
		internal System.Windows.Forms.CheckBox choGrub;
		internal System.Windows.Forms.CheckBox chGrub;
		internal System.Windows.Forms.GroupBox groupBox14;
		internal System.Windows.Forms.CheckBox choUber;
		internal System.Windows.Forms.CheckBox chUber;
		internal System.Windows.Forms.GroupBox groupBox15;
		internal System.Windows.Forms.CheckBox choDoordash;
		internal System.Windows.Forms.CheckBox chDoordash;
		internal System.Windows.Forms.GroupBox groupBox16;
		internal System.Windows.Forms.CheckBox choPostMate;
		internal System.Windows.Forms.CheckBox chPostMate;
		private System.Data.IDbConnection myconn;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Row names mostly match the field suffix but not always in case: chAtm reads and writes
		/// the row "ATM", and choAtm the row "OpenATM". A rename must change both handlers.
		/// </summary>
		internal System.Windows.Forms.CheckBox chVisa;

		/// <summary>
		/// GroupBox1 to GroupBox12 hold the twelve core types. They are never hidden, and their 24
		/// rows are read in Load and written in Save without any flag check.
		/// </summary>
		internal System.Windows.Forms.GroupBox GroupBox1;

		internal System.Windows.Forms.GroupBox GroupBox2;

		internal System.Windows.Forms.GroupBox GroupBox3;

		internal System.Windows.Forms.GroupBox GroupBox4;

		internal System.Windows.Forms.GroupBox GroupBox5;

		internal System.Windows.Forms.GroupBox GroupBox6;

		internal System.Windows.Forms.GroupBox GroupBox7;

		internal System.Windows.Forms.GroupBox GroupBox8;

		internal System.Windows.Forms.GroupBox GroupBox9;

		internal System.Windows.Forms.GroupBox GroupBox10;

		internal System.Windows.Forms.GroupBox GroupBox11;

		internal System.Windows.Forms.GroupBox GroupBox12;

		/// <summary>
		/// Save button. It is bound to bnconfirm_Click, the only path on this form that writes
		/// settings.
		/// </summary>
		internal System.Windows.Forms.Button bnconfirm;

		/// <summary>
		/// Cancel button, bound to Button22_Click.
		/// </summary>
		internal System.Windows.Forms.Button Button22;

		internal System.Windows.Forms.CheckBox choVisa;

		internal System.Windows.Forms.CheckBox choAE;

		internal System.Windows.Forms.CheckBox chAE;

		internal System.Windows.Forms.CheckBox choDis;

		internal System.Windows.Forms.CheckBox chDis;

		internal System.Windows.Forms.CheckBox choDiner;

		internal System.Windows.Forms.CheckBox chDiner;

		internal System.Windows.Forms.CheckBox choGift;

		internal System.Windows.Forms.CheckBox chGift;

		internal System.Windows.Forms.CheckBox choCom;

		internal System.Windows.Forms.CheckBox chCom;

		internal System.Windows.Forms.CheckBox choCarte;

		internal System.Windows.Forms.CheckBox chCarte;

		internal System.Windows.Forms.CheckBox choAcct;

		internal System.Windows.Forms.CheckBox chAcct;

		internal System.Windows.Forms.CheckBox choCash;

		internal System.Windows.Forms.CheckBox chCash;

		internal System.Windows.Forms.CheckBox choMast;

		internal System.Windows.Forms.CheckBox chMast;

		internal System.Windows.Forms.CheckBox choCheck;

		internal System.Windows.Forms.CheckBox chCheck;

		internal System.Windows.Forms.CheckBox choAtm;

		internal System.Windows.Forms.CheckBox chAtm;

		/// <summary>
		/// Only builds the controls. The boxes get their stored values in the Load handler, so
		/// until the form is shown they hold the designer defaults.
		/// </summary>
		public frmSelectPayType()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The components container is disposed only on an explicit Dispose call, where disposing
		/// is true, and only when it was created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The four delivery-platform groups start hidden, and only the Load handler reveals them,
		/// per platform flag. chCash starts checked, but Load overwrites every core box from the
		/// file.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectPayType));
			this.chVisa = new System.Windows.Forms.CheckBox();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.choVisa = new System.Windows.Forms.CheckBox();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.choMast = new System.Windows.Forms.CheckBox();
			this.chMast = new System.Windows.Forms.CheckBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.choAE = new System.Windows.Forms.CheckBox();
			this.chAE = new System.Windows.Forms.CheckBox();
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.choDis = new System.Windows.Forms.CheckBox();
			this.chDis = new System.Windows.Forms.CheckBox();
			this.GroupBox5 = new System.Windows.Forms.GroupBox();
			this.choCheck = new System.Windows.Forms.CheckBox();
			this.chCheck = new System.Windows.Forms.CheckBox();
			this.GroupBox6 = new System.Windows.Forms.GroupBox();
			this.choAtm = new System.Windows.Forms.CheckBox();
			this.chAtm = new System.Windows.Forms.CheckBox();
			this.GroupBox7 = new System.Windows.Forms.GroupBox();
			this.choDiner = new System.Windows.Forms.CheckBox();
			this.chDiner = new System.Windows.Forms.CheckBox();
			this.GroupBox8 = new System.Windows.Forms.GroupBox();
			this.choGift = new System.Windows.Forms.CheckBox();
			this.chGift = new System.Windows.Forms.CheckBox();
			this.GroupBox9 = new System.Windows.Forms.GroupBox();
			this.choCom = new System.Windows.Forms.CheckBox();
			this.chCom = new System.Windows.Forms.CheckBox();
			this.GroupBox10 = new System.Windows.Forms.GroupBox();
			this.choCarte = new System.Windows.Forms.CheckBox();
			this.chCarte = new System.Windows.Forms.CheckBox();
			this.GroupBox11 = new System.Windows.Forms.GroupBox();
			this.choAcct = new System.Windows.Forms.CheckBox();
			this.chAcct = new System.Windows.Forms.CheckBox();
			this.GroupBox12 = new System.Windows.Forms.GroupBox();
			this.choCash = new System.Windows.Forms.CheckBox();
			this.chCash = new System.Windows.Forms.CheckBox();
			this.bnconfirm = new System.Windows.Forms.Button();
			this.Button22 = new System.Windows.Forms.Button();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.choGrub = new System.Windows.Forms.CheckBox();
			this.chGrub = new System.Windows.Forms.CheckBox();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.choUber = new System.Windows.Forms.CheckBox();
			this.chUber = new System.Windows.Forms.CheckBox();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.choDoordash = new System.Windows.Forms.CheckBox();
			this.chDoordash = new System.Windows.Forms.CheckBox();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.choPostMate = new System.Windows.Forms.CheckBox();
			this.chPostMate = new System.Windows.Forms.CheckBox();
			this.GroupBox1.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.GroupBox4.SuspendLayout();
			this.GroupBox5.SuspendLayout();
			this.GroupBox6.SuspendLayout();
			this.GroupBox7.SuspendLayout();
			this.GroupBox8.SuspendLayout();
			this.GroupBox9.SuspendLayout();
			this.GroupBox10.SuspendLayout();
			this.GroupBox11.SuspendLayout();
			this.GroupBox12.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox16.SuspendLayout();
			base.SuspendLayout();
			this.chVisa.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.chVisa.Image = (System.Drawing.Image)resources.GetObject("chVisa.Image");
			this.chVisa.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chVisa.Location = new System.Drawing.Point(8, 24);
			this.chVisa.Name = "chVisa";
			this.chVisa.Size = new System.Drawing.Size(184, 64);
			this.chVisa.TabIndex = 32;
			this.chVisa.Text = "Enable";
			this.chVisa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chVisa.UseVisualStyleBackColor = false;
			this.GroupBox1.Controls.Add(this.choVisa);
			this.GroupBox1.Controls.Add(this.chVisa);
			this.GroupBox1.Location = new System.Drawing.Point(80, 17);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(200, 152);
			this.GroupBox1.TabIndex = 45;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Visa";
			this.choVisa.Location = new System.Drawing.Point(8, 104);
			this.choVisa.Name = "choVisa";
			this.choVisa.Size = new System.Drawing.Size(216, 24);
			this.choVisa.TabIndex = 34;
			this.choVisa.Text = "Is Open CashierBox";
			this.GroupBox2.Controls.Add(this.choMast);
			this.GroupBox2.Controls.Add(this.chMast);
			this.GroupBox2.Location = new System.Drawing.Point(304, 17);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(200, 152);
			this.GroupBox2.TabIndex = 46;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Master";
			this.choMast.Location = new System.Drawing.Point(8, 112);
			this.choMast.Name = "choMast";
			this.choMast.Size = new System.Drawing.Size(216, 24);
			this.choMast.TabIndex = 34;
			this.choMast.Text = "Is Open CashierBox";
			this.chMast.BackColor = System.Drawing.Color.MediumTurquoise;
			this.chMast.Image = (System.Drawing.Image)resources.GetObject("chMast.Image");
			this.chMast.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chMast.Location = new System.Drawing.Point(8, 24);
			this.chMast.Name = "chMast";
			this.chMast.Size = new System.Drawing.Size(184, 64);
			this.chMast.TabIndex = 32;
			this.chMast.Text = "Enable";
			this.chMast.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chMast.UseVisualStyleBackColor = false;
			this.GroupBox3.Controls.Add(this.choAE);
			this.GroupBox3.Controls.Add(this.chAE);
			this.GroupBox3.Location = new System.Drawing.Point(528, 17);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(200, 152);
			this.GroupBox3.TabIndex = 47;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "American Express";
			this.choAE.Location = new System.Drawing.Point(8, 104);
			this.choAE.Name = "choAE";
			this.choAE.Size = new System.Drawing.Size(216, 24);
			this.choAE.TabIndex = 34;
			this.choAE.Text = "Is Open CashierBox";
			this.chAE.BackColor = System.Drawing.Color.PowderBlue;
			this.chAE.Image = (System.Drawing.Image)resources.GetObject("chAE.Image");
			this.chAE.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chAE.Location = new System.Drawing.Point(8, 24);
			this.chAE.Name = "chAE";
			this.chAE.Size = new System.Drawing.Size(184, 64);
			this.chAE.TabIndex = 32;
			this.chAE.Text = "Enable";
			this.chAE.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chAE.UseVisualStyleBackColor = false;
			this.GroupBox4.Controls.Add(this.choDis);
			this.GroupBox4.Controls.Add(this.chDis);
			this.GroupBox4.Location = new System.Drawing.Point(752, 17);
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.Size = new System.Drawing.Size(200, 152);
			this.GroupBox4.TabIndex = 48;
			this.GroupBox4.TabStop = false;
			this.GroupBox4.Text = "&Discover";
			this.choDis.Location = new System.Drawing.Point(8, 104);
			this.choDis.Name = "choDis";
			this.choDis.Size = new System.Drawing.Size(216, 24);
			this.choDis.TabIndex = 34;
			this.choDis.Text = "Is Open CashierBox";
			this.chDis.BackColor = System.Drawing.Color.Azure;
			this.chDis.Image = (System.Drawing.Image)resources.GetObject("chDis.Image");
			this.chDis.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chDis.Location = new System.Drawing.Point(8, 24);
			this.chDis.Name = "chDis";
			this.chDis.Size = new System.Drawing.Size(184, 64);
			this.chDis.TabIndex = 32;
			this.chDis.Text = "Enable";
			this.chDis.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chDis.UseVisualStyleBackColor = false;
			this.GroupBox5.Controls.Add(this.choCheck);
			this.GroupBox5.Controls.Add(this.chCheck);
			this.GroupBox5.Location = new System.Drawing.Point(80, 172);
			this.GroupBox5.Name = "GroupBox5";
			this.GroupBox5.Size = new System.Drawing.Size(200, 160);
			this.GroupBox5.TabIndex = 49;
			this.GroupBox5.TabStop = false;
			this.GroupBox5.Text = "Check";
			this.GroupBox5.Enter += new System.EventHandler(this.GroupBox5_Enter);
			this.choCheck.Location = new System.Drawing.Point(8, 112);
			this.choCheck.Name = "choCheck";
			this.choCheck.Size = new System.Drawing.Size(216, 24);
			this.choCheck.TabIndex = 34;
			this.choCheck.Text = "Is Open CashierBox";
			this.chCheck.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.chCheck.Image = (System.Drawing.Image)resources.GetObject("chCheck.Image");
			this.chCheck.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chCheck.Location = new System.Drawing.Point(8, 24);
			this.chCheck.Name = "chCheck";
			this.chCheck.Size = new System.Drawing.Size(184, 64);
			this.chCheck.TabIndex = 32;
			this.chCheck.Text = "Enable";
			this.chCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chCheck.UseVisualStyleBackColor = false;
			this.GroupBox6.Controls.Add(this.choAtm);
			this.GroupBox6.Controls.Add(this.chAtm);
			this.GroupBox6.Location = new System.Drawing.Point(304, 172);
			this.GroupBox6.Name = "GroupBox6";
			this.GroupBox6.Size = new System.Drawing.Size(200, 160);
			this.GroupBox6.TabIndex = 50;
			this.GroupBox6.TabStop = false;
			this.GroupBox6.Text = "ATM/Debit";
			this.choAtm.Location = new System.Drawing.Point(8, 112);
			this.choAtm.Name = "choAtm";
			this.choAtm.Size = new System.Drawing.Size(216, 24);
			this.choAtm.TabIndex = 34;
			this.choAtm.Text = "Is Open CashierBox";
			this.chAtm.BackColor = System.Drawing.Color.NavajoWhite;
			this.chAtm.Image = (System.Drawing.Image)resources.GetObject("chAtm.Image");
			this.chAtm.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chAtm.Location = new System.Drawing.Point(8, 24);
			this.chAtm.Name = "chAtm";
			this.chAtm.Size = new System.Drawing.Size(184, 64);
			this.chAtm.TabIndex = 32;
			this.chAtm.Text = "Enable";
			this.chAtm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chAtm.UseVisualStyleBackColor = false;
			this.GroupBox7.Controls.Add(this.choDiner);
			this.GroupBox7.Controls.Add(this.chDiner);
			this.GroupBox7.Location = new System.Drawing.Point(528, 172);
			this.GroupBox7.Name = "GroupBox7";
			this.GroupBox7.Size = new System.Drawing.Size(200, 160);
			this.GroupBox7.TabIndex = 51;
			this.GroupBox7.TabStop = false;
			this.GroupBox7.Text = "Diners Club";
			this.choDiner.Location = new System.Drawing.Point(8, 112);
			this.choDiner.Name = "choDiner";
			this.choDiner.Size = new System.Drawing.Size(216, 24);
			this.choDiner.TabIndex = 34;
			this.choDiner.Text = "Is Open CashierBox";
			this.chDiner.BackColor = System.Drawing.Color.SeaShell;
			this.chDiner.Image = (System.Drawing.Image)resources.GetObject("chDiner.Image");
			this.chDiner.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chDiner.Location = new System.Drawing.Point(8, 24);
			this.chDiner.Name = "chDiner";
			this.chDiner.Size = new System.Drawing.Size(184, 64);
			this.chDiner.TabIndex = 32;
			this.chDiner.Text = "Enable";
			this.chDiner.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chDiner.UseVisualStyleBackColor = false;
			this.GroupBox8.Controls.Add(this.choGift);
			this.GroupBox8.Controls.Add(this.chGift);
			this.GroupBox8.Location = new System.Drawing.Point(752, 172);
			this.GroupBox8.Name = "GroupBox8";
			this.GroupBox8.Size = new System.Drawing.Size(200, 160);
			this.GroupBox8.TabIndex = 52;
			this.GroupBox8.TabStop = false;
			this.GroupBox8.Text = "GiftCard";
			this.choGift.Location = new System.Drawing.Point(8, 112);
			this.choGift.Name = "choGift";
			this.choGift.Size = new System.Drawing.Size(216, 24);
			this.choGift.TabIndex = 34;
			this.choGift.Text = "Is Open CashierBox";
			this.chGift.BackColor = System.Drawing.Color.DarkOrange;
			this.chGift.Image = (System.Drawing.Image)resources.GetObject("chGift.Image");
			this.chGift.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chGift.Location = new System.Drawing.Point(8, 24);
			this.chGift.Name = "chGift";
			this.chGift.Size = new System.Drawing.Size(184, 64);
			this.chGift.TabIndex = 32;
			this.chGift.Text = "Enable";
			this.chGift.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chGift.UseVisualStyleBackColor = false;
			this.GroupBox9.Controls.Add(this.choCom);
			this.GroupBox9.Controls.Add(this.chCom);
			this.GroupBox9.Location = new System.Drawing.Point(80, 337);
			this.GroupBox9.Name = "GroupBox9";
			this.GroupBox9.Size = new System.Drawing.Size(200, 160);
			this.GroupBox9.TabIndex = 53;
			this.GroupBox9.TabStop = false;
			this.GroupBox9.Text = "Complimentary";
			this.choCom.Location = new System.Drawing.Point(8, 112);
			this.choCom.Name = "choCom";
			this.choCom.Size = new System.Drawing.Size(216, 24);
			this.choCom.TabIndex = 34;
			this.choCom.Text = "Is Open CashierBox";
			this.chCom.BackColor = System.Drawing.Color.Lime;
			this.chCom.Image = (System.Drawing.Image)resources.GetObject("chCom.Image");
			this.chCom.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chCom.Location = new System.Drawing.Point(8, 24);
			this.chCom.Name = "chCom";
			this.chCom.Size = new System.Drawing.Size(184, 64);
			this.chCom.TabIndex = 32;
			this.chCom.Text = "Enable";
			this.chCom.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chCom.UseVisualStyleBackColor = false;
			this.GroupBox10.Controls.Add(this.choCarte);
			this.GroupBox10.Controls.Add(this.chCarte);
			this.GroupBox10.Location = new System.Drawing.Point(304, 337);
			this.GroupBox10.Name = "GroupBox10";
			this.GroupBox10.Size = new System.Drawing.Size(200, 160);
			this.GroupBox10.TabIndex = 54;
			this.GroupBox10.TabStop = false;
			this.GroupBox10.Text = "Carte Blanche";
			this.choCarte.Location = new System.Drawing.Point(8, 112);
			this.choCarte.Name = "choCarte";
			this.choCarte.Size = new System.Drawing.Size(216, 24);
			this.choCarte.TabIndex = 34;
			this.choCarte.Text = "Is Open CashierBox";
			this.chCarte.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.chCarte.Image = (System.Drawing.Image)resources.GetObject("chCarte.Image");
			this.chCarte.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chCarte.Location = new System.Drawing.Point(8, 24);
			this.chCarte.Name = "chCarte";
			this.chCarte.Size = new System.Drawing.Size(184, 64);
			this.chCarte.TabIndex = 32;
			this.chCarte.Text = "Enable";
			this.chCarte.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chCarte.UseVisualStyleBackColor = false;
			this.GroupBox11.Controls.Add(this.choAcct);
			this.GroupBox11.Controls.Add(this.chAcct);
			this.GroupBox11.Location = new System.Drawing.Point(536, 337);
			this.GroupBox11.Name = "GroupBox11";
			this.GroupBox11.Size = new System.Drawing.Size(200, 160);
			this.GroupBox11.TabIndex = 55;
			this.GroupBox11.TabStop = false;
			this.GroupBox11.Text = "House Acct";
			this.choAcct.Location = new System.Drawing.Point(8, 112);
			this.choAcct.Name = "choAcct";
			this.choAcct.Size = new System.Drawing.Size(216, 24);
			this.choAcct.TabIndex = 34;
			this.choAcct.Text = "Is Open CashierBox";
			this.chAcct.BackColor = System.Drawing.Color.Cornsilk;
			this.chAcct.Image = (System.Drawing.Image)resources.GetObject("chAcct.Image");
			this.chAcct.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chAcct.Location = new System.Drawing.Point(8, 24);
			this.chAcct.Name = "chAcct";
			this.chAcct.Size = new System.Drawing.Size(184, 72);
			this.chAcct.TabIndex = 32;
			this.chAcct.Text = "Enable";
			this.chAcct.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chAcct.UseVisualStyleBackColor = false;
			this.GroupBox12.Controls.Add(this.choCash);
			this.GroupBox12.Controls.Add(this.chCash);
			this.GroupBox12.Location = new System.Drawing.Point(760, 337);
			this.GroupBox12.Name = "GroupBox12";
			this.GroupBox12.Size = new System.Drawing.Size(200, 160);
			this.GroupBox12.TabIndex = 56;
			this.GroupBox12.TabStop = false;
			this.GroupBox12.Text = "Cash";
			this.choCash.Location = new System.Drawing.Point(8, 112);
			this.choCash.Name = "choCash";
			this.choCash.Size = new System.Drawing.Size(216, 24);
			this.choCash.TabIndex = 34;
			this.choCash.Text = "Is Open CashierBox";
			this.chCash.BackColor = System.Drawing.Color.Cornsilk;
			this.chCash.Checked = true;
			this.chCash.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chCash.Image = (System.Drawing.Image)resources.GetObject("chCash.Image");
			this.chCash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chCash.Location = new System.Drawing.Point(8, 24);
			this.chCash.Name = "chCash";
			this.chCash.Size = new System.Drawing.Size(184, 72);
			this.chCash.TabIndex = 32;
			this.chCash.Text = "Enable";
			this.chCash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chCash.UseVisualStyleBackColor = false;
			this.bnconfirm.BackColor = System.Drawing.Color.Yellow;
			this.bnconfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnconfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnconfirm.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnconfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnconfirm.Location = new System.Drawing.Point(272, 677);
			this.bnconfirm.Name = "bnconfirm";
			this.bnconfirm.Size = new System.Drawing.Size(176, 64);
			this.bnconfirm.TabIndex = 57;
			this.bnconfirm.Text = "Save";
			this.bnconfirm.UseVisualStyleBackColor = false;
			this.bnconfirm.Click += new System.EventHandler(bnconfirm_Click);
			this.Button22.BackColor = System.Drawing.Color.Orange;
			this.Button22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Button22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.Button22.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Button22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Button22.Location = new System.Drawing.Point(568, 685);
			this.Button22.Name = "Button22";
			this.Button22.Size = new System.Drawing.Size(168, 56);
			this.Button22.TabIndex = 58;
			this.Button22.Text = "Cance&l";
			this.Button22.UseVisualStyleBackColor = false;
			this.Button22.Click += new System.EventHandler(Button22_Click);
			this.groupBox13.Controls.Add(this.choGrub);
			this.groupBox13.Controls.Add(this.chGrub);
			this.groupBox13.Location = new System.Drawing.Point(80, 500);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(200, 160);
			this.groupBox13.TabIndex = 61;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Grub Hub";
			this.groupBox13.Visible = false;
			this.choGrub.Location = new System.Drawing.Point(8, 112);
			this.choGrub.Name = "choGrub";
			this.choGrub.Size = new System.Drawing.Size(216, 24);
			this.choGrub.TabIndex = 34;
			this.choGrub.Text = "Is Open CashierBox";
			this.chGrub.BackColor = System.Drawing.Color.Cornsilk;
			this.chGrub.Image = (System.Drawing.Image)resources.GetObject("chGrub.Image");
			this.chGrub.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chGrub.Location = new System.Drawing.Point(8, 24);
			this.chGrub.Name = "chGrub";
			this.chGrub.Size = new System.Drawing.Size(184, 72);
			this.chGrub.TabIndex = 32;
			this.chGrub.Text = "Enable";
			this.chGrub.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chGrub.UseVisualStyleBackColor = false;
			this.groupBox14.Controls.Add(this.choUber);
			this.groupBox14.Controls.Add(this.chUber);
			this.groupBox14.Location = new System.Drawing.Point(304, 500);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(200, 160);
			this.groupBox14.TabIndex = 60;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Uber Eats";
			this.groupBox14.Visible = false;
			this.choUber.Location = new System.Drawing.Point(8, 112);
			this.choUber.Name = "choUber";
			this.choUber.Size = new System.Drawing.Size(216, 24);
			this.choUber.TabIndex = 34;
			this.choUber.Text = "Is Open CashierBox";
			this.chUber.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.chUber.Image = (System.Drawing.Image)resources.GetObject("chUber.Image");
			this.chUber.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chUber.Location = new System.Drawing.Point(8, 24);
			this.chUber.Name = "chUber";
			this.chUber.Size = new System.Drawing.Size(184, 64);
			this.chUber.TabIndex = 32;
			this.chUber.Text = "Enable";
			this.chUber.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chUber.UseVisualStyleBackColor = false;
			this.groupBox15.Controls.Add(this.choDoordash);
			this.groupBox15.Controls.Add(this.chDoordash);
			this.groupBox15.Location = new System.Drawing.Point(536, 500);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(200, 160);
			this.groupBox15.TabIndex = 59;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Doordash";
			this.groupBox15.Visible = false;
			this.choDoordash.Location = new System.Drawing.Point(8, 112);
			this.choDoordash.Name = "choDoordash";
			this.choDoordash.Size = new System.Drawing.Size(216, 24);
			this.choDoordash.TabIndex = 34;
			this.choDoordash.Text = "Is Open CashierBox";
			this.chDoordash.BackColor = System.Drawing.Color.Lime;
			this.chDoordash.Image = (System.Drawing.Image)resources.GetObject("chDoordash.Image");
			this.chDoordash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chDoordash.Location = new System.Drawing.Point(8, 24);
			this.chDoordash.Name = "chDoordash";
			this.chDoordash.Size = new System.Drawing.Size(184, 64);
			this.chDoordash.TabIndex = 32;
			this.chDoordash.Text = "Enable";
			this.chDoordash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chDoordash.UseVisualStyleBackColor = false;
			this.groupBox16.Controls.Add(this.choPostMate);
			this.groupBox16.Controls.Add(this.chPostMate);
			this.groupBox16.Location = new System.Drawing.Point(760, 503);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(200, 160);
			this.groupBox16.TabIndex = 62;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "PostMate";
			this.groupBox16.Visible = false;
			this.choPostMate.Location = new System.Drawing.Point(8, 112);
			this.choPostMate.Name = "choPostMate";
			this.choPostMate.Size = new System.Drawing.Size(216, 24);
			this.choPostMate.TabIndex = 34;
			this.choPostMate.Text = "Is Open CashierBox";
			this.chPostMate.BackColor = System.Drawing.Color.Pink;
			this.chPostMate.Image = (System.Drawing.Image)resources.GetObject("chPostMate.Image");
			this.chPostMate.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.chPostMate.Location = new System.Drawing.Point(8, 24);
			this.chPostMate.Name = "chPostMate";
			this.chPostMate.Size = new System.Drawing.Size(184, 64);
			this.chPostMate.TabIndex = 32;
			this.chPostMate.Text = "Enable";
			this.chPostMate.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.chPostMate.UseVisualStyleBackColor = false;
			base.AutoScaleBaseSize = new System.Drawing.Size(9, 22);
			base.ClientSize = new System.Drawing.Size(1024, 768);
			base.ControlBox = false;
			base.Controls.Add(this.groupBox16);
			base.Controls.Add(this.groupBox13);
			base.Controls.Add(this.groupBox14);
			base.Controls.Add(this.groupBox15);
			base.Controls.Add(this.bnconfirm);
			base.Controls.Add(this.Button22);
			base.Controls.Add(this.GroupBox12);
			base.Controls.Add(this.GroupBox11);
			base.Controls.Add(this.GroupBox10);
			base.Controls.Add(this.GroupBox9);
			base.Controls.Add(this.GroupBox8);
			base.Controls.Add(this.GroupBox7);
			base.Controls.Add(this.GroupBox6);
			base.Controls.Add(this.GroupBox5);
			base.Controls.Add(this.GroupBox4);
			base.Controls.Add(this.GroupBox3);
			base.Controls.Add(this.GroupBox2);
			base.Controls.Add(this.GroupBox1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmSelectPayType";
			this.Text = "frmSelectPayType";
			base.Load += new System.EventHandler(frmSelectPayType_Load);
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.GroupBox4.ResumeLayout(false);
			this.GroupBox5.ResumeLayout(false);
			this.GroupBox6.ResumeLayout(false);
			this.GroupBox7.ResumeLayout(false);
			this.GroupBox8.ResumeLayout(false);
			this.GroupBox9.ResumeLayout(false);
			this.GroupBox10.ResumeLayout(false);
			this.GroupBox11.ResumeLayout(false);
			this.GroupBox12.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox15.ResumeLayout(false);
			this.groupBox16.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private void GroupBox5_Enter(object sender, System.EventArgs e)
		{
		}

		private void Button22_Click(object sender, System.EventArgs e)
		{
			// Closes the screen without saving. Edits made to the boxes are dropped.
			Dispose();
		}

		/// <summary>
		/// Core rows are read with no error handling, in the order chVisa through chCash, then
		/// choVisa through choCash. If one read fails, the handler stops there, and every box after
		/// it keeps its designer value. For example, a missing "Gift" row leaves chGift through
		/// choCash as built, with chCash checked and the rest unchecked, and the delivery groups
		/// stay hidden.
		/// </summary>
		private void frmSelectPayType_Load(object sender, System.EventArgs e)
		{
			System.Data.DataTable dataTable;
			System.Data.DataSet dataSet = new System.Data.DataSet("setting");
			// If the settings data has no "mypaytable" table, dataTable is null and the next lines
			// throw.
			CommonBase.GlobalFunctions.SafeSettingXmlRead(dataSet);
			dataTable = dataSet.Tables["mypaytable"];
			// Rows.Find needs a primary key. Setting one on "name" throws if two rows share a
			// name.
			dataTable.PrimaryKey = new System.Data.DataColumn[1] { dataTable.Columns["name"] };
			// A missing row makes Find return null and the indexer throw, so every core row must
			// exist. Each "val" must also convert to a boolean, for example "True" or "false".
			chVisa.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Visa")["val"]);
			chMast.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Mast")["val"]);
			chAE.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("AE")["val"]);
			chDis.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Dis")["val"]);
			chCheck.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Check")["val"]);
			chAtm.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("ATM")["val"]);
			chDiner.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Diner")["val"]);
			chGift.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Gift")["val"]);
			chCom.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Com")["val"]);
			chCarte.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Carte")["val"]);
			chAcct.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Acct")["val"]);
			chCash.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Cash")["val"]);
			choVisa.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenVisa")["val"]);
			choMast.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenMast")["val"]);
			choAE.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenAE")["val"]);
			choDis.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenDis")["val"]);
			choCheck.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenCheck")["val"]);
			choAtm.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenATM")["val"]);
			choDiner.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenDiner")["val"]);
			choGift.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenGift")["val"]);
			choCom.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenCom")["val"]);
			choCarte.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenCarte")["val"]);
			choAcct.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenAcct")["val"]);
			choCash.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenCash")["val"]);
			// Each group is made visible before its rows are read. If "Grub" is missing,
			// groupBox13 shows unchecked boxes, and the exception is swallowed here. Each platform
			// is read in its own block, so the others still load.
			try
			{
				// Save reads the flag again. The group shown here and the rows written there agree
				// only if the flag stays the same while the form is open.
				if (CommonBase.CNN.EnablePayTypeGrubHub)
				{
					groupBox13.Visible = true;
					// If "Grub" exists but "OpenGrub" does not, chGrub is already set when the
					// second read throws. choGrub then stays unchecked while the group is still
					// shown.
					chGrub.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Grub")["val"]);
					choGrub.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenGrub")["val"]);
				}
			}
			catch
			{
			}
			try
			{
				// Uber Eats follows the same pattern with the rows "Uber" and "OpenUber", in
				// groupBox14.
				if (CommonBase.CNN.EnablePayTypeUberEats)
				{
					groupBox14.Visible = true;
					chUber.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Uber")["val"]);
					choUber.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenUber")["val"]);
				}
			}
			catch
			{
			}
			try
			{
				// Doordash uses the rows "Doordash" and "OpenDoordash", in groupBox15.
				if (CommonBase.CNN.EnablePayTypeDoordash)
				{
					groupBox15.Visible = true;
					chDoordash.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("Doordash")["val"]);
					choDoordash.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenDoordash")["val"]);
				}
			}
			catch
			{
			}
			try
			{
				// PostMate uses the rows "PostMate" and "OpenPostMate", in groupBox16.
				if (CommonBase.CNN.EnablePayTypePostMate)
				{
					groupBox16.Visible = true;
					chPostMate.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("PostMate")["val"]);
					choPostMate.Checked = System.Convert.ToBoolean(dataTable.Rows.Find("OpenPostMate")["val"]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the box states to the settings. A missing table, a duplicate name or a missing
		/// row throws before SafeSettingXmlWrite is called, so the stored settings stay as they
		/// were and the form stays open. The boxes of a hidden delivery group are never read here.
		/// </summary>
		private void bnconfirm_Click(object sender, System.EventArgs e)
		{
			System.Data.DataTable dataTable;
			System.Data.DataSet dataSet = new System.Data.DataSet("setting");
			// The file is read again rather than reusing what Load read. Only the rows set below
			// change, and everything else in the file is written back as read.
			CommonBase.GlobalFunctions.SafeSettingXmlRead(dataSet);
			dataTable = dataSet.Tables["mypaytable"];
			dataTable.PrimaryKey = new System.Data.DataColumn[1] { dataTable.Columns["name"] };
			// Each "val" receives a bool, which Load turns back into a box state with
			// Convert.ToBoolean the next time the form opens.
			dataTable.Rows.Find("Visa")["val"] = chVisa.Checked;
			dataTable.Rows.Find("Mast")["val"] = chMast.Checked;
			dataTable.Rows.Find("AE")["val"] = chAE.Checked;
			dataTable.Rows.Find("Dis")["val"] = chDis.Checked;
			dataTable.Rows.Find("Check")["val"] = chCheck.Checked;
			dataTable.Rows.Find("ATM")["val"] = chAtm.Checked;
			dataTable.Rows.Find("Diner")["val"] = chDiner.Checked;
			dataTable.Rows.Find("Gift")["val"] = chGift.Checked;
			dataTable.Rows.Find("Com")["val"] = chCom.Checked;
			dataTable.Rows.Find("Carte")["val"] = chCarte.Checked;
			dataTable.Rows.Find("Acct")["val"] = chAcct.Checked;
			dataTable.Rows.Find("Cash")["val"] = chCash.Checked;
			dataTable.Rows.Find("OpenVisa")["val"] = choVisa.Checked;
			dataTable.Rows.Find("OpenMast")["val"] = choMast.Checked;
			dataTable.Rows.Find("OpenAE")["val"] = choAE.Checked;
			dataTable.Rows.Find("OpenDis")["val"] = choDis.Checked;
			dataTable.Rows.Find("OpenCheck")["val"] = choCheck.Checked;
			dataTable.Rows.Find("OpenATM")["val"] = choAtm.Checked;
			dataTable.Rows.Find("OpenDiner")["val"] = choDiner.Checked;
			dataTable.Rows.Find("OpenGift")["val"] = choGift.Checked;
			dataTable.Rows.Find("OpenCom")["val"] = choCom.Checked;
			dataTable.Rows.Find("OpenCarte")["val"] = choCarte.Checked;
			dataTable.Rows.Find("OpenAcct")["val"] = choAcct.Checked;
			dataTable.Rows.Find("OpenCash")["val"] = choCash.Checked;
			// Delivery rows are written only while their flag is on. Otherwise the stored values
			// stay untouched. Here, unlike in Load, a missing row throws before anything is
			// written.
			if (CommonBase.CNN.EnablePayTypeGrubHub)
			{
				dataTable.Rows.Find("Grub")["val"] = chGrub.Checked;
				dataTable.Rows.Find("OpenGrub")["val"] = choGrub.Checked;
			}
			if (CommonBase.CNN.EnablePayTypeUberEats)
			{
				dataTable.Rows.Find("Uber")["val"] = chUber.Checked;
				dataTable.Rows.Find("OpenUber")["val"] = choUber.Checked;
			}
			if (CommonBase.CNN.EnablePayTypeDoordash)
			{
				dataTable.Rows.Find("Doordash")["val"] = chDoordash.Checked;
				dataTable.Rows.Find("OpenDoordash")["val"] = choDoordash.Checked;
			}
			if (CommonBase.CNN.EnablePayTypePostMate)
			{
				dataTable.Rows.Find("PostMate")["val"] = chPostMate.Checked;
				dataTable.Rows.Find("OpenPostMate")["val"] = choPostMate.Checked;
			}
			// This marks the edited rows as unchanged before the data set is passed to the writer.
			dataTable.AcceptChanges();
			CommonBase.GlobalFunctions.SafeSettingXmlWrite(dataSet, false);
			// Close runs only after the write returns, so a failed write leaves the form open with
			// the user's choices still set.
			Close();
		}
	}
}

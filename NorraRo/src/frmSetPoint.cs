/*
 * Lets a cashier choose how many loyalty points to redeem against an order. The constructor stores
 * the card, point balance, order total, order id and the discount already given. Load fills the
 * labels and reads the preset values from the buffetconfig table. The keypad, the preset buttons
 * and the Input box each send a value to quickinput, which stores it in disamount, sets status and
 * closes the dialog. Cancel leaves status false, and VIP Dish opens frmVIPDish and adds its amount
 * to the running discount. The caller reads exitstatus and getamount once the dialog has ended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

// 20250919-頁面加入dish消費以及點數使用功能//20260113 上限從最大點數改為實際點數
namespace NorraRo
{
	/// <summary>
	/// Dialog that picks how many loyalty points to redeem. Every path checks two caps in turn: the
	/// card's points, held in label2, then the order total in quickinput.
	/// </summary>
	public class frmSetPoint : Form
	{
		/// <summary>
		/// Card number shown in label1 and passed on to frmVIPDish.
		/// </summary>
		private string cardno = "";

		/// <summary>
		/// Point balance; Load copies it into the title and label2, and the click handlers parse
		/// label2 back as the point cap.
		/// </summary>
		private double total = 0.0;

		/// <summary>
		/// Used for the hidden label3 through CNN.getTodaysID and passed on to frmVIPDish.
		/// </summary>
		protected int OrderID = 0;

		/// <summary>
		/// Starts as the discount passed in, grows with each VIP Dish amount, and is replaced by
		/// quickinput when an amount is accepted.
		/// </summary>
		private double disamount;

		public double totalAmountwithTax = 0.0;

		/// <summary>
		/// Order total that quickinput uses as its upper bound.
		/// </summary>
		private double totalamount;

		public double inputAmount = 0.0;

		/// <summary>
		/// Stays false until quickinput accepts an amount.
		/// </summary>
		public bool status = false;

		private TextBox TB_DisNum;

		private Button btn_Input;

		private Button bnEnpty;

		private Button bn30off;

		private Button bnback;

		private Button bn25off;

		private Button bn20off;

		private Button bn15off;

		private Button bn10off;

		private Label label2;

		internal GroupBox groupBox3;

		private Label label1;

		internal GroupBox GroupBox2;

		private Button bn5off;

		private Button bnCancel;

		private Button bn2off;

		private Button bn1off;

		private GroupBox GroupBox1;

		private Button bnC;

		private GroupBox DisBox;

		private Button bn0;

		private Button bn3;

		private Button bn2;

		private Button bn1;

		private Button bn5;

		private Button bn4;

		private Button bn8;

		private Button bn7;

		private Button bn6;

		private Button bn9;

		private TextBox txtInput;

		private Button bnOK;

		private System.ComponentModel.IContainer components = null;

		private Label label3;

		private Button button2;

		public double getamount => disamount;

		public bool exitstatus => status;

		/// <summary>
		/// total is the card's usable points, tamount is the order total, and dis_amount is the
		/// discount already applied.
		/// </summary>
		public frmSetPoint(string cardno, double total, double tamount, int order_id, double dis_amount)
		{
			InitializeComponent();
			this.cardno = cardno;
			this.total = total;
			totalamount = tamount;
			OrderID = order_id;
			disamount = dis_amount;
		}

		private void addinput(string num)
		{
			txtInput.Text += num;
		}

		/// <summary>
		/// Appends the digit as text, so pressing 1 then 2 gives "12"; there is no length limit,
		/// and the number is only parsed at OK.
		/// </summary>
		private void addinput(int num)
		{
			txtInput.Text += (num).ToString();
		}

		private void bnCancel_Click(object sender, EventArgs e)
		{
			// With status false the caller applies nothing, whatever disamount holds at this
			// point.
			status = false;
			this.Hide();
		}

		/// <summary>
		/// The order-total cap. status is set to true only here, after the amount passes both caps.
		/// </summary>
		private void quickinput(double amount)
		{
			// An amount equal to the total passes. With a total of 80, an amount of 100 shows the
			// message and leaves the dialog open with disamount unchanged.
			if (amount > totalamount)
			{
				MessageBox.Show("Discount value cannot exceed total amount");
			}
			else
			{
				disamount = amount;
				status = true;
				this.Close();
			}
		}
		private double subStrToDouble(string priceStr)
		{
			// Drops the leading "-" that Load puts on each preset button, so "-15" becomes 15.
			return Convert.ToDouble(priceStr.Substring(1, priceStr.Length - 1));
		}

		private void bn5_Click(object sender, EventArgs e)
		{
			addinput(5);
		}

		private void bn6_Click(object sender, EventArgs e)
		{
			addinput(6);
		}

		private void bn7_Click(object sender, EventArgs e)
		{
			addinput(7);
		}

		private void bn8_Click(object sender, EventArgs e)
		{
			addinput(8);
		}

		private void bn9_Click(object sender, EventArgs e)
		{
			addinput(9);
		}

		private void bn0_Click(object sender, EventArgs e)
		{
			addinput(0);
		}

		private void bn1_Click(object sender, EventArgs e)
		{
			addinput(1);
		}

		private void bn2_Click(object sender, EventArgs e)
		{
			addinput(2);
		}

		private void bn3_Click(object sender, EventArgs e)
		{
			addinput(3);
		}

		private void bn4_Click(object sender, EventArgs e)
		{
			addinput(4);
		}

		private void bnback_Click(object sender, EventArgs e)
		{
			// Backspace does nothing when the box is empty.
			int b = txtInput.Text.Length;
			if (b > 0)
			{
				txtInput.Text = txtInput.Text.Remove(b - 1, 1);
			}
		}

		private void bnC_Click(object sender, EventArgs e)
		{
			txtInput.Clear();
		}

		private void bnOK_Click(object sender, EventArgs e)
		{
			try
			{
				// An empty box leaves the dialog open and shows no message.
				if (txtInput.Text == string.Empty)
				{
					return;
				}
				// label2 holds the point balance only after Load has run. Parsing it here ties the
				// cap to what is shown on screen.
				if (double.Parse(txtInput.Text) <= double.Parse(label2.Text))
				{
					// With label2 at "50", an input of "30" reaches quickinput. An input of "60"
					// takes the else branch and clears the box.
					quickinput(double.Parse(txtInput.Text));
				}
				else
				{
					MessageBox.Show("Total Point less then your input");
					txtInput.Clear();
					return;
				}
			}
			catch (Exception)
			{
				// Reached when double.Parse fails on the keypad text or on label2, for example an
				// input of ".".
				MessageBox.Show("Not a valid Input");
				txtInput.Clear();
			}
		}

		private void btn_Input_Click(object sender, EventArgs e)
		{
			if (TB_DisNum.Text == string.Empty) return;
			double inputVal;
			// TryParse rejects non-numeric text before the Convert calls below, which would throw
			// on it.
			if (!double.TryParse(TB_DisNum.Text, out inputVal))
			{
				MessageBox.Show("Not a valid Input");
				return;
			}
			if (Convert.ToDouble(TB_DisNum.Text.ToString()) <= double.Parse(label2.Text))
			{
				quickinput(Convert.ToDouble(TB_DisNum.Text.ToString()));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn1off_Click(object sender, EventArgs e)
		{
			// Each preset handler works the same way with its own button. A label of "-10" becomes
			// 10, is checked against the point balance, then against the order total in
			// quickinput.
			if (subStrToDouble(bn1off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn1off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn2off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn2off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn2off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn5off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn5off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn5off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn10off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn10off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn10off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn15off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn15off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn15off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn20off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn20off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn20off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn25off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn25off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn25off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bn30off_Click(object sender, EventArgs e)
		{
			if (subStrToDouble(bn30off.Text) <= double.Parse(label2.Text))
			{
				quickinput(subStrToDouble(bn30off.Text));
			}
			else
			{
				MessageBox.Show("Total Point less then your input");
				txtInput.Clear();
			}
		}

		private void bnEnpty_Click(object sender, EventArgs e)
		{
			// Resets only the free-entry box beside Input. The keypad box is left as it is.
			TB_DisNum.Text = "0";
		}

		private void frmSetPoint_Load(object sender, EventArgs e)
		{
			// Only these three captions go through CNN.funcLang; digits and preset labels stay as
			// they are.
			btn_Input.Text = CNN.funcLang("Input");
			bnOK.Text = CNN.funcLang("OK");
			bnCancel.Text = CNN.funcLang("Cancel");
			this.Text = "Total Point Amount is: " + this.total.ToString();//20260113 加入實際點數
			label1.Text = cardno;
			label2.Text = this.total.ToString();//20260113 加入實際點數
			// label3 is hidden in the designer, so this ID is held on the form but not shown.
			label3.Text = CNN.getTodaysID(OrderID).ToString();
			// The keypad starts with the existing discount, whole part only: 12.75 shows as "12".
			txtInput.Text = Math.Truncate(disamount).ToString();
			this.Visible = true;


			MyDBC l_mysql = new MyDBC();
			string my_str;
			DataTable disRecord = new DataTable();
			// The query has no ORDER BY, so which value lands on which preset follows the order in
			// which the database returns the rows.
			my_str = "SELECT * FROM buffetconfig  where name = 'DISCOUNT_BTN';";
			l_mysql.TableFill(l_mysql.Mysqlconn, my_str, ref disRecord);
			// The connection is closed and disposed as soon as the table is filled, and nothing
			// else here uses it.
			l_mysql.Mysqlconn.Close();
			l_mysql.Mysqlconn.Dispose();
			l_mysql = null;
			// Rows 0 to 7 are read by position onto the eight presets; a preset with no row, and
			// every preset when there are no rows, keeps its designer label.
			if (disRecord.Rows.Count > 0)
			{
				// The "-" is added so that subStrToDouble can strip it again: a configvalue of
				// "12" shows as "-12" and is read back as 12.
				bn1off.Text = "-" + disRecord.Rows[0]["configvalue"].ToString();
				if (disRecord.Rows.Count > 1) bn2off.Text = "-" + disRecord.Rows[1]["configvalue"].ToString();
				if (disRecord.Rows.Count > 2) bn5off.Text = "-" + disRecord.Rows[2]["configvalue"].ToString();
				if (disRecord.Rows.Count > 3) bn10off.Text = "-" + disRecord.Rows[3]["configvalue"].ToString();
				if (disRecord.Rows.Count > 4) bn15off.Text = "-" + disRecord.Rows[4]["configvalue"].ToString();
				if (disRecord.Rows.Count > 5) bn20off.Text = "-" + disRecord.Rows[5]["configvalue"].ToString();
				if (disRecord.Rows.Count > 6) bn25off.Text = "-" + disRecord.Rows[6]["configvalue"].ToString();
				if (disRecord.Rows.Count > 7) bn30off.Text = "-" + disRecord.Rows[7]["configvalue"].ToString();
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
			double getval;

			// disamount changes here even if the dialog is later cancelled, so callers should read
			// exitstatus before getamount.
			frmVIPDish l_frmVIPDish = new frmVIPDish(cardno, total, totalamount, OrderID);
			l_frmVIPDish.Parent = this.Parent;
			l_frmVIPDish.ShowDialog();
			// Read after ShowDialog returns; no status from frmVIPDish is checked before the value
			// is added.
			getval = l_frmVIPDish.getamount;
			// The dish amount adds to the running discount, and the sum is shown in the keypad
			// box. It only becomes final when OK parses that box back into disamount.
			disamount = disamount + getval;
			txtInput.Text = Math.Truncate(disamount).ToString();
			// A form shown with ShowDialog is not disposed when it closes, so it is disposed here
			// after its amount has been read.
			l_frmVIPDish.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// components is only set by designer code that adds container-owned parts; the
			// controls themselves are disposed through base.Dispose.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the keypad, OK and Cancel sit in DisBox, the presets and the
		/// free-entry box sit in "Quick Input", and every Click handler above is wired here.
		/// TB_DisNum starts at "0", and label2 holds placeholder text until Load replaces it.
		/// </summary>
		private void InitializeComponent()
		{
			this.TB_DisNum = new System.Windows.Forms.TextBox();
			this.btn_Input = new System.Windows.Forms.Button();
			this.bnEnpty = new System.Windows.Forms.Button();
			this.bn30off = new System.Windows.Forms.Button();
			this.bnback = new System.Windows.Forms.Button();
			this.bn25off = new System.Windows.Forms.Button();
			this.bn20off = new System.Windows.Forms.Button();
			this.bn15off = new System.Windows.Forms.Button();
			this.bn10off = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.bn5off = new System.Windows.Forms.Button();
			this.bnCancel = new System.Windows.Forms.Button();
			this.bn2off = new System.Windows.Forms.Button();
			this.bn1off = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.bnC = new System.Windows.Forms.Button();
			this.DisBox = new System.Windows.Forms.GroupBox();
			this.bn0 = new System.Windows.Forms.Button();
			this.bn3 = new System.Windows.Forms.Button();
			this.bn2 = new System.Windows.Forms.Button();
			this.bn1 = new System.Windows.Forms.Button();
			this.bnOK = new System.Windows.Forms.Button();
			this.bn5 = new System.Windows.Forms.Button();
			this.bn4 = new System.Windows.Forms.Button();
			this.bn8 = new System.Windows.Forms.Button();
			this.bn7 = new System.Windows.Forms.Button();
			this.bn6 = new System.Windows.Forms.Button();
			this.bn9 = new System.Windows.Forms.Button();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.GroupBox2.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.DisBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// TB_DisNum
			// 
			this.TB_DisNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TB_DisNum.Location = new System.Drawing.Point(20, 291);
			this.TB_DisNum.Name = "TB_DisNum";
			this.TB_DisNum.Size = new System.Drawing.Size(135, 31);
			this.TB_DisNum.TabIndex = 54;
			this.TB_DisNum.Text = "0";
			this.TB_DisNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btn_Input
			// 
			this.btn_Input.BackColor = System.Drawing.Color.BurlyWood;
			this.btn_Input.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btn_Input.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn_Input.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.btn_Input.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btn_Input.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btn_Input.Location = new System.Drawing.Point(174, 272);
			this.btn_Input.Name = "btn_Input";
			this.btn_Input.Size = new System.Drawing.Size(162, 76);
			this.btn_Input.TabIndex = 55;
			this.btn_Input.Text = "&Input";
			this.btn_Input.UseVisualStyleBackColor = false;
			this.btn_Input.Click += new System.EventHandler(this.btn_Input_Click);
			// 
			// bnEnpty
			// 
			this.bnEnpty.BackColor = System.Drawing.Color.BurlyWood;
			this.bnEnpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnEnpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnEnpty.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnEnpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnEnpty.Location = new System.Drawing.Point(230, 186);
			this.bnEnpty.Name = "bnEnpty";
			this.bnEnpty.Size = new System.Drawing.Size(107, 80);
			this.bnEnpty.TabIndex = 53;
			this.bnEnpty.Text = "C";
			this.bnEnpty.UseVisualStyleBackColor = false;
			this.bnEnpty.Click += new System.EventHandler(this.bnEnpty_Click);
			// 
			// bn30off
			// 
			this.bn30off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn30off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn30off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn30off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn30off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn30off.Location = new System.Drawing.Point(118, 186);
			this.bn30off.Name = "bn30off";
			this.bn30off.Size = new System.Drawing.Size(106, 80);
			this.bn30off.TabIndex = 52;
			this.bn30off.Text = "-30";
			this.bn30off.UseVisualStyleBackColor = false;
			this.bn30off.Click += new System.EventHandler(this.bn30off_Click);
			// 
			// bnback
			// 
			this.bnback.BackColor = System.Drawing.Color.BurlyWood;
			this.bnback.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnback.Location = new System.Drawing.Point(123, 321);
			this.bnback.Name = "bnback";
			this.bnback.Size = new System.Drawing.Size(106, 77);
			this.bnback.TabIndex = 37;
			this.bnback.Text = "<-";
			this.bnback.UseVisualStyleBackColor = false;
			this.bnback.Click += new System.EventHandler(this.bnback_Click);
			// 
			// bn25off
			// 
			this.bn25off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn25off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn25off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn25off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn25off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn25off.Location = new System.Drawing.Point(6, 186);
			this.bn25off.Name = "bn25off";
			this.bn25off.Size = new System.Drawing.Size(107, 80);
			this.bn25off.TabIndex = 51;
			this.bn25off.Text = "-25";
			this.bn25off.UseVisualStyleBackColor = false;
			this.bn25off.Click += new System.EventHandler(this.bn25off_Click);
			// 
			// bn20off
			// 
			this.bn20off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn20off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn20off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn20off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn20off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn20off.Location = new System.Drawing.Point(231, 103);
			this.bn20off.Name = "bn20off";
			this.bn20off.Size = new System.Drawing.Size(106, 77);
			this.bn20off.TabIndex = 50;
			this.bn20off.Text = "-20";
			this.bn20off.UseVisualStyleBackColor = false;
			this.bn20off.Click += new System.EventHandler(this.bn20off_Click);
			// 
			// bn15off
			// 
			this.bn15off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn15off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn15off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn15off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn15off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn15off.Location = new System.Drawing.Point(118, 103);
			this.bn15off.Name = "bn15off";
			this.bn15off.Size = new System.Drawing.Size(106, 77);
			this.bn15off.TabIndex = 49;
			this.bn15off.Text = "-15";
			this.bn15off.UseVisualStyleBackColor = false;
			this.bn15off.Click += new System.EventHandler(this.bn15off_Click);
			// 
			// bn10off
			// 
			this.bn10off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn10off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn10off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn10off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn10off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn10off.Location = new System.Drawing.Point(6, 103);
			this.bn10off.Name = "bn10off";
			this.bn10off.Size = new System.Drawing.Size(107, 77);
			this.bn10off.TabIndex = 48;
			this.bn10off.Text = "-10";
			this.bn10off.UseVisualStyleBackColor = false;
			this.bn10off.Click += new System.EventHandler(this.bn10off_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(48, 30);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(51, 20);
			this.label2.TabIndex = 0;
			this.label2.Text = "label2";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox3.Location = new System.Drawing.Point(369, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(336, 66);
			this.groupBox3.TabIndex = 52;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "VIP Card";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(264, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(66, 20);
			this.label3.TabIndex = 1;
			this.label3.Text = "OrderID";
			this.label3.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(48, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(51, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.label2);
			this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GroupBox2.Location = new System.Drawing.Point(369, 73);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(155, 67);
			this.GroupBox2.TabIndex = 51;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Total Point";
			// 
			// bn5off
			// 
			this.bn5off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn5off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn5off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn5off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn5off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn5off.Location = new System.Drawing.Point(230, 20);
			this.bn5off.Name = "bn5off";
			this.bn5off.Size = new System.Drawing.Size(106, 77);
			this.bn5off.TabIndex = 47;
			this.bn5off.Text = "-5";
			this.bn5off.UseVisualStyleBackColor = false;
			this.bn5off.Click += new System.EventHandler(this.bn5off_Click);
			// 
			// bnCancel
			// 
			this.bnCancel.BackColor = System.Drawing.Color.BurlyWood;
			this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnCancel.Location = new System.Drawing.Point(11, 410);
			this.bnCancel.Name = "bnCancel";
			this.bnCancel.Size = new System.Drawing.Size(158, 80);
			this.bnCancel.TabIndex = 50;
			this.bnCancel.Text = "&Cancel";
			this.bnCancel.UseVisualStyleBackColor = false;
			this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
			// 
			// bn2off
			// 
			this.bn2off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn2off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn2off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn2off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn2off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn2off.Location = new System.Drawing.Point(118, 20);
			this.bn2off.Name = "bn2off";
			this.bn2off.Size = new System.Drawing.Size(106, 77);
			this.bn2off.TabIndex = 46;
			this.bn2off.Text = "-2";
			this.bn2off.UseVisualStyleBackColor = false;
			this.bn2off.Click += new System.EventHandler(this.bn2off_Click);
			// 
			// bn1off
			// 
			this.bn1off.BackColor = System.Drawing.Color.BurlyWood;
			this.bn1off.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn1off.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn1off.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn1off.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn1off.Location = new System.Drawing.Point(6, 20);
			this.bn1off.Name = "bn1off";
			this.bn1off.Size = new System.Drawing.Size(107, 77);
			this.bn1off.TabIndex = 45;
			this.bn1off.Text = "-1";
			this.bn1off.UseVisualStyleBackColor = false;
			this.bn1off.Click += new System.EventHandler(this.bn1off_Click);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.btn_Input);
			this.GroupBox1.Controls.Add(this.TB_DisNum);
			this.GroupBox1.Controls.Add(this.bnEnpty);
			this.GroupBox1.Controls.Add(this.bn30off);
			this.GroupBox1.Controls.Add(this.bn25off);
			this.GroupBox1.Controls.Add(this.bn20off);
			this.GroupBox1.Controls.Add(this.bn15off);
			this.GroupBox1.Controls.Add(this.bn10off);
			this.GroupBox1.Controls.Add(this.bn5off);
			this.GroupBox1.Controls.Add(this.bn2off);
			this.GroupBox1.Controls.Add(this.bn1off);
			this.GroupBox1.Location = new System.Drawing.Point(369, 146);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(343, 354);
			this.GroupBox1.TabIndex = 49;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Quick Input";
			// 
			// bnC
			// 
			this.bnC.BackColor = System.Drawing.Color.BurlyWood;
			this.bnC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnC.Location = new System.Drawing.Point(234, 321);
			this.bnC.Name = "bnC";
			this.bnC.Size = new System.Drawing.Size(106, 77);
			this.bnC.TabIndex = 35;
			this.bnC.Text = "C";
			this.bnC.UseVisualStyleBackColor = false;
			this.bnC.Click += new System.EventHandler(this.bnC_Click);
			// 
			// DisBox
			// 
			this.DisBox.Controls.Add(this.bnC);
			this.DisBox.Controls.Add(this.bn0);
			this.DisBox.Controls.Add(this.bn3);
			this.DisBox.Controls.Add(this.bn2);
			this.DisBox.Controls.Add(this.bnCancel);
			this.DisBox.Controls.Add(this.bn1);
			this.DisBox.Controls.Add(this.bnOK);
			this.DisBox.Controls.Add(this.bn5);
			this.DisBox.Controls.Add(this.bn4);
			this.DisBox.Controls.Add(this.bn8);
			this.DisBox.Controls.Add(this.bn7);
			this.DisBox.Controls.Add(this.bn6);
			this.DisBox.Controls.Add(this.bn9);
			this.DisBox.Controls.Add(this.txtInput);
			this.DisBox.Controls.Add(this.bnback);
			this.DisBox.Location = new System.Drawing.Point(10, 4);
			this.DisBox.Name = "DisBox";
			this.DisBox.Size = new System.Drawing.Size(353, 496);
			this.DisBox.TabIndex = 48;
			this.DisBox.TabStop = false;
			this.DisBox.Text = "Discount Point Amount";
			// 
			// bn0
			// 
			this.bn0.BackColor = System.Drawing.Color.BurlyWood;
			this.bn0.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn0.Location = new System.Drawing.Point(11, 321);
			this.bn0.Name = "bn0";
			this.bn0.Size = new System.Drawing.Size(105, 77);
			this.bn0.TabIndex = 33;
			this.bn0.Text = "0";
			this.bn0.UseVisualStyleBackColor = false;
			this.bn0.Click += new System.EventHandler(this.bn0_Click);
			// 
			// bn3
			// 
			this.bn3.BackColor = System.Drawing.Color.BurlyWood;
			this.bn3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn3.Location = new System.Drawing.Point(235, 238);
			this.bn3.Name = "bn3";
			this.bn3.Size = new System.Drawing.Size(106, 77);
			this.bn3.TabIndex = 32;
			this.bn3.Text = "3";
			this.bn3.UseVisualStyleBackColor = false;
			this.bn3.Click += new System.EventHandler(this.bn3_Click);
			// 
			// bn2
			// 
			this.bn2.BackColor = System.Drawing.Color.BurlyWood;
			this.bn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn2.Location = new System.Drawing.Point(123, 238);
			this.bn2.Name = "bn2";
			this.bn2.Size = new System.Drawing.Size(106, 77);
			this.bn2.TabIndex = 31;
			this.bn2.Text = "2";
			this.bn2.UseVisualStyleBackColor = false;
			this.bn2.Click += new System.EventHandler(this.bn2_Click);
			// 
			// bn1
			// 
			this.bn1.BackColor = System.Drawing.Color.BurlyWood;
			this.bn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn1.Location = new System.Drawing.Point(11, 238);
			this.bn1.Name = "bn1";
			this.bn1.Size = new System.Drawing.Size(106, 77);
			this.bn1.TabIndex = 30;
			this.bn1.Text = "1";
			this.bn1.UseVisualStyleBackColor = false;
			this.bn1.Click += new System.EventHandler(this.bn1_Click);
			// 
			// bnOK
			// 
			this.bnOK.BackColor = System.Drawing.Color.BurlyWood;
			this.bnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnOK.Location = new System.Drawing.Point(181, 410);
			this.bnOK.Name = "bnOK";
			this.bnOK.Size = new System.Drawing.Size(159, 80);
			this.bnOK.TabIndex = 36;
			this.bnOK.Text = "O&K";
			this.bnOK.UseVisualStyleBackColor = false;
			this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
			// 
			// bn5
			// 
			this.bn5.BackColor = System.Drawing.Color.BurlyWood;
			this.bn5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn5.Location = new System.Drawing.Point(121, 152);
			this.bn5.Name = "bn5";
			this.bn5.Size = new System.Drawing.Size(105, 77);
			this.bn5.TabIndex = 28;
			this.bn5.Text = "5";
			this.bn5.UseVisualStyleBackColor = false;
			this.bn5.Click += new System.EventHandler(this.bn5_Click);
			// 
			// bn4
			// 
			this.bn4.BackColor = System.Drawing.Color.BurlyWood;
			this.bn4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn4.Location = new System.Drawing.Point(10, 152);
			this.bn4.Name = "bn4";
			this.bn4.Size = new System.Drawing.Size(105, 77);
			this.bn4.TabIndex = 27;
			this.bn4.Text = "4";
			this.bn4.UseVisualStyleBackColor = false;
			this.bn4.Click += new System.EventHandler(this.bn4_Click);
			// 
			// bn8
			// 
			this.bn8.BackColor = System.Drawing.Color.BurlyWood;
			this.bn8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn8.Location = new System.Drawing.Point(123, 69);
			this.bn8.Name = "bn8";
			this.bn8.Size = new System.Drawing.Size(106, 77);
			this.bn8.TabIndex = 25;
			this.bn8.Text = "8";
			this.bn8.UseVisualStyleBackColor = false;
			this.bn8.Click += new System.EventHandler(this.bn8_Click);
			// 
			// bn7
			// 
			this.bn7.BackColor = System.Drawing.Color.BurlyWood;
			this.bn7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn7.Location = new System.Drawing.Point(11, 69);
			this.bn7.Name = "bn7";
			this.bn7.Size = new System.Drawing.Size(106, 77);
			this.bn7.TabIndex = 24;
			this.bn7.Text = "7";
			this.bn7.UseVisualStyleBackColor = false;
			this.bn7.Click += new System.EventHandler(this.bn7_Click);
			// 
			// bn6
			// 
			this.bn6.BackColor = System.Drawing.Color.BurlyWood;
			this.bn6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn6.Location = new System.Drawing.Point(235, 152);
			this.bn6.Name = "bn6";
			this.bn6.Size = new System.Drawing.Size(106, 77);
			this.bn6.TabIndex = 29;
			this.bn6.Text = "6";
			this.bn6.UseVisualStyleBackColor = false;
			this.bn6.Click += new System.EventHandler(this.bn6_Click);
			// 
			// bn9
			// 
			this.bn9.BackColor = System.Drawing.Color.BurlyWood;
			this.bn9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn9.Location = new System.Drawing.Point(235, 69);
			this.bn9.Name = "bn9";
			this.bn9.Size = new System.Drawing.Size(105, 77);
			this.bn9.TabIndex = 26;
			this.bn9.Text = "9";
			this.bn9.UseVisualStyleBackColor = false;
			this.bn9.Click += new System.EventHandler(this.bn9_Click);
			// 
			// txtInput
			// 
			this.txtInput.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtInput.Location = new System.Drawing.Point(11, 20);
			this.txtInput.Name = "txtInput";
			this.txtInput.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtInput.Size = new System.Drawing.Size(329, 32);
			this.txtInput.TabIndex = 38;
			// 
			// button2
			// 
			this.button2.BackColor = System.Drawing.Color.BurlyWood;
			this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
			this.button2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.button2.Location = new System.Drawing.Point(543, 76);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(162, 77);
			this.button2.TabIndex = 51;
			this.button2.Text = "VIP Dish";
			this.button2.UseVisualStyleBackColor = false;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// frmSetPoint
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(731, 511);
			this.ControlBox = false;
			this.Controls.Add(this.button2);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.DisBox);
			this.Name = "frmSetPoint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmSetPoint";
			this.Load += new System.EventHandler(this.frmSetPoint_Load);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox2.PerformLayout();
			this.GroupBox1.ResumeLayout(false);
			this.GroupBox1.PerformLayout();
			this.DisBox.ResumeLayout(false);
			this.DisBox.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}

/*
 * Runs a full-screen cash register for one order at a time: InitDatabase loads or starts an order,
 * and the Load handler then draws its detail rows as buttons in Pnlist. Cashiers key amounts on a
 * keypad that shifts digits in from the right, add open-price lines through AddQuickDish, select
 * rows, and delete or restore them. Paying in cash calls QuickPay, which saves the details with
 * bnSAll_Click, finalises the order row with OutputDB, creates an invoice, prints receipts,
 * unlocks, and resets for a new order. The card path does the same saving, then opens
 * frmCreditCardPayment. All steps share OrderDetailDataTable (with an added "clicked" selection
 * column), CommonBase.CNN.ordertable (whose row 0 is the current order) and the totals that
 * ShowPrice computes.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo {
	public class frmCashRegister : Form {
		private const int listpagesize = 8;
		private static readonly string CRLF = CommonBase.GlobalConstants.CRLF;
		/// <summary>
		/// Detail rows of the current order, loaded by InitDatabase with an extra boolean "clicked"
		/// column; every list, price, delete and save routine reads this table, and ResetAll
		/// empties it after a payment.
		/// </summary>
		private DataTable OrderDetailDataTable = null;
		private DataTable OrderDataTable = null;
		/// <summary>
		/// 0 means the order does not exist in the database yet; bnSAll_Click then creates it and
		/// stores the new id here, ResetAll puts it back to 0, and InitDatabase sets -1 when the
		/// order cannot be opened.
		/// </summary>
		private int OrderID;
		private DataTable InvoiceDataTable = null;
		/// <summary>
		/// Set by AddQuickDish to one more than the indexs of the last row in the default view, so
		/// a new line is numbered after the existing ones.
		/// </summary>
		private int NextIndex;
		private int comboIndex;
		/// <summary>
		/// Its Count is tested by ProcessDetail and used by UpdateRow to pick the comboinfotable
		/// row whose itemcount matches.
		/// </summary>
		private ArrayList comboArray = new ArrayList();
		/// <summary>
		/// Day-level order number, read back from the order row and printed as "Order #" on the
		/// receipt.
		/// </summary>
		internal int TodaysID;
		/// <summary>
		/// One-based page number for 8-row pages; AddQuickDish moves it to the last page and
		/// ResetShow clamps it into range.
		/// </summary>
		private int dindex = 1;
		/// <summary>
		/// Position in the sorted view of the row the list should scroll to; bnUp_Click and
		/// bndn_Click move it and refreshPnlist uses it to find the first row to draw.
		/// </summary>
		private int iPnlistItemIndex2Show;
		/// <summary>
		/// Pixel height of each row's button, in the same order as the sorted default view;
		/// reloadPnlistItemHeight rebuilds it on every refresh, and the paging code sums it against
		/// Pnlist.Height.
		/// </summary>
		private ArrayList arrPnlistItemHeight = new ArrayList();
		/// <summary>
		/// indexs values of selected rows that getDishName reports as grouped modifiers, collected
		/// by SearchModifiedDish.
		/// </summary>
		private ArrayList subItemArray = new ArrayList();
		/// <summary>
		/// indexs values of selected grouped non-modifier rows, collected by SearchModifiedDish;
		/// btnDelete_Click uses them to select and delete the rows that follow each one.
		/// </summary>
		private ArrayList mainItemArray = new ArrayList();
		private Font bnfont = new Font("Arial", 14.0f, FontStyle.Bold, GraphicsUnit.Point);
		/// <summary>
		/// Button colours chosen in refreshPnlist: selected rows take this colour first, then
		/// deleted and finished rows take color1, finished rows finishedcolor, and all others
		/// color2.
		/// </summary>
		private static Color selectedcolor = System.Drawing.Color.Pink;
		private static Color color1 = System.Drawing.Color.Salmon;
		private static Color color2 = System.Drawing.Color.PapayaWhip;
		private static Color finishedcolor = System.Drawing.Color.Silver;
		private static Color printcolor = System.Drawing.Color.LawnGreen;
		private int OrderType;
		private int GuestNumber = 1;
		private bool dbupdateflag;
		/// <summary>
		/// Subtotal and tax filled by caculateorderfee in ShowPrice; PayableTax is forced to 0 when
		/// the order is exempt or the dine-in-only rule removes it, and both values are written to
		/// the order row and printed.
		/// </summary>
		private double PayableSum;
		/// <summary>
		/// Amount due, PayableSum plus PayableTax, recomputed on every ShowPrice; the payment
		/// handlers compare the tendered amount against it.
		/// </summary>
		private double lamount;
		internal double PayableTax;
		private int cid;
		/// <summary>
		/// Cashier or waiter id stored on the order; -1 means nobody is logged in, and the payment
		/// handlers then ask AdminLogin for an id before paying.
		/// </summary>
		private int loginWaiterID;
		/// <summary>
		/// Change given, rounded to 2 decimals; it is printed on the receipt and inserted into
		/// CashierOpenInfo for new orders.
		/// </summary>
		private double mchange;
		internal Button bnCreditPay;
		/// <summary>
		/// Amount tendered; it equals lamount when the entry box shows "0.00" or when paying by
		/// card.
		/// </summary>
		private double mamount;


		/// <summary>
		///     创建一个特定类型的modifier用在下面的函数里
		/// </summary>
		private delegate void modifier(DataRowView myDataRowView);
		/// <summary>
		/// Only stores the arguments; nothing is loaded until the Load event runs InitDatabase, and
		/// OrderID 0 starts a new order.
		/// </summary>
		public frmCashRegister(int WaiterID, int OrderType, int OrderID, int cid) {
			//
			// 构造函数传入的和选项有关的变量
			//

			this.OrderType = OrderType;
			this.OrderID = OrderID;
			this.cid = cid;

			loginWaiterID = WaiterID;

			//
			// 代码是由创建窗体设计器处理的
			//

			InitializeComponent();
		}

		/// <summary>
		///     清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup that creates each control, wires its handlers and takes texts and
		/// positions from the form's resource file; NumericUpDown1 gets a maximum of 5 receipt
		/// copies, and the form is borderless, maximised and has no control box.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCashRegister));
			this.InputButton9 = new System.Windows.Forms.Button();
			this.InputButton9.Click += new System.EventHandler(this.InputButton9_Click);
			this.Load += new System.EventHandler(this.frmCashRegister_Load);
			this.InputButton8 = new System.Windows.Forms.Button();
			this.InputButton8.Click += new System.EventHandler(this.InputButton8_Click);
			this.InputButton7 = new System.Windows.Forms.Button();
			this.InputButton7.Click += new System.EventHandler(this.InputButton7_Click);
			this.ButtonQuickCasherClear = new System.Windows.Forms.Button();
			this.ButtonQuickCasherClear.Click += new System.EventHandler(this.ButtonQuickCasherClear_Click);
			this.InputButton1 = new System.Windows.Forms.Button();
			this.InputButton1.Click += new System.EventHandler(this.InputButton1_Click);
			this.InputButton2 = new System.Windows.Forms.Button();
			this.InputButton2.Click += new System.EventHandler(this.InputButton2_Click);
			this.InputButton3 = new System.Windows.Forms.Button();
			this.InputButton3.Click += new System.EventHandler(this.InputButton3_Click);
			this.InputButton0 = new System.Windows.Forms.Button();
			this.InputButton0.Click += new System.EventHandler(this.InputButton0_Click);
			this.InputButtonDot = new System.Windows.Forms.Button();
			this.InputButtonDot.Click += new System.EventHandler(this.InputButtonDot_Click);
			this.InputButtonEnter = new System.Windows.Forms.Button();
			this.InputButtonEnter.Click += new System.EventHandler(this.InputButtonEnter_Click);
			this.InputButton6 = new System.Windows.Forms.Button();
			this.InputButton6.Click += new System.EventHandler(this.InputButton6_Click);
			this.InputButton5 = new System.Windows.Forms.Button();
			this.InputButton5.Click += new System.EventHandler(this.InputButton5_Click);
			this.InputButton4 = new System.Windows.Forms.Button();
			this.InputButton4.Click += new System.EventHandler(this.InputButton4_Click);
			this.TextBoxQuickCasher = new System.Windows.Forms.TextBox();
			this.TextBoxQuickCasher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxQuickCasher_KeyDown);
			this.ButtonQuickCasherInput = new System.Windows.Forms.Button();
			this.ButtonQuickCasherInput.Click += new System.EventHandler(this.ButtonQuickCasherInput_Click);
			this.Pnlist = new System.Windows.Forms.Panel();
			this.bnReall = new System.Windows.Forms.Button();
			this.bnReall.Click += new System.EventHandler(this.bnReall_Click);
			this.bnUnall = new System.Windows.Forms.Button();
			this.bnUnall.Click += new System.EventHandler(this.bnUnall_Click);
			this.bnSAll = new System.Windows.Forms.Button();
			this.bndn = new System.Windows.Forms.Button();
			this.bndn.Click += new System.EventHandler(this.bndn_Click);
			this.bnUp = new System.Windows.Forms.Button();
			this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.chktaxable = new System.Windows.Forms.CheckBox();
			this.chktaxable.CheckedChanged += new System.EventHandler(this.chktaxable_CheckedChanged);
			this.lbconclusion = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.txtChange = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.NumericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.NumericUpDown1.ValueChanged += new System.EventHandler(this.NumericUpDown1_ValueChanged);
			this.Label2 = new System.Windows.Forms.Label();
			this.prDoc = new System.Drawing.Printing.PrintDocument();
			this.prDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1);
			this.Label3 = new System.Windows.Forms.Label();
			this.Label4 = new System.Windows.Forms.Label();
			this.lbAmount = new System.Windows.Forms.Label();
			this.lbTax = new System.Windows.Forms.Label();
			this.lbTotal = new System.Windows.Forms.Label();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button3 = new System.Windows.Forms.Button();
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.btnLanguage = new System.Windows.Forms.Button();
			this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
			this.bnCreditPay = new System.Windows.Forms.Button();
			this.bnCreditPay.Click += new System.EventHandler(this.bnCreditPay_Click);
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown1)).BeginInit();
			this.SuspendLayout();
			//
			//InputButton9
			//
			this.InputButton9.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton9, "InputButton9");
			this.InputButton9.Name = "InputButton9";
			this.InputButton9.UseVisualStyleBackColor = false;
			//
			//InputButton8
			//
			this.InputButton8.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton8, "InputButton8");
			this.InputButton8.Name = "InputButton8";
			this.InputButton8.UseVisualStyleBackColor = false;
			//
			//InputButton7
			//
			this.InputButton7.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton7, "InputButton7");
			this.InputButton7.Name = "InputButton7";
			this.InputButton7.UseVisualStyleBackColor = false;
			//
			//ButtonQuickCasherClear
			//
			this.ButtonQuickCasherClear.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.ButtonQuickCasherClear, "ButtonQuickCasherClear");
			this.ButtonQuickCasherClear.Name = "ButtonQuickCasherClear";
			this.ButtonQuickCasherClear.UseVisualStyleBackColor = false;
			//
			//InputButton1
			//
			this.InputButton1.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton1, "InputButton1");
			this.InputButton1.Name = "InputButton1";
			this.InputButton1.UseVisualStyleBackColor = false;
			//
			//InputButton2
			//
			this.InputButton2.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton2, "InputButton2");
			this.InputButton2.Name = "InputButton2";
			this.InputButton2.UseVisualStyleBackColor = false;
			//
			//InputButton3
			//
			this.InputButton3.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton3, "InputButton3");
			this.InputButton3.Name = "InputButton3";
			this.InputButton3.UseVisualStyleBackColor = false;
			//
			//InputButton0
			//
			this.InputButton0.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton0, "InputButton0");
			this.InputButton0.Name = "InputButton0";
			this.InputButton0.UseVisualStyleBackColor = false;
			//
			//InputButtonDot
			//
			this.InputButtonDot.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButtonDot, "InputButtonDot");
			this.InputButtonDot.Name = "InputButtonDot";
			this.InputButtonDot.UseVisualStyleBackColor = false;
			//
			//InputButtonEnter
			//
			this.InputButtonEnter.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButtonEnter, "InputButtonEnter");
			this.InputButtonEnter.Name = "InputButtonEnter";
			this.InputButtonEnter.UseVisualStyleBackColor = false;
			//
			//InputButton6
			//
			this.InputButton6.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton6, "InputButton6");
			this.InputButton6.Name = "InputButton6";
			this.InputButton6.UseVisualStyleBackColor = false;
			//
			//InputButton5
			//
			this.InputButton5.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton5, "InputButton5");
			this.InputButton5.Name = "InputButton5";
			this.InputButton5.UseVisualStyleBackColor = false;
			//
			//InputButton4
			//
			this.InputButton4.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.InputButton4, "InputButton4");
			this.InputButton4.Name = "InputButton4";
			this.InputButton4.UseVisualStyleBackColor = false;
			//
			//TextBoxQuickCasher
			//
			resources.ApplyResources(this.TextBoxQuickCasher, "TextBoxQuickCasher");
			this.TextBoxQuickCasher.Name = "TextBoxQuickCasher";
			//
			//ButtonQuickCasherInput
			//
			this.ButtonQuickCasherInput.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.ButtonQuickCasherInput, "ButtonQuickCasherInput");
			this.ButtonQuickCasherInput.Name = "ButtonQuickCasherInput";
			this.ButtonQuickCasherInput.UseVisualStyleBackColor = false;
			//
			//Pnlist
			//
			this.Pnlist.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.Pnlist, "Pnlist");
			this.Pnlist.Name = "Pnlist";
			//
			//bnReall
			//
			this.bnReall.BackColor = System.Drawing.Color.Bisque;
			resources.ApplyResources(this.bnReall, "bnReall");
			this.bnReall.Name = "bnReall";
			this.bnReall.UseVisualStyleBackColor = false;
			//
			//bnUnall
			//
			this.bnUnall.BackColor = System.Drawing.Color.Bisque;
			resources.ApplyResources(this.bnUnall, "bnUnall");
			this.bnUnall.Name = "bnUnall";
			this.bnUnall.UseVisualStyleBackColor = false;
			//
			//bnSAll
			//
			this.bnSAll.BackColor = System.Drawing.Color.Bisque;
			resources.ApplyResources(this.bnSAll, "bnSAll");
			this.bnSAll.Name = "bnSAll";
			this.bnSAll.UseVisualStyleBackColor = false;
			//
			//bndn
			//
			this.bndn.BackColor = System.Drawing.Color.PeachPuff;
			resources.ApplyResources(this.bndn, "bndn");
			this.bndn.Name = "bndn";
			this.bndn.UseVisualStyleBackColor = false;
			//
			//bnUp
			//
			this.bnUp.BackColor = System.Drawing.Color.Bisque;
			resources.ApplyResources(this.bnUp, "bnUp");
			this.bnUp.Name = "bnUp";
			this.bnUp.UseVisualStyleBackColor = false;
			//
			//btnDelete
			//
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = false;
			//
			//chktaxable
			//
			resources.ApplyResources(this.chktaxable, "chktaxable");
			this.chktaxable.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			this.chktaxable.Name = "chktaxable";
			this.chktaxable.UseVisualStyleBackColor = false;
			//
			//lbconclusion
			//
			resources.ApplyResources(this.lbconclusion, "lbconclusion");
			this.lbconclusion.ForeColor = System.Drawing.Color.Red;
			this.lbconclusion.Name = "lbconclusion";
			//
			//Button2
			//
			this.Button2.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.Button2, "Button2");
			this.Button2.Name = "Button2";
			this.Button2.UseVisualStyleBackColor = false;
			//
			//txtChange
			//
			this.txtChange.BackColor = System.Drawing.SystemColors.HighlightText;
			resources.ApplyResources(this.txtChange, "txtChange");
			this.txtChange.ForeColor = System.Drawing.Color.Red;
			this.txtChange.Name = "txtChange";
			this.txtChange.ReadOnly = true;
			//
			//Label1
			//
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.ForeColor = System.Drawing.Color.Red;
			this.Label1.Name = "Label1";
			//
			//NumericUpDown1
			//
			resources.ApplyResources(this.NumericUpDown1, "NumericUpDown1");
			this.NumericUpDown1.Maximum = new decimal(new int[] {
				5,
				0,
				0,
				0
			});
			this.NumericUpDown1.Name = "NumericUpDown1";
			//
			//Label2
			//
			resources.ApplyResources(this.Label2, "Label2");
			this.Label2.Name = "Label2";
			//
			//Label3
			//
			resources.ApplyResources(this.Label3, "Label3");
			this.Label3.ForeColor = System.Drawing.Color.Red;
			this.Label3.Name = "Label3";
			//
			//Label4
			//
			resources.ApplyResources(this.Label4, "Label4");
			this.Label4.ForeColor = System.Drawing.Color.Red;
			this.Label4.Name = "Label4";
			//
			//lbAmount
			//
			resources.ApplyResources(this.lbAmount, "lbAmount");
			this.lbAmount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbAmount.ForeColor = System.Drawing.Color.Red;
			this.lbAmount.Name = "lbAmount";
			//
			//lbTax
			//
			resources.ApplyResources(this.lbTax, "lbTax");
			this.lbTax.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbTax.ForeColor = System.Drawing.Color.Red;
			this.lbTax.Name = "lbTax";
			//
			//lbTotal
			//
			resources.ApplyResources(this.lbTotal, "lbTotal");
			this.lbTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbTotal.ForeColor = System.Drawing.Color.Red;
			this.lbTotal.Name = "lbTotal";
			//
			//Button1
			//
			this.Button1.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.Button1, "Button1");
			this.Button1.Name = "Button1";
			this.Button1.UseVisualStyleBackColor = false;
			//
			//Button3
			//
			this.Button3.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.Button3, "Button3");
			this.Button3.Name = "Button3";
			this.Button3.UseVisualStyleBackColor = false;
			//
			//btnLanguage
			//
			this.btnLanguage.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.btnLanguage, "btnLanguage");
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.UseVisualStyleBackColor = false;
			//
			//bnCreditPay
			//
			this.bnCreditPay.BackColor = System.Drawing.Color.FromArgb((int)System.Convert.ToByte(192), (int)System.Convert.ToByte(255), (int)System.Convert.ToByte(255));
			resources.ApplyResources(this.bnCreditPay, "bnCreditPay");
			this.bnCreditPay.Name = "bnCreditPay";
			this.bnCreditPay.UseVisualStyleBackColor = false;
			//
			//frmCashRegister
			//
			this.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.bnCreditPay);
			this.Controls.Add(this.btnLanguage);
			this.Controls.Add(this.Button3);
			this.Controls.Add(this.Button1);
			this.Controls.Add(this.lbTotal);
			this.Controls.Add(this.lbTax);
			this.Controls.Add(this.lbAmount);
			this.Controls.Add(this.Label4);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.NumericUpDown1);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.txtChange);
			this.Controls.Add(this.TextBoxQuickCasher);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.lbconclusion);
			this.Controls.Add(this.chktaxable);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.bnReall);
			this.Controls.Add(this.bnUnall);
			this.Controls.Add(this.bnSAll);
			this.Controls.Add(this.bndn);
			this.Controls.Add(this.bnUp);
			this.Controls.Add(this.Pnlist);
			this.Controls.Add(this.InputButton9);
			this.Controls.Add(this.InputButton8);
			this.Controls.Add(this.InputButton7);
			this.Controls.Add(this.ButtonQuickCasherClear);
			this.Controls.Add(this.InputButton1);
			this.Controls.Add(this.InputButton2);
			this.Controls.Add(this.InputButton3);
			this.Controls.Add(this.InputButton0);
			this.Controls.Add(this.InputButtonDot);
			this.Controls.Add(this.InputButtonEnter);
			this.Controls.Add(this.InputButton6);
			this.Controls.Add(this.InputButton5);
			this.Controls.Add(this.InputButton4);
			this.Controls.Add(this.ButtonQuickCasherInput);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCashRegister";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			((System.ComponentModel.ISupportInitialize)(this.NumericUpDown1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Cash payment. It does nothing on an empty order, treats "0.00" as exact payment, parses
		/// any other text as the amount tendered and returns silently on underpayment. For example,
		/// 12.35 due and 20.00 typed gives a change of 7.65. An empty box, as left by the clear
		/// button, fails double.Parse and shows the validation message.
		/// </summary>
		private void ButtonQuickCasherInput_Click(System.Object sender, System.EventArgs e) {
			if (OrderDetailDataTable.DefaultView.Count > 0) {
				if (TextBoxQuickCasher.Text == "0.00") {
					mamount = lamount;
				} else {
					try {
						mamount = double.Parse(TextBoxQuickCasher.Text);
					} catch (Exception exp) {
						MessageBox.Show("Please enter valid data!");
						TextBoxQuickCasher.Text = "0.00";
						TextBoxQuickCasher.Focus();
						return;
					}
				}

				if (mamount < lamount) {
					return;
				}

				// Change is computed before any login prompt, so it stays on screen even if the
				// login is cancelled and no payment happens.
				txtChange.Text = Math.Round(mamount - lamount, 2).ToString();
				mchange = Math.Round(mamount - lamount, 2);

				// When a cashier password is required, the login prompt appears unless the cashier
				// is already logged in globally; otherwise it appears only when no id is held yet,
				// and a returned id of -1 cancels the payment.
				if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier) {
					if (!CommonBase.GlobalConstants.blnCashierLogin) {
						loginWaiterID = AdminLogin.CashierGetloginID();
						if (loginWaiterID != -1) {
							QuickPay();
						}
					} else {
						QuickPay();
					}
				} else {
					if (loginWaiterID != -1) {
						QuickPay();
					} else {
						loginWaiterID = AdminLogin.CashierGetloginID();
						if (loginWaiterID != -1) {
							QuickPay();
						}
					}
				}

			}

		}

		/// <summary>
		/// Each digit key passes its own digit to addinput, which appends it at the cents end of
		/// the entry.
		/// </summary>
		private void InputButton7_Click(System.Object sender, System.EventArgs e) {
			addinput(7);
		}

		private void InputButton8_Click(System.Object sender, System.EventArgs e) {
			addinput(8);
		}

		private void InputButton9_Click(System.Object sender, System.EventArgs e) {
			addinput(9);
		}
		private void InputButton4_Click(System.Object sender, System.EventArgs e) {
			addinput(4);
		}

		private void InputButton5_Click(System.Object sender, System.EventArgs e) {
			addinput(5);
		}

		private void InputButton6_Click(System.Object sender, System.EventArgs e) {
			addinput(6);
		}
		private void InputButton1_Click(System.Object sender, System.EventArgs e) {
			addinput(1);
		}

		private void InputButton2_Click(System.Object sender, System.EventArgs e) {
			addinput(2);
		}

		private void InputButton3_Click(System.Object sender, System.EventArgs e) {
			addinput(3);
		}
		private void InputButton0_Click(System.Object sender, System.EventArgs e) {
			addinput(0);
		}
		/// <summary>
		/// Multiplies the entry by 100, which is the same as keying two zeros: 0.05 becomes 5.00.
		/// Text that cannot be parsed counts as 0.
		/// </summary>
		private void InputButtonDot_Click(System.Object sender, System.EventArgs e) {
			double mvalue;


			try {
				mvalue = double.Parse(TextBoxQuickCasher.Text.ToString());
			} catch (Exception exp) {
				mvalue = 0;
			}

			mvalue = mvalue * 100 + 0;

			TextBoxQuickCasher.Text = string.Format("{0:0.00}", Math.Round(mvalue, 2));
		}

		private void InputButtonEnter_Click(System.Object sender, System.EventArgs e) {
			try {
				if (AddQuickDish(Convert.ToDouble(TextBoxQuickCasher.Text)) == 1) {
					TextBoxQuickCasher.Text = "0.00";
					TextBoxQuickCasher.Focus();
				}
			} catch (System.FormatException exp) {
				MessageBox.Show("Please enter valid data!");
				TextBoxQuickCasher.Text = "0.00";
				TextBoxQuickCasher.Focus();
			}
			txtChange.Text = "";
		}

		/// <summary>
		/// The steps run in this order: open the cash drawer, then save the details, finalise the
		/// order row, invoice the total, print, unlock, and finally reset. Printing has to come
		/// before ResetAll because the print handler reads OrderDetailDataTable and the totals that
		/// ResetAll and ShowList replace.
		/// </summary>
		private void QuickPay() {
			CommonBase.CNN.opencashdrawer();
			//会弹出钱箱



			//saveOrderToDB

			bool bResult = bnSAll_Click(true);

			// bnSAll_Click returns false when another station holds the order lock or the order is
			// missing; in that case nothing is finalised, invoiced or printed.
			if (!bResult) {
				return;
			}

			OutputDB();
			//没输入会有问题
			double originalNum;
			// ordertable was reloaded by bnSAll_Click and OutputDB, so Subtotal and tax here are
			// the values just written from PayableSum and PayableTax; this total is invoiced with
			// a tip of 0 and payment type 5.
			originalNum = Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["Subtotal"]) + Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["tax"]);
			createinvoice(originalNum, 0, 5, Convert.ToInt32(CommonBase.CNN.ordertable.Rows[0]["OrderID"]));

			// Prints NumberOfCopyInCashierRegister receipts, which NumericUpDown1 keeps between 0
			// and 5; a setting of 0 prints none.
			for (int i = 1; i <= CommonBase.CNN.NumberOfCopyInCashierRegister; i++) {
				printreciept();
			}

			CommonBase.GlobalFunctions.UnLockOrder(OrderID, this);

			// Clears the table and sets OrderID back to 0, so the next payment makes bnSAll_Click
			// create a new order.
			ResetAll();
			ShowList();
			ButtonQuickCasherClear_Click(null, null);
		}

		/// <summary>
		/// Card payment. It saves and finalises like QuickPay, then hands the saved order id to a
		/// modal frmCreditCardPayment. This path creates no invoice and prints no receipt itself.
		/// The order is unlocked only after the dialog closes.
		/// </summary>
		private void QuickPayCredit() {
			bool bResult = bnSAll_Click(true);

			if (!bResult) {
				return;
			}

			OutputDB();
			//没输入会有问题
			double stotal;
			double tax;
			stotal = Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["Subtotal"]);
			tax = Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["tax"]);
			// The id is read from the reloaded order row because a new order only gets its id
			// inside bnSAll_Click.
			int oid = Convert.ToInt32(CommonBase.CNN.ordertable.Rows[0]["OrderID"]);


			frmCreditCardPayment frmCreditCardPayment3 = new frmCreditCardPayment(oid, true);
			frmCreditCardPayment3.ShowDialog();
			frmCreditCardPayment3.Dispose();

			CommonBase.GlobalFunctions.UnLockOrder(oid, this);

			ResetAll();
			ShowList();
			ButtonQuickCasherClear_Click(null, null);
		}

		/// <summary>
		///     将集中保存的数据写入数据库
		/// </summary>
		/// <param name="conn">事务中使用的连接对象</param>
		internal void OutputDB(System.Data.IDbConnection conn) {
			dbupdateflag = true;

			try {
				// If No Item, Delete OrderID
				if (OrderDetailDataTable.DefaultView.Count == 0 && !CommonBase.CNN.GetBoolean(CommonBase.CNN.ordertable.Rows.Find(OrderID)["finished"])) {
					CommonBase.CNN.deleteorder(ref conn, OrderID);
				} else {
					string add_SQLstring = "select * from specialdetails where oid=" + OrderID;

					try {
						UpdateOrderRow();
					} catch {
						MessageBox.Show("Update OrderRow nErorr...");
					}

					CommonBase.CNN.ordertable.AcceptChanges();
					add_SQLstring = "select * from orders where OrderID=" + OrderID;
					try {
						CommonBase.GlobalLib.dbfill(conn, add_SQLstring, CommonBase.CNN.ordertable);
					} catch {
						MessageBox.Show("Fill Order Error...");
					}
					// locked is copied from the freshly refilled row, so the SQL update keeps the
					// lock state found in the database.
					add_SQLstring = "update orders set Subtotal=" + PayableSum + ", Tax=" + PayableTax + ", numPerson=" + GuestNumber + ", finished=true , Discount=0, locked=" + CommonBase.CNN.ordertable.Rows[0]["locked"].ToString() + ", dcharge=0, tipRateBeforePay=0 where OrderID= " + OrderID;
					try {
						CommonBase.GlobalLib.UpdateDB(conn, add_SQLstring, null);
						add_SQLstring = "select * from orders where OrderID=" + OrderID;
						CommonBase.GlobalLib.dbfill(conn, add_SQLstring, CommonBase.CNN.ordertable);
					} catch {
						MessageBox.Show("Update Order Error...");
					}
				}
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		///     创建发票
		/// </summary>
		/// <param name="paymentamount">应付金额</param>
		/// <param name="tipamount">小费</param>
		/// <param name="paymenttype">支付类型</param>
		/// <param name="OrderID">订单编号</param>
		/// <returns>发票编号</returns>
		public int createinvoice(double paymentamount, double tipamount, int paymenttype, int OrderID) {
			IDbConnection conn = null;

			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			int invoiceid = 0;
			invoiceid = CommonBase.CNN.createinvoice(ref conn, paymentamount, tipamount, paymenttype, OrderID);

			//set ispaid flag
			string SQLstring = "UPDATE Orders SET PayStatus = True WHERE OrderID=" + OrderID;
			CommonBase.GlobalLib.UpdateDB(conn, SQLstring, null);

			conn.Close();
			return invoiceid;
		}

		/// <summary>
		///     按指定价格添加快速菜并显示
		/// </summary>
		/// <param name="price">价格</param>
		/// <returns>被影响的记录数目</returns>
		internal int AddQuickDish(double price) {
			DataView myDataView = OrderDetailDataTable.DefaultView;
			if (myDataView.Count == 0)
				NextIndex = 1;
			else {
				//when add items
				DataRowView drow = myDataView[myDataView.Count - 1];
				int lastIndex = Convert.ToInt32(drow["indexs"]);
				NextIndex = lastIndex + 1;
			}

			DataRow myDataRow = OrderDetailDataTable.NewRow();
			this.ClearFlag();

			myDataRow["quantity"] = 1;
			myDataRow["indexs"] = NextIndex;
			// A new order still has OrderID 0 here; bnSAll_Click later inserts exactly the rows
			// that carry 0 and gives them the real id.
			myDataRow["OrderID"] = OrderID;
			//    add dish
			myDataRow["DishID"] = "999999";
			myDataRow["fee"] = 0;
			//按指定的价格设定价格
			myDataRow["dishprice"] = price;
			myDataRow["taxable"] = true;
			myDataRow["finished"] = false;
			myDataRow["deleted"] = false;
			myDataRow["clicked"] = true;
			myDataRow["freedish"] = false;
			myDataRow["printseq"] = false;

			OrderDetailDataTable.Rows.Add(myDataRow);
			// AcceptChanges marks the row Unchanged, so later selection toggles in SaveDataRowToDB
			// also leave it Unchanged; saving is done by bnSAll_Click's loop, not by row state.
			OrderDetailDataTable.AcceptChanges();

			// Jumps to the last 8-row page; 9 rows give ceil(9 / 8.0) = 2.
			dindex = System.Convert.ToInt32(Math.Ceiling(OrderDetailDataTable.DefaultView.Count / 8.0));

			ShowList();
			return 1;

		}

		/// <summary>
		///     重新根据需要计算每项的高度以及分割方法
		/// </summary>
		private void refreshPnlist() {
			string special_string;
			DataView myDataView;
			int i;
			int Height = 0;
			int fontheight = 0;
			int b = 0;

			myDataView = OrderDetailDataTable.DefaultView;
			myDataView.Sort = "indexs";

			reloadPnlistItemHeight();
			int startIndex = 0;


			// Heights are added until they pass the panel height, and each overflow starts a new
			// page at that row. With a 300-pixel panel, rows 100 pixels high and a target of 4,
			// the sums are 100, 200, 300, then 400 at row 3, which starts a page; row 4 fits,
			// reaches the target and stops the loop, so drawing starts at row 3.
			for (i = 0; i <= arrPnlistItemHeight.Count - 1; i++) {
				fontheight = Convert.ToInt32(arrPnlistItemHeight[i]);
				Height = Height + fontheight;
				if (Height > Pnlist.Height) {
					startIndex = i;
					Height = fontheight;
					bnUp.Visible = true;
				} else if (i >= iPnlistItemIndex2Show) {
					break;
				}
			}

			//sign 按钮显示的扰动程度
			int nSign = 0;

			int buttonWidth = Pnlist.Width - 2;
			// All old buttons are removed before redrawing, so listbnclick handlers never refer to
			// stale positions.
			Pnlist.Controls.Clear();
			GC.Collect();
			//如果能显示，就把它们都显示出来
			string key_name = "";
			string mname = "";

			bool ModifierFlag = false;
			//added for combo dish
			bool grpFlag = false;

			string btntext;
			bool bFinished;
			bool bDeleted;
			bool flagfree;
			int iIndex;

			Height = 0;
			int j = 0;
			float lc_height = 0;

			for (i = startIndex; i <= myDataView.Count - 1; i++) {
				special_string = string.Empty;

				DataRowView drv = myDataView[i];
				key_name = System.Convert.ToString(drv["DishID"]);
				bFinished = CommonBase.CNN.GetBoolean(drv["finished"]);
				bDeleted = CommonBase.CNN.GetBoolean(drv["deleted"]);
				flagfree = CommonBase.CNN.GetBoolean(drv["freedish"]);
				iIndex = System.Convert.ToInt32(drv["indexs"]);
				double quantity = System.Convert.ToDouble(drv["quantity"]);
				string str = CommonBase.CNN.get_DishDesc(key_name);
				string desc = "Special:" + special_string;

				// Rows whose DishID getDishName cannot resolve are not drawn and are deleted from
				// the view instead.
				if (CommonBase.CNN.getDishName(key_name, CommonBase.CNN.langstr, ref mname, ref ModifierFlag, ref grpFlag)) {
					Button a = new Button();
					string price = CommonBase.CNN.rdm(System.Convert.ToDouble(drv["dishprice"]));

					// Colour priority: selected, then deleted and finished, then finished, then
					// the default; printed and unprinted rows both get color2.
					if (System.Convert.ToBoolean(drv["clicked"])) {
						a.BackColor = selectedcolor;
					} else if (bDeleted && bFinished != false)
						a.BackColor = color1;
					else if (bFinished)
						a.BackColor = finishedcolor;
					else if (drv["printtime"].Equals(System.DBNull.Value)) {
						a.BackColor = color2;
					} else {
						a.BackColor = color2;
						//printed dishes' color
					}

					btntext = "#" + drv["indexs"] + "    " + price + CRLF;

					Height = Convert.ToInt32(arrPnlistItemHeight[i]);
					// listbnclick parses the button's Name as an integer row position, so the
					// string passed here is the view position i.
					CommonBase.CNN.SetMyButton(a, i.ToString(), btntext, 0, nSign, new Size(buttonWidth, Height), 100 + i, FlatStyle.Flat, this.bnfont);
					a.TextAlign = ContentAlignment.TopLeft;
					nSign = nSign + Height;

					b = b + Height;


					// The button that would overflow the panel is measured but not added, and the
					// loop ends; i then stays below the row count, which makes bndn visible.
					if (b > this.Pnlist.Height) {
						//if total height of buttons already show more than the height
						//of the panel
						//then break; don't show anymore
						break;
					}

					Pnlist.Controls.Add(a);
					//figure out what was clicked
					a.Click += listbnclick;
				} else {
					//ID does not exist; most likely was deleted; so will
					//remove it from the datatable
					drv.Delete();
					// Deleting from a DataView removes the row from the view, so i is stepped back
					// to examine the row that moved into this position.
					i--;
				}

				j = i;
			}
			//should calculate this one more
			//so that uneven length item won't look like
			//empty when item hit show limit

			//put in some time to calculate the height of them
			lc_height = this.CreateGraphics().MeasureString("X", bnfont).Height + 20;


			nSign = b;
			b = b + Convert.ToInt32(lc_height);
			Height = Convert.ToInt32(lc_height);


			// Fillers are added while the running total b stays under the panel height; they have
			// no click handler.
			while (b < this.Pnlist.Height) {
				Button a = new Button();

				a.BackColor = color2;

				j = j + 1;


				CommonBase.CNN.SetMyButton(a, j.ToString(), "", 0, nSign, new Size(buttonWidth, Height), 100 + i, FlatStyle.Flat, this.bnfont);
				a.TextAlign = ContentAlignment.TopLeft;

				Pnlist.Controls.Add(a);

				b = b + Height;

				nSign = nSign + Height;

			}

			if (i == myDataView.Count) {
				bndn.Visible = false;
			} else {
				bndn.Visible = true;
			}

		}

		/// <summary>
		///     显示当前选中项的价格（可能得到更改过的GuestID中跑出来的税率）
		/// </summary>
		internal void ShowPrice() {
			// Returns early when the table has not been loaded yet, because
			// chktaxable_CheckedChanged can call this before InitDatabase has run.
			if (this.OrderDetailDataTable == null) {
				return;
			}
			DataView myDataView = null;
			double myTax = 0;

			myDataView = this.OrderDetailDataTable.DefaultView;

			CommonBase.CNN.caculateorderfee(myDataView, ref this.PayableSum, ref this.PayableTax);

			if (!chktaxable.Checked) {
				if (CommonBase.GlobalConstants.blnAddTaxForDineInOnly) {
					if (OrderType == 1) {
						myTax = this.PayableTax;
					} else {
						myTax = 0;
						this.PayableTax = 0;
					}
				} else {
					myTax = this.PayableTax;
				}
			} else {
				this.PayableTax = 0;
			}

			this.lbAmount.Text = CommonBase.GlobalFunctions.StringFormat(this.PayableSum, "$0.00");
			this.lbTax.Text = CommonBase.GlobalFunctions.StringFormat(myTax, "$0.00");
			//修复BUG620、BUG626。
			this.lbTotal.Text = CommonBase.GlobalFunctions.StringFormat(this.PayableSum + this.PayableTax, "$0.00");
			this.lamount = this.PayableSum + this.PayableTax;
		}

		/// <summary>
		///     计算并显示当前的菜单项的列表
		/// </summary>
		private void ShowList() {
			this.refreshPnlist();
			this.ShowPrice();
		}

		/// <summary>
		///     按下“取消”按钮的时候触发
		/// </summary>
		private void ButtonQuickCasherClear_Click(object sender, System.EventArgs e) {
			TextBoxQuickCasher.Text = "";
			TextBoxQuickCasher.Focus();
		}

		/// <summary>
		///     设置数据行的选中标记
		/// </summary>
		/// <param name="myDataRow">需要设置的数据行</param>
		/// <param name="b">Yes：被选中</param>
		private void SaveDataRowToDB(DataRow myDataRow, bool b) {
			bool updateDBFlag = myDataRow.RowState == DataRowState.Unchanged;
			myDataRow["clicked"] = b;

			if (updateDBFlag) {
				myDataRow.AcceptChanges();
			}
		}

		/// <summary>
		///     设置数据行的选中标记
		/// </summary>
		/// <param name="dvrow">需要设置的数据行</param>
		/// <param name="b">Yes：被选中</param>
		private void SaveDataRowToDB(DataRowView dvrow, bool b) {
			SaveDataRowToDB(dvrow.Row, b);
		}

		/// <summary>
		///     将集中保存的数据写入数据
		/// </summary>
		internal void OutputDB() {
			IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			this.OutputDB(conn);

			conn.Close();
		}

		/// <summary>
		///     按顺序重新计算所有项的高度，定位分割点
		/// </summary>
		private void reloadPnlistItemHeight() {
			string special_string;
			DataView myDataView;
			int i;
			int fontheight = 0;

			myDataView = OrderDetailDataTable.DefaultView;

			int Count = myDataView.Count;

			int buttonWidth = Pnlist.Width - 2;
			Pnlist.Controls.Clear();
			GC.Collect();
			//如果能显示，就把它们都显示出来
			string key_name = "";

			arrPnlistItemHeight.Clear();

			for (i = 0; i <= Count - 1; i++) {
				string desc;
				special_string = string.Empty;

				DataRowView drv = myDataView[i];
				key_name = drv["DishID"].ToString();
				bool bFinished = CommonBase.CNN.GetBoolean(drv["finished"]);
				bool bDeleted = CommonBase.CNN.GetBoolean(drv["deleted"]);
				bool flagfree = CommonBase.CNN.GetBoolean(drv["freedish"]);
				int iIndex = System.Convert.ToInt32(drv["indexs"]);
				double quantity = System.Convert.ToDouble(drv["quantity"]);
				desc = "Special:" + special_string;

				string price = CommonBase.CNN.rdm(System.Convert.ToDouble(drv["dishprice"]));


				float btntext_zc_Width;
				float btntext_zc_hei;
				int line_inttext_defaut;
				string btntext;
				// Number of lines = floor(text width / button width), plus one if that comes out
				// below width / panel width. A 250-pixel text on a 300-pixel panel gives floor(250
				// / 298) = 0, raised to 1. The height is then lines × (text height + 20) + 5, so a
				// 22-pixel text gives 47.
				if (key_name == "999999") {
					btntext = "#" + (System.Convert.ToInt32(drv["indexs"]) + 1) + "    " + price + CRLF;

					//按钮文字的长度
					SizeF mySet = this.CreateGraphics().MeasureString(btntext, this.bnfont);
					btntext_zc_Width = mySet.Width;
					btntext_zc_hei = this.CreateGraphics().MeasureString(btntext, this.bnfont).Height + 20;
					//需要的行数
					line_inttext_defaut = (int)Math.Floor(btntext_zc_Width / buttonWidth);
					//不足一行时
					if (line_inttext_defaut < btntext_zc_Width / Pnlist.Width) {
						line_inttext_defaut++;
					}

					//此项的高度
					fontheight = Convert.ToInt32(line_inttext_defaut * btntext_zc_hei) + 5;

				}


				arrPnlistItemHeight.Add(fontheight);
			}

		}

		/// <summary>
		///     按下“删除”按钮的时候触发
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e) {
			//Delete or restore all highlighted dishes
			modifier myop = DeleteModifier;
			this.SearchModifiedDish(myop);

			this.ClearFlag();

			this.ResetShow();

			//Page initialization
			bnUp.Visible = false;
			bndn.Visible = false;

			//bug2344
			if (mainItemArray.Count > 0) {
				int counter;
				// SelectSubItem marks the grouped modifier rows that follow each main item; this
				// loop must finish before the second SearchModifiedDish, because that call clears
				// mainItemArray.
				for (counter = 0; counter <= mainItemArray.Count - 1; counter++) {
					this.SelectSubItem(System.Convert.ToInt32(mainItemArray[counter]), true);
				}
				modifier myop2 = DeleteModifier;
				this.SearchModifiedDish(myop2);

				this.ClearFlag();

				this.ResetShow();
			}
			//Page initialization
			bnUp.Visible = false;
			bndn.Visible = false;

			comboIndex = 0;


			//check Dish
			this.ProcessDetail();

			this.refreshPnlist();
		}

		/// <summary>
		///     按下“往上”按钮触发
		/// </summary>
		private void bnUp_Click(object sender, System.EventArgs e) {
			int Height = 0;
			int fontheight = 0;

			for (int i = iPnlistItemIndex2Show - 1; i >= 0; i += -1) {
				fontheight = Convert.ToInt32(arrPnlistItemHeight[i]);
				Height = Height + fontheight;
				if (Height > Pnlist.Height) {
					break;
				}
				iPnlistItemIndex2Show = i;
			}

			if (iPnlistItemIndex2Show == 0) {
				bnUp.Visible = false;
			}

			refreshPnlist();
		}

		/// <summary>
		///     按确定按钮 - 全部提交
		/// </summary>
		internal bool bnSAll_Click(bool isPrintAll) {
			dbupdateflag = false;
			DataRow myDataRow;
			int indexs = 1;
			int printseq = 0;
			string DishID = "";
			double Quantity;
			double fee;
			double dishprice;
			DateTime printtime;
			bool finished = false;
			bool deleted = false;
			bool taxable;
			bool freedish;
			string SQLstring = "";

			IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			IDbCommand myCmd = conn.CreateCommand();

			// New order: CreateNewOrder sets OrderID and TodaysID, the order is locked without
			// checking the result, and only rows still carrying OrderID 0 that are not marked
			// deleted are inserted.
			if (this.OrderID == 0) {
				//NEW order#
				this.TodaysID = CommonBase.CNN.CreateNewOrder(ref conn, ref this.OrderID, this.OrderType, "", this.loginWaiterID, this.cid, 0, 0, this);
				bool haslock = false;
				bool hasError = false;
				CommonBase.GlobalFunctions.GetOrderInfoAndLock(this.OrderID, this, ref haslock, ref hasError);

				foreach (DataRow myDataRow_loopVariable in this.OrderDetailDataTable.Rows) {
					myDataRow = myDataRow_loopVariable;
					deleted = CommonBase.CNN.GetBoolean(myDataRow["deleted"]);
					if (Convert.ToInt32(myDataRow["OrderID"]) == 0 && !deleted) {
						myDataRow["OrderID"] = this.OrderID;
						DishID = Convert.ToString(myDataRow["DishID"]);
						Quantity = Convert.ToDouble(myDataRow["quantity"]);
						fee = Convert.ToDouble(myDataRow["Fee"]);
						dishprice = Convert.ToDouble(myDataRow["dishprice"]);
						taxable = CommonBase.CNN.GetBoolean(myDataRow["taxable"]);
						freedish = CommonBase.CNN.GetBoolean(myDataRow["freedish"]);

						try {
							// A printseq value that cannot be converted to an integer is saved as
							// 0.
							printseq = Convert.ToInt32(myDataRow["printseq"]);
						} catch (Exception exp) {
							printseq = 0;
						}

						// Rows selected at save time are stored as finished, which is how a
						// payment marks the selected lines as done.
						if (Convert.ToBoolean(myDataRow["clicked"])) {
							finished = true;
						} else {
							finished = CommonBase.CNN.GetBoolean(myDataRow["finished"]);
						}

						string commandText = "";
						if (!(myDataRow["printtime"].Equals(System.DBNull.Value))) {
							printtime = System.Convert.ToDateTime(myDataRow["printtime"]);
							// issendall and ispaid are each one more than the value that
							// getMaxSendallID or getMaxPaidID returns for this order and finished
							// state; if they return 3, 4 is stored. Quotes inside DishID are
							// doubled so the literal stays intact.
							commandText = "insert into OrderDetails " + "(indexs,DishID,OrderID,quantity,Fee,dishprice," + "finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid) " + "values (" + indexs + "," + "'" + DishID.Replace("'", "''") + "'," + this.OrderID + "," + Quantity + "," + "" + fee + "" + "," + dishprice + "," + "" + finished + "," + "" + deleted + ", " + "" + CommonBase.CNN.GetDateStr(printtime) + "," + "" + taxable + ",";
							commandText = commandText + freedish + "," + printseq + "," + (CommonBase.CNN.getMaxSendallID(this.OrderID, finished) + 1) + "," + (CommonBase.CNN.getMaxPaidID(this.OrderID, finished) + 1) + ")";
						} else {
							commandText = "insert into OrderDetails " + "(indexs,DishID,OrderID,quantity,Fee,dishprice," + "finished,deleted,taxable, freedish,printseq, issendall, ispaid) " + "values (" + indexs + "," + "'" + DishID.Replace("'", "''") + "'," + this.OrderID + "," + Quantity + "," + "" + fee + "" + "," + dishprice + "," + "" + finished + "," + "" + deleted + "," + "" + taxable + ",";
							commandText = commandText + freedish + "," + printseq + "," + (CommonBase.CNN.getMaxSendallID(this.OrderID, finished) + 1) + "," + (CommonBase.CNN.getMaxPaidID(this.OrderID, finished) + 1) + ")";
						}

						myCmd.CommandText = commandText;
						myCmd.ExecuteNonQuery();
						indexs++;
					}
				} //每个菜品都要处理
				this.OrderDetailDataTable.AcceptChanges();

				// A cashier record with the tendered amount and change is written only when the
				// order is new.
				string waitersql = "insert into CashierOpenInfo" + "(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) " + "values(" + this.OrderID + ",CURRENT_TIMESTAMP," + this.loginWaiterID + "," + this.mamount + "," + this.mchange + "," + CommonBase.CNN.cashierid + ")";
				CommonBase.GlobalLib.UpdateDB(conn, waitersql, null);
			} else {
				bool haslock = false;
				bool hasError = false;
				CommonBase.GlobalFunctions.GetOrderInfoAndLock(this.OrderID, this, ref haslock, ref hasError);
				if (haslock == true) {
					CommonBase.GlobalFunctions.WriteLog(" The order " + this.OrderID.ToString() + " is locked by others. TabsettingTransfer", CommonBase.CNN.CreditLogFile);
					MessageBox.Show("The order " + this.OrderID + " is locked by others");
					return false;
				}
				if (hasError == true) {
					MessageBox.Show("The order " + this.OrderID + " is not found");
					return false;
				}

				// Existing order: all stored details and specials are deleted and the table is
				// inserted again, including rows marked deleted. The lock check above must pass
				// first, or another station's changes would be overwritten.
				SQLstring = "delete from OrderDetails where OrderID=" + this.OrderID;
				CommonBase.GlobalLib.UpdateDB(conn, SQLstring, null);
				SQLstring = "delete from specialdetails where oid=" + this.OrderID;
				CommonBase.GlobalLib.UpdateDB(conn, SQLstring, null);

				foreach (DataRow myDataRow_loopVariable in this.OrderDetailDataTable.Rows) {
					myDataRow = myDataRow_loopVariable;
					deleted = CommonBase.CNN.GetBoolean(myDataRow["deleted"]);
					// Rows belonging to any other OrderID are not written.
					if (Convert.ToInt32(myDataRow["OrderID"]) == this.OrderID) {
						myDataRow["OrderID"] = this.OrderID;
						DishID = Convert.ToString(myDataRow["DishID"]);
						Quantity = Convert.ToDouble(myDataRow["quantity"]);
						fee = Convert.ToDouble(myDataRow["Fee"]);
						dishprice = Convert.ToDouble(myDataRow["dishprice"]);
						taxable = CommonBase.CNN.GetBoolean(myDataRow["taxable"]);
						freedish = CommonBase.CNN.GetBoolean(myDataRow["freedish"]);

						try {
							printseq = Convert.ToInt32(myDataRow["printseq"]);
						} catch (Exception exp) {
							printseq = 0;
						}

						if (Convert.ToBoolean(myDataRow["clicked"])) {
							finished = true;
						} else {
							finished = CommonBase.CNN.GetBoolean(myDataRow["finished"]);
						}

						string commandText = "";
						if (!(myDataRow["printtime"].Equals(System.DBNull.Value))) {
							printtime = System.Convert.ToDateTime(myDataRow["printtime"]);
							commandText = "insert into OrderDetails " + "(indexs,DishID,OrderID,quantity,Fee,dishprice," + "finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid) " + "values (" + indexs + "," + "'" + DishID.Replace("'", "''") + "'," + this.OrderID + "," + Quantity + "," + "" + fee + "" + "," + dishprice + "," + "" + finished + "," + "" + deleted + ", " + "" + CommonBase.CNN.GetDateStr(printtime) + "," + "" + taxable + ",";
							commandText = commandText + freedish + "," + printseq + "," + (CommonBase.CNN.getMaxSendallID(this.OrderID, finished) + 1) + "," + (CommonBase.CNN.getMaxPaidID(this.OrderID, finished) + 1) + ")";
						} else {
							commandText = "insert into OrderDetails " + "(indexs,DishID,OrderID,quantity,Fee,dishprice," + "finished,deleted,taxable, freedish,printseq, issendall, ispaid) " + "values (" + indexs + "," + "'" + DishID.Replace("'", "''") + "'," + this.OrderID + "," + Quantity + "," + "" + fee + "" + "," + dishprice + "," + "" + finished + "," + "" + deleted + "," + "" + taxable + ",";
							commandText = commandText + freedish + "," + printseq + "," + (CommonBase.CNN.getMaxSendallID(this.OrderID, finished) + 1) + "," + (CommonBase.CNN.getMaxPaidID(this.OrderID, finished) + 1) + ")";
						}

						myCmd.CommandText = commandText;
						myCmd.ExecuteNonQuery();
						indexs++;
					}
				} //每个菜品都要处理
				this.OrderDetailDataTable.AcceptChanges();
			}



			SQLstring = "select * from orders where OrderID=" + this.OrderID;
			CommonBase.CNN.ordertable = CommonBase.GlobalLib.TableFill(conn, SQLstring, null);
			CommonBase.CNN.ordertable.PrimaryKey = new DataColumn[] {
				CommonBase.CNN.ordertable.Columns["OrderID"]
			};

			// Row 0 has to exist, because the query selects by the order's key.
			DataRow myDataRow2 = CommonBase.CNN.ordertable.Rows[0];
			myDataRow2["taxable"] = !chktaxable.Checked;
			this.OrderType = System.Convert.ToInt32(myDataRow2["OrderType"]);
			myDataRow2["WaiterID"] = this.loginWaiterID;
			this.cid = Convert.ToInt32(myDataRow2["customerid"]);
			this.GuestNumber = Convert.ToInt32(myDataRow2["numPerson"]);
			this.TodaysID = Convert.ToInt32(myDataRow2["TodaysID"]);
			// The row's taxable value was just set to !Checked, so this assignment leaves Checked
			// unchanged and does not fire CheckedChanged.
			chktaxable.Checked = !CommonBase.CNN.GetBoolean(myDataRow2["taxable"]);

			SQLstring = "update orders set taxable=" + (!chktaxable.Checked) + ",WaiterID=" + this.loginWaiterID + " where OrderID=" + this.OrderID;
			CommonBase.GlobalLib.UpdateDB(conn, SQLstring, null);
			conn.Close();

			this.refreshPnlist();

			return true;
		}

		/// <summary>
		///     按下“取消”按钮的时候触发
		/// </summary>
		private void bnUnall_Click(object sender, System.EventArgs e) {
			this.ClearFlag();

			this.refreshPnlist();
		}

		/// <summary>
		///     按下“全选”按钮的时候触发
		/// </summary>
		private void bnReall_Click(object sender, System.EventArgs e) {
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++) {
				revbut(i);
			}
			refreshPnlist();
		}

		/// <summary>
		///     按下“往下”按钮触发
		/// </summary>
		private void bndn_Click(object sender, System.EventArgs e) {
			int Height = 0;
			int fontheight = 0;

			for (int i = iPnlistItemIndex2Show; i <= arrPnlistItemHeight.Count - 1; i++) {
				//我要的高度
				fontheight = Convert.ToInt32(arrPnlistItemHeight[i]);
				Height = Height + fontheight;
				iPnlistItemIndex2Show = i;

				if (Height > Pnlist.Height) {
					break;
				}
			}
			refreshPnlist();
		}

		/// <summary>
		///     按下某个菜名的时候触发
		/// </summary>
		private void listbnclick(object sender, System.EventArgs e) {
			int Key = int.Parse(((Button)sender).Name);
			string id = OrderDetailDataTable.Rows[Key]["DishID"].ToString();

			//combo dish 套餐里的菜不能取消完成标记
			if (CommonBase.CNN.isSubItem(id) && CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[Key]["finished"])) {
				return;
			}

			revbut(Key);
			refreshPnlist();
		}

		/// <summary>
		/// Inverts the selection of the row at this position in the default view.
		/// </summary>
		private void revbut(int index) {
			DataRowView drv = OrderDetailDataTable.DefaultView[index];
			bool b = System.Convert.ToBoolean(drv["clicked"]);
			SaveDataRowToDB(drv, !b);
		}

		/// <summary>
		///     将ordertable的行更新
		/// </summary>
		private void UpdateOrderRow() {
			DataRow myDataRow = CommonBase.CNN.ordertable.Rows[0];
			myDataRow["Subtotal"] = this.PayableSum;
			myDataRow["numPerson"] = GuestNumber;
			myDataRow["finished"] = true;
			myDataRow["Discount"] = 0;
			myDataRow["Tax"] = this.PayableTax;
			myDataRow["taxable"] = !this.chktaxable.Checked;
			myDataRow["locked"] = true;
			myDataRow["CustomerID"] = this.cid;
			myDataRow["dcharge"] = 0;
			myDataRow["discount"] = 0;
			myDataRow["tipRateBeforePay"] = 0;
			myDataRow.AcceptChanges();
		}

		/// <summary>
		///     重新显示当前页面
		/// </summary>
		private void ResetShow() {
			int allPageNum = System.Convert.ToInt32(Math.Ceiling(OrderDetailDataTable.DefaultView.Count / 8.0));
			if (allPageNum < dindex) {
				dindex = allPageNum;
			}
			if (dindex <= 1) {
				dindex = 1;
			}
			ShowList();
		}

		/// <summary>
		///     将当前表中所有数据都置为true
		/// </summary>
		private void SetFlagTrue() {
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++) {
				DataRowView drv = OrderDetailDataTable.DefaultView[i];
				SaveDataRowToDB(drv, true);
			}
		}

		/// <summary>
		///     根据具体情况删除一项
		/// </summary>
		/// <param name="myDataRowView">需要删除的DataRowView</param>
		private void DeleteModifier(DataRowView myDataRowView) {
			if (!CommonBase.CNN.GetBoolean(myDataRowView["finished"])) {
				bool isAdded = (myDataRowView.Row.RowState == DataRowState.Added);
				int index = System.Convert.ToInt32(myDataRowView["indexs"]);
				string id = myDataRowView["DishID"].ToString();
				// The non-short-circuit | means CheckLock runs even for added rows.
				if (isAdded | !CheckLock(id)) {
					//mark if the dish is added or if it is does not need to witdraw
					OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
					OrderDetailDataTable.AcceptChanges();
				}
			} else {
				//if user does not login yet
				//try to login first

				if (!CommonBase.CNN.isLogin) {
					frmLogin fl = new frmLogin();
					fl.showLoginForm();
					if (this.loginWaiterID > -1) {
						CommonBase.CNN.isLogin = true;
					}
					fl.Dispose();
				}

				if (this.loginWaiterID > -1) {
					myDataRowView["deleted"] = !CommonBase.CNN.GetBoolean(myDataRowView["deleted"]);
				}
			}
		}

		/// <summary>
		///     寻找有改动的菜
		/// </summary>
		/// <remarks>
		///     做挡板，使调用函数不必了解DataView的缕虑方式
		/// </remarks>
		private void SearchModifiedDish(modifier dg) {
			//指定索引
			int index;
			//是修饰词（附加菜品）
			bool IsModifier = false;
			//菜名
			string key_name = "";
			string mname = "";
			//this is the combo dish, not sub item
			bool grpFlag = false;
			int this_indexs = 0;


			mainItemArray.Clear();
			subItemArray.Clear();

			for (index = OrderDetailDataTable.DefaultView.Count - 1; index >= 0; index += -1) {
				DataRowView drv = OrderDetailDataTable.DefaultView[index];

				if (System.Convert.ToBoolean(drv["clicked"])) {
					key_name = drv["DishID"].ToString();
					this_indexs = System.Convert.ToInt32(drv["indexs"]);
					if (CommonBase.CNN.getDishName(key_name, CommonBase.CNN.langstr, ref mname, ref IsModifier, ref grpFlag)) {
						if (!IsModifier) {
							//FOR DELETING SUB ITEMS ON COMBOS
							if (grpFlag) {
								mainItemArray.Add(this_indexs);
							}
						}
						if (IsModifier) {
							//save the indexs for the modifiers

							if (grpFlag) {
								subItemArray.Add(this_indexs);
							}
						}
					}
					dg(drv);
				}
			}
		}

		/// <summary>
		///     根据自己菜的索引设置子菜的颜色
		/// </summary>
		/// <param name="dishIndex">指定菜的索引</param>
		private void SelectSubItem(int dishIndex, bool b) {
			string key_name = "";
			string mname = "";
			bool IsModifier = false;
			bool grpFlag = false;

			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++) {
				DataRowView drv = OrderDetailDataTable.DefaultView[i];
				if (System.Convert.ToInt32(drv["indexs"]) > dishIndex) {
					key_name = drv["DishID"].ToString();
					if (CommonBase.CNN.getDishName(key_name, CommonBase.CNN.langstr, ref mname, ref IsModifier, ref grpFlag)) {
						if (!IsModifier || !grpFlag) {
							break;
						} else {
							drv["clicked"] = b;
						}
					}
				}
			}
		}

		/// <summary>
		///     删除复合菜，如果完成了相应子菜的校验
		/// </summary>
		private void ProcessDetail() {
			string key_name = "";
			string mname = "";
			bool ModifierFlag = false;
			//if the key is combo dish
			bool grpFlag = false;
			int orderid = this.OrderDetailDataTable.Rows.Count;

			this.comboArray.Clear();

			bool deleted;
			bool finished;
			if (orderid > 0) {
				for (int i = orderid - 1; i >= 0; i += -1) {
					key_name = this.OrderDetailDataTable.Rows[i]["DishID"].ToString();
					int myindex = System.Convert.ToInt32(this.OrderDetailDataTable.Rows[i]["indexs"]);
					deleted = CommonBase.CNN.GetBoolean(this.OrderDetailDataTable.Rows[i]["deleted"]);
					finished = CommonBase.CNN.GetBoolean(this.OrderDetailDataTable.Rows[i]["finished"]);
					if (CommonBase.CNN.getDishName(key_name, CommonBase.CNN.langstr, ref mname, ref ModifierFlag, ref grpFlag)) {
						if (this.comboArray.Count > 0) {
							this.AddNewRow();

							this.MoveData(i);

							this.UpdateRow(i + 1);
							OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
							ShowList();
							comboArray.Clear();
						} else if (!ModifierFlag) {
							if (grpFlag && !deleted && !finished) {
								this.OrderDetailDataTable.Rows.Remove(this.OrderDetailDataTable.Rows[i]);
								OrderDetailDataTable.AcceptChanges();
								this.comboArray.Clear();
							}
						}
					}
				}
			}
		}

		/// <summary>
		///     检查权限
		/// </summary>
		/// <param name="DishID">菜代码</param>
		/// <returns>Yes：合法</returns>
		private bool CheckLock(string DishID) {
			//PasswordLevel will be check when one of the two condition happens
			//the section is autolock RoomType
			//the section is manual RoomType
			//Items like drinks which have category ID but don't belong to any section 
			//can be ordered by anybody
			int menucatid = CommonBase.CNN.getmenucatid(DishID);

			try {
				if (menucatid > 0) {
					int menusection = System.Convert.ToInt32(CommonBase.CNN.menucattable.Rows.Find(menucatid)["section"]);
					bool autolock = CommonBase.CNN.GetBoolean(CommonBase.CNN.roomdatatable.Rows.Find(menusection)["autolock"]);
					return autolock;
				}
			} catch (Exception exp) {
				return false;
			}

			return false;
		}

		/// <summary>
		///     在OrderDetailDataTable中加一行
		/// </summary>
		private void AddNewRow() {
			//bug 2344 - find the proper main items
			//to delete the child items under the combo dish
			System.Data.DataRow[] rows = CommonBase.CNN.comboinfotable.Select("itemcount=1");


			if (rows.Length == 0) {
				return;
			}
			string key = rows[0]["menuid"].ToString();

			DataView myDataView = OrderDetailDataTable.DefaultView;

			int newIndex;
			if (myDataView.Count == 0)
				newIndex = 1;
			else {
				//when add items
				DataRowView drow = myDataView[myDataView.Count - 1];
				int lastIndex = Convert.ToInt32(drow["indexs"]);
				newIndex = lastIndex + 1;
			}

			DataRow myDataRow = OrderDetailDataTable.NewRow();
			this.ClearFlag();

			myDataRow["quantity"] = 1;
			myDataRow["indexs"] = newIndex;
			myDataRow["OrderID"] = OrderID;
			//    add dish
			myDataRow["DishID"] = key;
			myDataRow["fee"] = 0;
			myDataRow["dishprice"] = 0;
			myDataRow["taxable"] = true;
			myDataRow["finished"] = false;
			myDataRow["deleted"] = false;
			myDataRow["clicked"] = true;
			myDataRow["freedish"] = false;
			myDataRow["printseq"] = 0;

			OrderDetailDataTable.Rows.Add(myDataRow);
			OrderDetailDataTable.AcceptChanges();
		}

		/// <summary>
		///     复制行数据
		/// </summary>
		/// <param name="i">指定第几行，注意是从0开始计数</param>
		private void MoveData(int i) {
			for (int j = OrderDetailDataTable.Rows.Count - 1; j >= i + 1; j += -1) {
				OrderDetailDataTable.Rows[j]["quantity"] = OrderDetailDataTable.Rows[j - 1]["quantity"];
				OrderDetailDataTable.Rows[j]["OrderID"] = OrderDetailDataTable.Rows[j - 1]["OrderID"];
				OrderDetailDataTable.Rows[j]["DishID"] = OrderDetailDataTable.Rows[j - 1]["DishID"];
				OrderDetailDataTable.Rows[j]["fee"] = OrderDetailDataTable.Rows[j - 1]["fee"];
				OrderDetailDataTable.Rows[j]["dishprice"] = OrderDetailDataTable.Rows[j - 1]["dishprice"];
				OrderDetailDataTable.Rows[j]["printtime"] = OrderDetailDataTable.Rows[j - 1]["printtime"];
				OrderDetailDataTable.Rows[j]["taxable"] = OrderDetailDataTable.Rows[j - 1]["taxable"];
				OrderDetailDataTable.Rows[j]["finished"] = OrderDetailDataTable.Rows[j - 1]["finished"];
				OrderDetailDataTable.Rows[j]["deleted"] = OrderDetailDataTable.Rows[j - 1]["deleted"];
				OrderDetailDataTable.Rows[j]["clicked"] = OrderDetailDataTable.Rows[j - 1]["clicked"];
				OrderDetailDataTable.Rows[j]["freedish"] = OrderDetailDataTable.Rows[j - 1]["freedish"];
				OrderDetailDataTable.Rows[j]["printseq"] = OrderDetailDataTable.Rows[j - 1]["printseq"];
			}
			OrderDetailDataTable.AcceptChanges();
		}

		/// <summary>
		///     重新在第i行添加数据
		/// </summary>
		private void UpdateRow(int i) {
			double price = 0;
			int spcat = 0;
			bool taxable = false;
			int nextcat = 0;

			bool hide = false;
			bool iscomboDish = false;
			bool isSubItem = false;
			bool autoAppend = false;

			int CategoryID = 0;
			int NextCatCount = 0;

			DataRow[] rows = CommonBase.CNN.comboinfotable.Select("itemcount=" + comboArray.Count);
			string DishID = rows[0]["menuid"].ToString();
			bool OKFlag = GetDishps(DishID, OrderType, ref price, ref spcat, ref taxable, ref nextcat, ref iscomboDish, ref hide, ref isSubItem, ref autoAppend, ref CategoryID, ref NextCatCount);
			if (!OKFlag)
				return;

			OrderDetailDataTable.Rows[i]["quantity"] = 1;
			OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
			OrderDetailDataTable.Rows[i]["DishID"] = DishID;
			OrderDetailDataTable.Rows[i]["fee"] = 0;
			OrderDetailDataTable.Rows[i]["dishprice"] = price;
			OrderDetailDataTable.Rows[i]["taxable"] = taxable;

			OrderDetailDataTable.Rows[i]["finished"] = false;
			OrderDetailDataTable.Rows[i]["deleted"] = false;
			OrderDetailDataTable.Rows[i]["clicked"] = false;
			OrderDetailDataTable.Rows[i]["freedish"] = false;
			OrderDetailDataTable.Rows[i]["printseq"] = 0;

			OrderDetailDataTable.AcceptChanges();
		}

		/// <summary>
		///     根据订餐方式和菜代码寻找菜信息
		/// </summary>
		private bool GetDishps(string DishID, int OrderType, ref double price, ref int spcat, ref bool taxable, ref int nextcat, ref bool iscomboDish, ref bool hide, ref bool isSubItem, ref bool autoAppend, ref int CategoryID, ref int NextCatCount) {
			IDbConnection conn = null;
			DataRow myDataRow = CommonBase.CNN.menudatatable.Rows.Find(DishID);

			if (myDataRow == null) {
				DataTable bkdt = CommonBase.CNN.menudatatable.Copy();
				conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

				CommonBase.MainLib.loadSubMenutable(ref conn);
				myDataRow = CommonBase.CNN.menudatatable.Rows.Find(DishID);
				if (myDataRow == null) {
					CommonBase.CNN.menudatatable = bkdt;
					conn.Close();
					price = 0;
					//dishprice = 0 for BUG 2549 
					return false;
				} else {
					CommonBase.MainLib.loadMENUtable(ref conn);
					CommonBase.MainLib.loadSPtable(ref conn);

					conn.Close();
				}
			}

			spcat = System.Convert.ToInt32(myDataRow["spcat"]);
			// Order type 1 uses price1 and other types use price2. An enabled adjustment adds the
			// amount times adjustPrice: a price1 of 8.00 with an amount of 2 and an adjustPrice of
			// 0.5 gives 9.00. For other types, only type 2 is adjusted.
			if (OrderType == 1) {
				price = System.Convert.ToDouble(myDataRow["price1"]);
				//Adjusted by Price Limit
				if (CommonBase.CNN.isEatinAdjustPricedChecked && myDataRow["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(myDataRow["adjustPrice"])) {
					price = price + CommonBase.CNN.eatinAdjustAmount * System.Convert.ToDouble(myDataRow["adjustPrice"]);
				}
			} else {
				price = System.Convert.ToDouble(myDataRow["price2"]);
				if (OrderType == 2) {
					if (CommonBase.CNN.isWalkinAdjustPricedChecked && myDataRow["adjustPrice"].ToString().Trim() != string.Empty && Common.Globals.IsNumeric(myDataRow["adjustPrice"])) {
						price = price + CommonBase.CNN.walkinAdjustAmount * System.Convert.ToDouble(myDataRow["adjustPrice"]);
					}
				}
			}
			taxable = CommonBase.CNN.GetBoolean(myDataRow["taxable"]);
			nextcat = System.Convert.ToInt32(myDataRow["nextcat"]);
			CategoryID = System.Convert.ToInt32(myDataRow["MenuCatagoryID"]);

			// These columns are optional. A failure in the first four resets all of them to
			// defaults, while NextCatCount falls back to 0 on its own.
			try {
				iscomboDish = CommonBase.CNN.GetBoolean(myDataRow["iscombodish"]);
				hide = CommonBase.CNN.GetBoolean(myDataRow["hide"]);
				isSubItem = CommonBase.CNN.GetBoolean(myDataRow["issubitem"]);
				autoAppend = CommonBase.CNN.GetBoolean(myDataRow["autoappend"]);
				try {
					NextCatCount = System.Convert.ToInt32(myDataRow["NextCatCount"]);
				} catch (Exception exp) {
					NextCatCount = 0;
				}
			} catch (Exception exp) {
				iscomboDish = false;
				hide = false;
				isSubItem = false;
				autoAppend = false;
				NextCatCount = 0;
			}

			return true;
		}

		/// <summary>
		///     初始化数据库环境，所有菜品信息、订餐信息等
		/// </summary>
		internal bool InitDatabase() {
			//init some values
			this.dbupdateflag = false;

			bool haslock = false;
			bool hasError = false;
			CommonBase.CNN.ordertable = CommonBase.GlobalFunctions.GetOrderInfoAndLock(this.OrderID, this, ref haslock, ref hasError);
			if (this.OrderID == 0) {
				//Determine a new Ordertable row
				DataRow myDataRow_1 = CommonBase.CNN.ordertable.NewRow();

				myDataRow_1["OrderID"] = this.OrderID;
				myDataRow_1["TodaysID"] = this.TodaysID;
				myDataRow_1["customerid"] = this.cid;
				myDataRow_1["WaiterID"] = this.loginWaiterID;
				myDataRow_1["OrderType"] = this.OrderType;
				myDataRow_1["dcharge"] = 0;
				myDataRow_1["Tables"] = "";
				myDataRow_1["locked"] = true;

				CommonBase.CNN.ordertable.Rows.Add(myDataRow_1);
				CommonBase.CNN.ordertable.AcceptChanges();
			} else {
				if (hasError) {
					MessageBox.Show("OrderID:" + OrderID + " cannot be found!!");
					OrderID = -1;
					return false;
				}
				if (haslock) {
					MessageBox.Show("This order is locked");
					OrderID = -1;
					return false;
				}
				DataRow myDataRow_1 = CommonBase.CNN.ordertable.Rows[0];
				this.OrderType = Convert.ToInt32(myDataRow_1["OrderType"]);
				this.cid = Convert.ToInt32(myDataRow_1["customerid"]);
				this.GuestNumber = Convert.ToInt32(myDataRow_1["numPerson"]);
				this.TodaysID = System.Convert.ToInt32(myDataRow_1["TodaysID"]);
				chktaxable.Checked = !CommonBase.CNN.GetBoolean(myDataRow_1["taxable"]);
				myDataRow_1["locked"] = true;
				CommonBase.GlobalFunctions.UnLockOrder(this.OrderID, this);
			}
			//Query Order Detail
			IDbConnection conn = null;
			conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			CommonBase.CNN.GetOrderDetailInfo(ref conn, this.OrderID, ref OrderDetailDataTable);
			// Adds the selection column that every list routine relies on; Columns.Add throws if
			// the loaded table already has a "clicked" column.
			DataColumn myDataColumn = new DataColumn("clicked", System.Type.GetType("System.Boolean"));
			myDataColumn.DefaultValue = false;
			OrderDetailDataTable.Columns.Add(myDataColumn);
			foreach (DataRow myDataRow_loopVariable in OrderDetailDataTable.Rows) {
				DataRow myDataRow = myDataRow_loopVariable;
				if (!(myDataRow["printtime"].Equals(System.DBNull.Value))) {
					myDataRow["printtime"] = System.Convert.ToDateTime(myDataRow["printtime"]);
				}
			}
			conn.Close();

			return true;
		}

		/// <summary>
		///     窗体正在关闭的时候执行
		/// </summary>
		private void frmCashRegister_FormClosing(object sender, FormClosingEventArgs e) {
		}

		/// <summary>
		/// Closes the form when the order cannot be opened. Otherwise it clears all selections,
		/// draws the list, loads the copy count and the cash printer, and sets the control texts
		/// for the current language.
		/// </summary>
		private void frmCashRegister_Load(object sender, System.EventArgs e) {
			if (this.InitDatabase()) {
				this.ClearFlag();
				ShowList();
			} else {
				Close();
				this.Dispose();
				return;
			}

			this.Focus();
			this.TabIndex = 0;
			// Setting Value raises ValueChanged, which writes the same count back to the settings
			// file; a stored count outside 0..5 makes this assignment throw.
			this.NumericUpDown1.Value = CommonBase.CNN.NumberOfCopyInCashierRegister;

			if (CommonBase.CNN.cashiprinter != string.Empty) {
				this.prDoc.PrinterSettings.PrinterName = CommonBase.CNN.cashiprinter;
			}

			if (!this.prDoc.PrinterSettings.IsValid) {
				MessageBox.Show("Cash Printer set error!");
				this.Close();
			}

			// Switching the thread's UI culture makes the ResourceManager below return texts in
			// the language named by langstr.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCashRegister));
			this.Label3.Text = resources.GetString("Label3.Text");
			this.Label4.Text = resources.GetString("Label4.Text");
			this.lbconclusion.Text = resources.GetString("lbconclusion.Text");
			this.btnDelete.Text = resources.GetString("btnDelete.Text");
			this.btnLanguage.Text = resources.GetString("btnLanguage.Text");
			this.bnUp.Text = resources.GetString("bnUp.Text");
			this.bndn.Text = resources.GetString("bndn.Text");
			this.Label1.Text = resources.GetString("Label1.Text");
			this.Label2.Text = resources.GetString("Label2.Text");
			this.Button2.Text = resources.GetString("Button2.Text");
			this.chktaxable.Text = resources.GetString("chktaxable.Text");
			this.bnUnall.Text = resources.GetString("bnUnall.Text");
			this.bnSAll.Text = resources.GetString("bnSAll.Text");
			this.bnReall.Text = resources.GetString("bnReall.Text");
			this.ButtonQuickCasherInput.Text = resources.GetString("ButtonQuickCasherInput.Text");
			this.ButtonQuickCasherClear.Text = resources.GetString("ButtonQuickCasherClear.Text");
		}

		/// <summary>
		///     将当前表中所有数据都置为false
		/// </summary>
		internal void ClearFlag() {
			//线性重置。
			for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++) {
				DataRowView drv = OrderDetailDataTable.DefaultView[i];
				SaveDataRowToDB(drv, false);
			}
		}

		/// <summary>
		///     清空OrderDetailDataTable表
		/// </summary>
		private void ResetAll() {
			OrderDetailDataTable.Clear();
			OrderID = 0;
			lbconclusion.Text = "";
		}

		/// <summary>
		/// Closes the screen by disposing the form.
		/// </summary>
		private void Button2_Click(object sender, System.EventArgs e) {
			this.Dispose();
		}

		/// <summary>
		/// Stores the receipt copy count in CNN and in the "appsetting" table of the settings file,
		/// adding the column if it is missing; the value is written into the table only when it has
		/// at least one row.
		/// </summary>
		private void NumericUpDown1_ValueChanged(object sender, System.EventArgs e) {
			DataTable mydatatable;
			DataSet ds = new DataSet("setting");

			CommonBase.CNN.NumberOfCopyInCashierRegister = Convert.ToInt32(this.NumericUpDown1.Value);

			CommonBase.GlobalFunctions.SafeSettingXmlRead(ds);
			mydatatable = ds.Tables["appsetting"];

			if (mydatatable.Columns["NumberOfCopyInCashierRegisterCashier"] == null) {
				mydatatable.Columns.Add("NumberOfCopyInCashierRegisterCashier");
			}
			if (mydatatable.Rows.Count > 0) {
				mydatatable.Rows[0]["NumberOfCopyInCashierRegisterCashier"] = CommonBase.CNN.NumberOfCopyInCashierRegister;
			}

			mydatatable.AcceptChanges();

			CommonBase.GlobalFunctions.SafeSettingXmlWrite(ds, false);
		}

		/// <summary>
		///     打印收据
		/// </summary>
		private void printreciept() {
			System.Drawing.Printing.PrintDocument myPrintDocument = new System.Drawing.Printing.PrintDocument();

			myPrintDocument.PrinterSettings.PrinterName = CommonBase.CNN.DefaultPrinter;
			myPrintDocument.PrintController = new System.Drawing.Printing.StandardPrintController();
			myPrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument1_PrintPage_1);

			if (myPrintDocument.PrinterSettings.IsValid) {
				myPrintDocument.Print();
			} else {
				this.prDoc.Print();
			}
		}

		/// <summary>
		/// Receipt fonts are static, so they are created once and shared by every receipt.
		/// </summary>
		private static System.Drawing.Font PrintDocument1_PrintPage_1_headfont = new System.Drawing.Font("Tw Cen MT", 14f, System.Drawing.FontStyle.Bold);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_adfont = new System.Drawing.Font("GulimChe", 10f, System.Drawing.FontStyle.Regular);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_titlefont = new System.Drawing.Font("GulimChe", 14f, System.Drawing.FontStyle.Bold);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_titleheadfont = new System.Drawing.Font("Tw Cen MT", 14f, System.Drawing.FontStyle.Bold);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_head2font = new System.Drawing.Font("Tw Cen MT", 12f, System.Drawing.FontStyle.Bold);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_cufnt = new System.Drawing.Font("GulimChe", 10f, System.Drawing.FontStyle.Regular);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_specialFnt = new System.Drawing.Font("GulimChe", 10f, System.Drawing.FontStyle.Regular);

		private static System.Drawing.Font PrintDocument1_PrintPage_1_bodyfnt = new System.Drawing.Font("GulimChe", 10.5f, System.Drawing.FontStyle.Regular);

		private static System.Drawing.StringFormat PrintDocument1_PrintPage_1_fmt = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit);

		/// <summary>
		///     打印收据
		/// </summary>
		private void PrintDocument1_PrintPage_1(object sender, System.Drawing.Printing.PrintPageEventArgs e) {

			float i = 15;
			float j = 0;


			PrintDocument1_PrintPage_1_fmt.Alignment = System.Drawing.StringAlignment.Center;

			string text;
			float txth;
			System.Drawing.RectangleF r1;

			txth = PrintDocument1_PrintPage_1_titleheadfont.GetHeight(e.Graphics);
			r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
			text = CommonBase.CNN.resname;
			e.Graphics.DrawString(text, PrintDocument1_PrintPage_1_titleheadfont, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
			// Each block advances i by its font height times strLinenum of its text, so a
			// multi-line name pushes the next block down.
			i += txth * CommonBase.CNN.strLinenum(text);

			if (CommonBase.CNN.resname2 != "") {
				text = CommonBase.CNN.resname2;
				txth = PrintDocument1_PrintPage_1_head2font.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(text);
				r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
				e.Graphics.DrawString(text, PrintDocument1_PrintPage_1_head2font, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
				i = i + txth;
			}

			text = CommonBase.CNN.AddressAndTelInfo;

			if (CommonBase.CNN.faxinfo != string.Empty) {
				text = text + CRLF + CommonBase.CNN.faxinfo;
			}

			txth = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(text);
			r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
			e.Graphics.DrawString(text, PrintDocument1_PrintPage_1_adfont, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
			i = i + txth;

			CommonBase.CNN.spe2e(e.Graphics, ref i);

			CommonBase.CNN.writeLine2e(e.Graphics, CRLF, PrintDocument1_PrintPage_1_adfont, 1, j, ref i, false);

			text = DateTime.Now.ToString();
			txth = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(text);
			r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
			e.Graphics.DrawString(text, PrintDocument1_PrintPage_1_adfont, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
			i = i + txth;
			text = "Order #:" + TodaysID + CRLF + CommonBase.CNN.Ordertypes(OrderType, CommonBase.GlobalConstants.intLanguageForSaletypeOnCheck);
			txth = PrintDocument1_PrintPage_1_adfont.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(text);
			r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
			e.Graphics.DrawString(text, PrintDocument1_PrintPage_1_headfont, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
			i += Convert.ToSingle(txth * 1.5);



			text = "-------------------------------------------------";
			CommonBase.CNN.writeLine2e(e.Graphics, text, PrintDocument1_PrintPage_1_cufnt, 1, j, ref i, false);

			DataView myDataView = new DataView(OrderDetailDataTable);
			// A separate DataView is used so that the filter does not disturb the default view's
			// sort and selection state.
			myDataView.RowFilter = "DishID <> '" + CommonBase.CNN.splitbagid + "'";

			bool deleted;
			for (int h = 0; h <= myDataView.Count - 1; h++) {
				string DishID = myDataView[h]["DishID"].ToString();
				if (DishID.ToUpper().StartsWith(CommonBase.GlobalConstants.strPrefixForNotPrintOnCheck.ToUpper())) {
					continue;
				}

				// The 8-point gap is added before the deleted check, so a deleted row leaves extra
				// space but prints nothing.
				i = i + 8;

				deleted = CommonBase.CNN.GetBoolean(myDataView[h]["deleted"]);
				if (!deleted) {

					String myDishID = myDataView[h]["DishID"].ToString();
					int myIndex = Convert.ToInt32(myDataView[h]["indexs"]);
					double price = Convert.ToDouble(myDataView[h]["Fee"]);
					double orgprice = Convert.ToDouble(myDataView[h]["dishprice"]);
					double quantity = Convert.ToDouble(myDataView[h]["quantity"]);

					double totalPrice = orgprice + price;

					string btntext = "Food Item ";
					string description = CommonBase.CNN.get_DishDesc(myDishID);

					// A quantity column is filled only when the quantity is not 1 and the
					// description is not a scale item.
					if (quantity == 1) {
						btntext = CommonBase.CNN.rdstr("", 4);
					} else {
						btntext = CommonBase.CNN.rdstr(quantity.ToString(), 4);
						if (CommonBase.CNN.IsScaleItem(description)) {
							btntext = CommonBase.CNN.rdstr("", 4);
						}
					}

					CommonBase.CNN.writeLine2e(e.Graphics, btntext, PrintDocument1_PrintPage_1_bodyfnt, 0, j, ref i, false);


					CommonBase.CNN.writestring2e(e.Graphics, "Food Item ", 20, PrintDocument1_PrintPage_1_cufnt, CommonBase.CNN.dishpos, ref i, false);

					// Line amount = (dishprice + Fee) × quantity; for example, 4.50 + 0.50 at
					// quantity 2 prints 10.00.
					string realprice = CommonBase.CNN.rdm(totalPrice * quantity);
					CommonBase.CNN.writeLine2e(e.Graphics, realprice, PrintDocument1_PrintPage_1_cufnt, 1, CommonBase.CNN.pricepos, ref i, false);
					if (description != "") {
						string descript_zc = string.Empty;
						descript_zc = CommonBase.CNN.SetScalePrintString(description, quantity, orgprice);
						CommonBase.CNN.writeLine2e(e.Graphics, descript_zc, PrintDocument1_PrintPage_1_cufnt, 1, 30.0f, ref i, false);
					}
				}
			}

			i += 8;


			text = "-------------------------------------------------";
			CommonBase.CNN.writeLine2e(e.Graphics, text, PrintDocument1_PrintPage_1_cufnt, 1, j, ref i, false);

			string atext = CommonBase.CNN.rdm(PayableSum);
			// The width passed to rdstr shrinks as the amount grows, so for a 5-character amount
			// like 12.50 the label gets 28 and label plus amount line up at 33 characters; the
			// larger total lines use 23.
			text = CommonBase.CNN.rdstr("Sub Total", 33 - atext.Length) + atext;
			CommonBase.CNN.writeLine2e(e.Graphics, text, PrintDocument1_PrintPage_1_cufnt, 1, j, ref i, false);
			atext = CommonBase.CNN.rdm(PayableTax);
			text = CommonBase.CNN.rdstr("TAX ", 33 - atext.Length) + atext;
			CommonBase.CNN.writeLine2e(e.Graphics, text, PrintDocument1_PrintPage_1_cufnt, 1, j, ref i, false);


			atext = CommonBase.CNN.rdm(lamount);
			text = CommonBase.CNN.rdstr("Total", 23 - atext.Length) + atext;
			System.Drawing.Font foont = new System.Drawing.Font("GulimChe", 14, System.Drawing.FontStyle.Bold);
			CommonBase.CNN.writeLine2e(e.Graphics, text, foont, 1, j, ref i, false);

			// Cash and change print mamount and mchange, the values set by the cash payment
			// handler.
			atext = CommonBase.CNN.rdm(mamount);
			text = CommonBase.CNN.rdstr("Cash", 23 - atext.Length) + atext;
			CommonBase.CNN.writeLine2e(e.Graphics, text, foont, 1, j, ref i, false);
			atext = CommonBase.CNN.rdm(mchange);
			text = CommonBase.CNN.rdstr("Change", 23 - atext.Length) + atext;
			CommonBase.CNN.writeLine2e(e.Graphics, text, foont, 1, j, ref i, false);


			CommonBase.CNN.spe2e(e.Graphics, ref i);
			//本次交易你得到的
			string[] stringlines;
			// Order type 0 takes its footer lines from sptext2, and every other type from sptext.
			if (OrderType == 0) {
				stringlines = CommonBase.CNN.sptext2();
			} else {
				stringlines = CommonBase.CNN.sptext();
			}

			foreach (string stringline in stringlines) {
				txth = PrintDocument1_PrintPage_1_bodyfnt.GetHeight(e.Graphics) * CommonBase.CNN.strLinenum(stringline);
				r1 = new System.Drawing.RectangleF(0, i, CommonBase.CNN.intPrintAreaWidth, i + txth);
				e.Graphics.DrawString(stringline, PrintDocument1_PrintPage_1_bodyfnt, System.Drawing.Brushes.Black, r1, PrintDocument1_PrintPage_1_fmt);
				i = i + txth;
			}

			r1 = new System.Drawing.RectangleF(0, i + 25, CommonBase.CNN.intPrintAreaWidth, i + txth);
			e.Graphics.DrawString(". . . . . . . .", PrintDocument1_PrintPage_1_bodyfnt, Brushes.LightGray, r1, PrintDocument1_PrintPage_1_fmt);
			if (OrderType == 1 && CommonBase.GlobalConstants.blnPrintDineInTip) {
				//如果是dine in顾客打印小费行
				text = "Tip: __________________________";
				CommonBase.CNN.writeLine2e(e.Graphics, text, foont, 1, j, ref i, false);
			}
		}


		#region	Tax

		/// <summary>
		///     点击反转税率按钮
		/// </summary>
		private void bnTAXchange_Click(object sender, System.EventArgs e) {
			if (chktaxable.Checked) {
				chktaxable.Checked = false;
			} else {
				chktaxable.Checked = true;
			}
		}

		/// <summary>
		///     点击是否免税复选框
		/// </summary>
		private void chktaxable_CheckedChanged(object sender, System.EventArgs e) {
			//刷新显示
			ShowList();
		}
		#endregion

		/// <summary>
		/// Raises the copy count until it reaches NumericUpDown1.Maximum (5); each change also
		/// writes the settings file through ValueChanged.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e) {
			if (this.NumericUpDown1.Value < this.NumericUpDown1.Maximum)
				this.NumericUpDown1.Value = this.NumericUpDown1.Value + 1;
		}

		/// <summary>
		/// Lowers the copy count but not below 0.
		/// </summary>
		private void Button3_Click(object sender, System.EventArgs e) {
			if (this.NumericUpDown1.Value > 0)
				this.NumericUpDown1.Value = this.NumericUpDown1.Value - 1;
		}
		/// <summary>
		///     按下语言切换键
		/// </summary>
		private void btnLanguage_Click(System.Object sender, System.EventArgs e) {
			languagesetnoflash();
		}
		/// <summary>
		///     处理语言切换
		/// </summary>
		private void languagesetnoflash() {
			CommonBase.CNN.clang = 1 - CommonBase.CNN.clang;

			CommonBase.CNN.langstr = CommonBase.CNN.languages[CommonBase.CNN.clang];
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCashRegister));
			this.Label3.Text = resources.GetString("Label3.Text");
			this.Label4.Text = resources.GetString("Label4.Text");
			this.lbconclusion.Text = resources.GetString("lbconclusion.Text");
			this.btnDelete.Text = resources.GetString("btnDelete.Text");
			this.btnLanguage.Text = resources.GetString("btnLanguage.Text");
			this.bnUp.Text = resources.GetString("bnUp.Text");
			this.bndn.Text = resources.GetString("bndn.Text");
			this.Label1.Text = resources.GetString("Label1.Text");
			this.Label2.Text = resources.GetString("Label2.Text");
			this.Button2.Text = resources.GetString("Button2.Text");
			this.chktaxable.Text = resources.GetString("chktaxable.Text");
			this.bnUnall.Text = resources.GetString("bnUnall.Text");
			this.bnSAll.Text = resources.GetString("bnSAll.Text");
			this.bnReall.Text = resources.GetString("bnReall.Text");
			this.ButtonQuickCasherInput.Text = resources.GetString("ButtonQuickCasherInput.Text");
			this.ButtonQuickCasherClear.Text = resources.GetString("ButtonQuickCasherClear.Text");
		}

		#region	Quick Cash Out Codes
		/// <summary>
		/// Enter adds the typed amount as an open-price line; it does not take payment.
		/// </summary>
		private void TextBoxQuickCasher_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {
				//Enter mean "Cash In"
				InputButtonEnter_Click(null, null);
			}
		}

		/// <summary>
		/// Shifts the entry one place left and adds the digit as cents: 1.23 followed by 4 becomes
		/// 12.30 + 0.04 = 12.34. Rounding to 2 decimals absorbs floating-point error, and text that
		/// cannot be parsed counts as 0.
		/// </summary>
		private void addinput(int digit) {
			double mvalue;


			try {
				mvalue = double.Parse(TextBoxQuickCasher.Text);
			} catch (Exception exp) {
				mvalue = 0;
			}

			mvalue = mvalue * 10 + .01 * digit;

			TextBoxQuickCasher.Text = string.Format("{0:0.00}", Math.Round(mvalue, 2));

		}
		#endregion
		/// <summary>
		/// Card payment always takes the exact amount due, because both branches set mamount to
		/// lamount. The underpayment check therefore never returns, the change box shows 0.00, and
		/// the login rules are the same as for cash.
		/// </summary>
		private void bnCreditPay_Click(object sender, EventArgs e) {

			if (OrderDetailDataTable.DefaultView.Count > 0) {
				if (TextBoxQuickCasher.Text == "0.00") {
					//By default the Quick Cash value is amount, thus there is no cashback.
					mamount = lamount;
				} else {
					//by default the Quick Cash is amount, thus there is no input and no cashback
					mamount = lamount;
				}

				if (mamount < lamount) {
					return;
				}
				//The Credit pay payment has no cashback, so it is reset to 0
				txtChange.Text = "0.00";
				if (CommonBase.GlobalConstants.blnRequiredPasswordForCashier) {
					if (!CommonBase.GlobalConstants.blnCashierLogin) {
						loginWaiterID = AdminLogin.CashierGetloginID();
						if (loginWaiterID != -1) {
							QuickPayCredit();
						}
					} else {
						QuickPayCredit();
					}
				} else {
					if (loginWaiterID != -1) {
						QuickPayCredit();
					} else {
						loginWaiterID = AdminLogin.CashierGetloginID();
						if (loginWaiterID != -1) {
							QuickPayCredit();
						}
					}
				}
			}
		}
		/// <summary>
		/// Builds a quoted SQL literal for midnight today with a zero-padded month and day, so
		/// month 3 and day 5 give -03-05 00:00:00.
		/// </summary>
		private string getdate() {
			string strDateTime;


			string strMonth;
			if (DateTime.Today.Month < 10) {
				strMonth = "0" + DateTime.Today.Month.ToString();
			} else {
				strMonth = DateTime.Today.Month.ToString();
			}

			string strDay;

			if (DateTime.Today.Day < 10) {
				strDay = "0" + DateTime.Today.Day.ToString();
			} else {
				strDay = DateTime.Today.Day.ToString();
			}

			strDateTime = "'" + DateTime.Today.Year.ToString() + "-" + strMonth + "-" + strDay + " 00:00:00'";

			return strDateTime;
		}
		#region	Fields
		private System.ComponentModel.Container components = null;
		internal Button InputButton9 = null;
		internal Button InputButton8 = null;
		internal Button InputButton7 = null;
		internal Button ButtonQuickCasherClear = null;
		internal Button InputButton1 = null;
		internal Button InputButton2 = null;
		internal Button InputButton3 = null;
		internal Button InputButton0 = null;
		internal Button InputButtonDot = null;
		internal Button InputButtonEnter = null;
		internal Button InputButton6 = null;
		internal Button InputButton5 = null;
		internal Button InputButton4 = null;
		internal TextBox TextBoxQuickCasher = null;
		internal Button ButtonQuickCasherInput = null;
		internal Panel Pnlist = null;
		internal Label Label1 = null;
		internal Button bnReall = null;
		internal Button bnUnall = null;
		internal Button bnSAll = null;
		internal Button bndn = null;
		internal Button bnUp = null;
		internal Button btnDelete = null;
		internal CheckBox chktaxable = null;
		internal Label lbconclusion = null;
		internal Button Button2 = null;
		internal TextBox txtChange = null;
		internal NumericUpDown NumericUpDown1 = null;
		internal Label Label2 = null;
		/// <summary>
		/// Receipt document for the cash printer. Load sets it to CNN.cashiprinter, and
		/// printreciept falls back to it when the default printer is not valid.
		/// </summary>
		internal System.Drawing.Printing.PrintDocument prDoc = null;

		internal Label Label3 = null;

		internal Label Label4 = null;

		internal Label lbTotal = null;

		internal Label lbTax = null;

		internal Label lbAmount = null;

		internal Button Button1 = null;
		internal Button Button3 = null;

		internal Button btnLanguage = null;

		#endregion
	}


}

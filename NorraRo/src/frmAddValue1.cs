/*
 * Adds an entered amount to a gift card's balance in the GiftCard table, from a touch-screen form.
 * The card number can be typed, entered with the on-screen key buttons, or swiped as
 * magnetic-stripe text, which the TextChanged handlers cut down to the card number. Each key
 * button forwards to KeyButton_Click, which sends its Tag as keystrokes to whichever text box last
 * took focus. On load the form may require a cashier login, then applies the current language; the
 * language button flips between two cultures and reloads captions. The issue button looks up the
 * card, parses the amount and increments the stored balance.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace NorraRo
{
	public class frmAddValue1 : System.Windows.Forms.Form
	{

		#region windows form designer variables
		/// <summary>
		/// Connection string read once in the constructor, before InitializeComponent runs.
		/// </summary>
		private string myconnstring;

		#endregion

		/// <summary>
		/// Target of the on-screen keys; assigned by the GotFocus handlers of txtCardNo and
		/// txtAmount, then cleared or refocused by KeyButton_Click.
		/// </summary>
		protected TextBoxBase InputControl;

		internal System.Windows.Forms.TextBox txtCardNo;
        internal System.Windows.Forms.Label lblBalance;
        internal System.Windows.Forms.Label lbNewID;
        internal System.Windows.Forms.TextBox txtAmount;
		/// <summary>
		/// Language index that btnCancel_Click writes back into CommonBase.CNN.clang before
		/// closing.
		/// </summary>
		private int tempclang;
		#region windows form designer generated code

		public frmAddValue1()
		{
			myconnstring = CommonBase.CNN.GetConnectionString();
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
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

		//Required by the Windows Form Designer
		private System.ComponentModel.Container components;

		internal System.Windows.Forms.Button btnIssue;
		internal System.Windows.Forms.Button btnCancel;
		internal System.Windows.Forms.Button btnLanguage;

		internal System.Windows.Forms.Label lblGiftCardno;

    	


		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Button Button38;
		internal System.Windows.Forms.Button Button37;
		internal System.Windows.Forms.Button button29;
		internal System.Windows.Forms.Button button30;
		internal System.Windows.Forms.Button button31;
		internal System.Windows.Forms.Button button32;
		internal System.Windows.Forms.Button button33;
		internal System.Windows.Forms.Button button34;
		internal System.Windows.Forms.Button button35;
		internal System.Windows.Forms.Button button36;
		internal System.Windows.Forms.Button button39;
		internal System.Windows.Forms.Button button41;
		internal System.Windows.Forms.Button button42;
		internal System.Windows.Forms.Button button43;
		internal System.Windows.Forms.Button button44;
		internal System.Windows.Forms.Button button45;
		internal System.Windows.Forms.Button button48;
		internal System.Windows.Forms.Button button49;
		internal System.Windows.Forms.Button button50;
		internal System.Windows.Forms.Button button51;
		internal System.Windows.Forms.Button button52;
		internal System.Windows.Forms.Button button53;
		internal System.Windows.Forms.Button button54;
		internal System.Windows.Forms.Button button55;
		internal System.Windows.Forms.Button button56;
		internal System.Windows.Forms.Button button15;
		internal System.Windows.Forms.Button button16;
		internal System.Windows.Forms.Button button17;
		internal System.Windows.Forms.Button button19;
		internal System.Windows.Forms.Button button20;
		internal System.Windows.Forms.Button button21;
		internal System.Windows.Forms.Button button22;
		internal System.Windows.Forms.Button button23;
		internal System.Windows.Forms.Button button24;
		internal System.Windows.Forms.Button button25;
		internal System.Windows.Forms.Button button26;
		internal System.Windows.Forms.Button button27;
		internal System.Windows.Forms.Button button28;
		internal System.Windows.Forms.Button button14;
		internal System.Windows.Forms.Button button13;
		internal System.Windows.Forms.Button button12;
		internal System.Windows.Forms.Button button11;
		internal System.Windows.Forms.Button button10;
		internal System.Windows.Forms.Button button9;
		internal System.Windows.Forms.Button button8;
		internal System.Windows.Forms.Button button7;
		internal System.Windows.Forms.Button button6;
		internal System.Windows.Forms.Button button5;
		internal System.Windows.Forms.Button button4;
		internal System.Windows.Forms.Button button3;
		internal System.Windows.Forms.Button button2;
		internal System.Windows.Forms.Button button1;
		/// <summary>
		/// Wires every handler, then applies layout and text from the form's resources. Each key
		/// button's Tag holds either a SendKeys string such as "{LEFT}" or "A", or one of the
		/// command words "Clear" and "CapsLock" that KeyButton_Click handles itself.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddValue1));
			this.lblGiftCardno = new System.Windows.Forms.Label();
			this.lblGiftCardno.Click += new System.EventHandler(this.lblGiftCardno_Click);
			this.Load += new System.EventHandler(this.frmIssGiftCard_Load);
			this.btnIssue = new System.Windows.Forms.Button();
			this.btnIssue.Click += new System.EventHandler(this.btnIssue_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnLanguage = new System.Windows.Forms.Button();
			this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.Button38 = new System.Windows.Forms.Button();
			this.Button38.Click += new System.EventHandler(this.Button38_Click);
			this.Button37 = new System.Windows.Forms.Button();
			this.Button37.Click += new System.EventHandler(this.Button37_Click);
			this.button29 = new System.Windows.Forms.Button();
			this.button29.Click += new System.EventHandler(this.button29_Click);
			this.button30 = new System.Windows.Forms.Button();
			this.button30.Click += new System.EventHandler(this.button30_Click);
			this.button31 = new System.Windows.Forms.Button();
			this.button31.Click += new System.EventHandler(this.button31_Click);
			this.button32 = new System.Windows.Forms.Button();
			this.button32.Click += new System.EventHandler(this.button32_Click);
			this.button33 = new System.Windows.Forms.Button();
			this.button33.Click += new System.EventHandler(this.button33_Click);
			this.button34 = new System.Windows.Forms.Button();
			this.button34.Click += new System.EventHandler(this.button34_Click);
			this.button35 = new System.Windows.Forms.Button();
			this.button35.Click += new System.EventHandler(this.button35_Click);
			this.button36 = new System.Windows.Forms.Button();
			this.button36.Click += new System.EventHandler(this.button36_Click);
			this.button39 = new System.Windows.Forms.Button();
			this.button39.Click += new System.EventHandler(this.button39_Click);
			this.button41 = new System.Windows.Forms.Button();
			this.button41.Click += new System.EventHandler(this.button41_Click);
			this.button42 = new System.Windows.Forms.Button();
			this.button42.Click += new System.EventHandler(this.button42_Click);
			this.button43 = new System.Windows.Forms.Button();
			this.button43.Click += new System.EventHandler(this.button43_Click);
			this.button44 = new System.Windows.Forms.Button();
			this.button44.Click += new System.EventHandler(this.button44_Click);
			this.button45 = new System.Windows.Forms.Button();
			this.button45.Click += new System.EventHandler(this.button45_Click);
			this.button48 = new System.Windows.Forms.Button();
			this.button48.Click += new System.EventHandler(this.button48_Click);
			this.button49 = new System.Windows.Forms.Button();
			this.button49.Click += new System.EventHandler(this.button49_Click);
			this.button50 = new System.Windows.Forms.Button();
			this.button50.Click += new System.EventHandler(this.button50_Click);
			this.button51 = new System.Windows.Forms.Button();
			this.button51.Click += new System.EventHandler(this.button51_Click);
			this.button52 = new System.Windows.Forms.Button();
			this.button52.Click += new System.EventHandler(this.button52_Click);
			this.button53 = new System.Windows.Forms.Button();
			this.button53.Click += new System.EventHandler(this.button53_Click);
			this.button54 = new System.Windows.Forms.Button();
			this.button54.Click += new System.EventHandler(this.button54_Click);
			this.button55 = new System.Windows.Forms.Button();
			this.button55.Click += new System.EventHandler(this.button55_Click);
			this.button56 = new System.Windows.Forms.Button();
			this.button56.Click += new System.EventHandler(this.button56_Click);
			this.button15 = new System.Windows.Forms.Button();
			this.button15.Click += new System.EventHandler(this.button15_Click);
			this.button16 = new System.Windows.Forms.Button();
			this.button16.Click += new System.EventHandler(this.button16_Click);
			this.button17 = new System.Windows.Forms.Button();
			this.button17.Click += new System.EventHandler(this.button17_Click);
			this.button19 = new System.Windows.Forms.Button();
			this.button19.Click += new System.EventHandler(this.button19_Click);
			this.button20 = new System.Windows.Forms.Button();
			this.button20.Click += new System.EventHandler(this.button20_Click);
			this.button21 = new System.Windows.Forms.Button();
			this.button21.Click += new System.EventHandler(this.button21_Click);
			this.button22 = new System.Windows.Forms.Button();
			this.button22.Click += new System.EventHandler(this.button22_Click);
			this.button23 = new System.Windows.Forms.Button();
			this.button23.Click += new System.EventHandler(this.button23_Click);
			this.button24 = new System.Windows.Forms.Button();
			this.button24.Click += new System.EventHandler(this.button24_Click);
			this.button25 = new System.Windows.Forms.Button();
			this.button25.Click += new System.EventHandler(this.button25_Click);
			this.button26 = new System.Windows.Forms.Button();
			this.button26.Click += new System.EventHandler(this.button26_Click);
			this.button27 = new System.Windows.Forms.Button();
			this.button27.Click += new System.EventHandler(this.button27_Click);
			this.button28 = new System.Windows.Forms.Button();
			this.button28.Click += new System.EventHandler(this.button28_Click);
			this.button14 = new System.Windows.Forms.Button();
			this.button14.Click += new System.EventHandler(this.button14_Click);
			this.button13 = new System.Windows.Forms.Button();
			this.button13.Click += new System.EventHandler(this.button13_Click);
			this.button12 = new System.Windows.Forms.Button();
			this.button12.Click += new System.EventHandler(this.button12_Click);
			this.button11 = new System.Windows.Forms.Button();
			this.button11.Click += new System.EventHandler(this.button11_Click);
			this.button10 = new System.Windows.Forms.Button();
			this.button10.Click += new System.EventHandler(this.button10_Click);
			this.button9 = new System.Windows.Forms.Button();
			this.button9.Click += new System.EventHandler(this.button9_Click);
			this.button8 = new System.Windows.Forms.Button();
			this.button8.Click += new System.EventHandler(this.button8_Click);
			this.button7 = new System.Windows.Forms.Button();
			this.button7.Click += new System.EventHandler(this.button7_Click);
			this.button6 = new System.Windows.Forms.Button();
			this.button6.Click += new System.EventHandler(this.button6_Click);
			this.button5 = new System.Windows.Forms.Button();
			this.button5.Click += new System.EventHandler(this.button5_Click);
			this.button4 = new System.Windows.Forms.Button();
			this.button4.Click += new System.EventHandler(this.button4_Click);
			this.button3 = new System.Windows.Forms.Button();
			this.button3.Click += new System.EventHandler(this.button3_Click);
			this.button2 = new System.Windows.Forms.Button();
			this.button2.Click += new System.EventHandler(this.button2_Click);
			this.button1 = new System.Windows.Forms.Button();
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.txtCardNo = new System.Windows.Forms.TextBox();
			this.txtCardNo.TextChanged += new System.EventHandler(this.TextBox1_TextChanged);
			this.txtCardNo.GotFocus += new System.EventHandler(this.txtCardNo_GotFocus);
			this.lblBalance = new System.Windows.Forms.Label();
            this.lbNewID = new System.Windows.Forms.Label();
			this.txtAmount = new System.Windows.Forms.TextBox();
			this.txtAmount.GotFocus += new System.EventHandler(this.txtNewCardID_GotFocus);
			this.txtAmount.TextChanged += new System.EventHandler(this.txtNewCardID_TextChanged);
			this.Panel1.SuspendLayout();
			this.SuspendLayout();
			//
			//lblGiftCardno
			//
			resources.ApplyResources(this.lblGiftCardno, "lblGiftCardno");
			this.lblGiftCardno.Name = "lblGiftCardno";
			//
			//btnIssue
			//
			resources.ApplyResources(this.btnIssue, "btnIssue");
			this.btnIssue.Name = "btnIssue";
			//
			//btnCancel
			//
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			//
			//btnLanguage
			//
			this.btnLanguage.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.btnLanguage, "btnLanguage");
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.UseVisualStyleBackColor = false;
			//
			//Panel1
			//
			this.Panel1.Controls.Add(this.Button38);
			this.Panel1.Controls.Add(this.Button37);
			this.Panel1.Controls.Add(this.button29);
			this.Panel1.Controls.Add(this.button30);
			this.Panel1.Controls.Add(this.button31);
			this.Panel1.Controls.Add(this.button32);
			this.Panel1.Controls.Add(this.button33);
			this.Panel1.Controls.Add(this.button34);
			this.Panel1.Controls.Add(this.button35);
			this.Panel1.Controls.Add(this.button36);
			this.Panel1.Controls.Add(this.button39);
			this.Panel1.Controls.Add(this.button41);
			this.Panel1.Controls.Add(this.button42);
			this.Panel1.Controls.Add(this.button43);
			this.Panel1.Controls.Add(this.button44);
			this.Panel1.Controls.Add(this.button45);
			this.Panel1.Controls.Add(this.button48);
			this.Panel1.Controls.Add(this.button49);
			this.Panel1.Controls.Add(this.button50);
			this.Panel1.Controls.Add(this.button51);
			this.Panel1.Controls.Add(this.button52);
			this.Panel1.Controls.Add(this.button53);
			this.Panel1.Controls.Add(this.button54);
			this.Panel1.Controls.Add(this.button55);
			this.Panel1.Controls.Add(this.button56);
			this.Panel1.Controls.Add(this.button15);
			this.Panel1.Controls.Add(this.button16);
			this.Panel1.Controls.Add(this.button17);
			this.Panel1.Controls.Add(this.button19);
			this.Panel1.Controls.Add(this.button20);
			this.Panel1.Controls.Add(this.button21);
			this.Panel1.Controls.Add(this.button22);
			this.Panel1.Controls.Add(this.button23);
			this.Panel1.Controls.Add(this.button24);
			this.Panel1.Controls.Add(this.button25);
			this.Panel1.Controls.Add(this.button26);
			this.Panel1.Controls.Add(this.button27);
			this.Panel1.Controls.Add(this.button28);
			this.Panel1.Controls.Add(this.button14);
			this.Panel1.Controls.Add(this.button13);
			this.Panel1.Controls.Add(this.button12);
			this.Panel1.Controls.Add(this.button11);
			this.Panel1.Controls.Add(this.button10);
			this.Panel1.Controls.Add(this.button9);
			this.Panel1.Controls.Add(this.button8);
			this.Panel1.Controls.Add(this.button7);
			this.Panel1.Controls.Add(this.button6);
			this.Panel1.Controls.Add(this.button5);
			this.Panel1.Controls.Add(this.button4);
			this.Panel1.Controls.Add(this.button3);
			this.Panel1.Controls.Add(this.button2);
			this.Panel1.Controls.Add(this.button1);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			//
			//Button38
			//
			this.Button38.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.Button38, "Button38");
			this.Button38.Name = "Button38";
			this.Button38.Tag = "-";
			//
			//Button37
			//
			this.Button37.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.Button37, "Button37");
			this.Button37.Name = "Button37";
			this.Button37.Tag = ".";
			//
			//button29
			//
			this.button29.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button29, "button29");
			this.button29.Name = "button29";
			this.button29.Tag = "{ENTER}";
			//
			//button30
			//
			this.button30.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button30, "button30");
			this.button30.Name = "button30";
			this.button30.Tag = "0";
			//
			//button31
			//
			this.button31.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button31, "button31");
			this.button31.Name = "button31";
			this.button31.Tag = "CapsLock";
			//
			//button32
			//
			this.button32.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button32, "button32");
			this.button32.Name = "button32";
			this.button32.Tag = "{END}";
			//
			//button33
			//
			this.button33.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button33, "button33");
			this.button33.Name = "button33";
			this.button33.Tag = "{RIGHT}";
			//
			//button34
			//
			this.button34.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button34, "button34");
			this.button34.Name = "button34";
			this.button34.Tag = "{DOWN}";
			//
			//button35
			//
			this.button35.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button35, "button35");
			this.button35.Name = "button35";
			this.button35.Tag = "{LEFT}";
			//
			//button36
			//
			this.button36.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button36, "button36");
			this.button36.Name = "button36";
			this.button36.Tag = "{HOME}";
			//
			//button39
			//
			this.button39.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button39, "button39");
			this.button39.Name = "button39";
			this.button39.Tag = "{SPACE}";
			//
			//button41
			//
			this.button41.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button41, "button41");
			this.button41.Name = "button41";
			this.button41.Tag = "+{TAB}";
			//
			//button42
			//
			this.button42.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button42, "button42");
			this.button42.Name = "button42";
			this.button42.Tag = "{TAB}";
			//
			//button43
			//
			this.button43.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button43, "button43");
			this.button43.Name = "button43";
			this.button43.Tag = "3";
			//
			//button44
			//
			this.button44.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button44, "button44");
			this.button44.Name = "button44";
			this.button44.Tag = "2";
			//
			//button45
			//
			this.button45.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button45, "button45");
			this.button45.Name = "button45";
			this.button45.Tag = "1";
			//
			//button48
			//
			this.button48.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button48, "button48");
			this.button48.Name = "button48";
			this.button48.Tag = "{UP}";
			//
			//button49
			//
			this.button49.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button49, "button49");
			this.button49.Name = "button49";
			this.button49.Tag = ",";
			//
			//button50
			//
			this.button50.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button50, "button50");
			this.button50.Name = "button50";
			this.button50.Tag = "M";
			//
			//button51
			//
			this.button51.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button51, "button51");
			this.button51.Name = "button51";
			this.button51.Tag = "N";
			//
			//button52
			//
			this.button52.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button52, "button52");
			this.button52.Name = "button52";
			this.button52.Tag = "B";
			//
			//button53
			//
			this.button53.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button53, "button53");
			this.button53.Name = "button53";
			this.button53.Tag = "V";
			//
			//button54
			//
			this.button54.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button54, "button54");
			this.button54.Name = "button54";
			this.button54.Tag = "C";
			//
			//button55
			//
			this.button55.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button55, "button55");
			this.button55.Name = "button55";
			this.button55.Tag = "X";
			//
			//button56
			//
			this.button56.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button56, "button56");
			this.button56.Name = "button56";
			this.button56.Tag = "Z";
			//
			//button15
			//
			this.button15.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button15, "button15");
			this.button15.Name = "button15";
			this.button15.Tag = "6";
			//
			//button16
			//
			this.button16.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button16, "button16");
			this.button16.Name = "button16";
			this.button16.Tag = "5";
			//
			//button17
			//
			this.button17.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button17, "button17");
			this.button17.Name = "button17";
			this.button17.Tag = "4";
			//
			//button19
			//
			this.button19.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button19, "button19");
			this.button19.Name = "button19";
			this.button19.Tag = "{BACKSPACE}";
			//
			//button20
			//
			this.button20.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button20, "button20");
			this.button20.Name = "button20";
			this.button20.Tag = "L";
			//
			//button21
			//
			this.button21.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button21, "button21");
			this.button21.Name = "button21";
			this.button21.Tag = "K";
			//
			//button22
			//
			this.button22.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button22, "button22");
			this.button22.Name = "button22";
			this.button22.Tag = "J";
			//
			//button23
			//
			this.button23.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button23, "button23");
			this.button23.Name = "button23";
			this.button23.Tag = "H";
			//
			//button24
			//
			this.button24.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button24, "button24");
			this.button24.Name = "button24";
			this.button24.Tag = "G";
			//
			//button25
			//
			this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button25, "button25");
			this.button25.Name = "button25";
			this.button25.Tag = "F";
			//
			//button26
			//
			this.button26.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button26, "button26");
			this.button26.Name = "button26";
			this.button26.Tag = "D";
			//
			//button27
			//
			this.button27.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button27, "button27");
			this.button27.Name = "button27";
			this.button27.Tag = "S";
			//
			//button28
			//
			this.button28.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button28, "button28");
			this.button28.Name = "button28";
			this.button28.Tag = "A";
			//
			//button14
			//
			this.button14.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button14, "button14");
			this.button14.Name = "button14";
			this.button14.Tag = "9";
			//
			//button13
			//
			this.button13.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button13, "button13");
			this.button13.Name = "button13";
			this.button13.Tag = "8";
			//
			//button12
			//
			this.button12.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button12, "button12");
			this.button12.Name = "button12";
			this.button12.Tag = "7";
			//
			//button11
			//
			this.button11.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button11, "button11");
			this.button11.Name = "button11";
			this.button11.Tag = "Clear";
			//
			//button10
			//
			this.button10.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button10, "button10");
			this.button10.Name = "button10";
			this.button10.Tag = "P";
			//
			//button9
			//
			this.button9.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button9, "button9");
			this.button9.Name = "button9";
			this.button9.Tag = "O";
			//
			//button8
			//
			this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button8, "button8");
			this.button8.Name = "button8";
			this.button8.Tag = "I";
			//
			//button7
			//
			this.button7.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button7, "button7");
			this.button7.Name = "button7";
			this.button7.Tag = "U";
			//
			//button6
			//
			this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button6, "button6");
			this.button6.Name = "button6";
			this.button6.Tag = "Y";
			//
			//button5
			//
			this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button5, "button5");
			this.button5.Name = "button5";
			this.button5.Tag = "T";
			//
			//button4
			//
			this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button4, "button4");
			this.button4.Name = "button4";
			this.button4.Tag = "R";
			//
			//button3
			//
			this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button3, "button3");
			this.button3.Name = "button3";
			this.button3.Tag = "E";
			//
			//button2
			//
			this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button2, "button2");
			this.button2.Name = "button2";
			this.button2.Tag = "W";
			//
			//button1
			//
			this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.Tag = "Q";
			//
			//txtCardNo
			//
			resources.ApplyResources(this.txtCardNo, "txtCardNo");
			this.txtCardNo.Name = "txtCardNo";
			//
			//lblBalance
			//
			resources.ApplyResources(this.lblBalance, "lblBalance");
			this.lblBalance.Name = "lblBalance";
			//
			//lbNewID
			//
			resources.ApplyResources(this.lbNewID, "lbNewID");
			this.lbNewID.Name = "lbNewID";
			//
			//txtAmount
			//
			resources.ApplyResources(this.txtAmount, "txtAmount");
			this.txtAmount.Name = "txtAmount";
			//
			//frmAddValue
			//
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.txtAmount);
			this.Controls.Add(this.lbNewID);
			this.Controls.Add(this.txtCardNo);
			this.Controls.Add(this.lblBalance);
			this.Controls.Add(this.Panel1);
			this.Controls.Add(this.btnLanguage);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnIssue);
			this.Controls.Add(this.lblGiftCardno);
			this.Name = "frmAddValue";
			this.Panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

        /// <summary>
        /// Holds the result of the cashier login done on load; -1 means the login failed or was
        /// cancelled.
        /// </summary>
        private int WaiterLoginID = -1;

		private void TextBox1_TextChanged(System.Object sender, System.EventArgs e)
		{
			// Full-width punctuation is mapped to ASCII first so swiped track text still matches,
			// e.g. "％B123^X？；…" becomes "%B123^X?;…".
			string sTrack1Data = txtCardNo.Text.Replace("？", "?").Replace("；", ";").Replace("％", "%");

			// Treated as a swipe only when it starts with %, ends with ? and has a ; after the
			// first character, as a track 1 plus track 2 read does.
			if (sTrack1Data.StartsWith("%") && sTrack1Data.EndsWith("?") && sTrack1Data.IndexOf(";") > 0)
			{
				string sCardTrackLimit;
				string[] sResults;
				sCardTrackLimit = "%^?;=";
				// Splits on every one of the five separators. For example
				// "%B6012345^NAME^2512?;6012345=2512?" gives "", "B6012345", "NAME", "2512", "",
				// "6012345", "2512", "": eight fields.
				sResults = sTrack1Data.Split(sCardTrackLimit.ToCharArray());

				if (sResults.Length >= 6)
				{
					// Field 1 with any leading or trailing B removed, so the example above yields
					// "6012345". Setting Text raises TextChanged again, but the new text no longer
					// starts with % and the swipe branch is skipped on that pass.
					txtCardNo.Text = sResults[1].Trim("B".ToCharArray());
				}
				else
				{
					// A swipe with fewer than six fields empties the box rather than leaving raw
					// track text.
					txtCardNo.Text = string.Empty;
				}
			}
			txtCardNo.Text = CommonBase.CreditFunction.GiftCardTrim(txtCardNo.Text);
			// Replacing Text moves the caret to the start; putting it at the end makes the next
			// typed or sent key append.
			txtCardNo.SelectionStart = txtCardNo.Text.Length;
		}

        /// <summary>
        /// Switches language in place, without reopening the form.
        /// </summary>
        private void btnLanguage_Click(object sender, EventArgs e)
        {
			languagesetnoflash();
	
        }



        /// <summary>
        /// Looks up the card before parsing the amount, so a bad amount still costs a query. The
        /// outcome is shown in lblBalance.
        /// </summary>
        private void btnIssue_Click(object sender, EventArgs e)
        {
			string cardid;
			double add;
			System.Data.DataTable TmpDataTable = new System.Data.DataTable();

			cardid = txtCardNo.Text;
			// Single quotes are doubled so the card number can sit inside the quoted SQL literal
			// below.
			string safeCardId = cardid.Replace("'", "''");
			string dt = CommonBase.CNN.GetDateStr(DateTime.Now);
			System.Data.IDbConnection DBConn;
			string yy= "select cardid,balance from GiftCard where cardid='" + safeCardId + "'";
			DBConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			TmpDataTable = CommonBase.GlobalLib.TableFill(DBConn,yy,null);

			try
			{
				
				// double.Parse follows the thread's CurrentCulture; the language toggle changes
				// only CurrentUICulture, so the accepted decimal separator does not change with
				// it.
				add = double.Parse(txtAmount.Text);
			}
			catch (Exception)
			{

				// An unparsable amount closes the connection and returns without changing
				// lblBalance.
				DBConn.Close();
				return;
			}

			if (TmpDataTable.Rows.Count == 0)
			{
				lblBalance.Text = "Can't find your card, please input you card number again and try it again";
			}
			else 
			{
				string sql;
				// The balance is added to inside the UPDATE itself, so no old balance is read
				// back: a stored 40 with an amount of 25 becomes 65.
				sql="update giftcard set balance=balance + "+add+" where cardid='" + safeCardId + "'";

				CommonBase.GlobalLib.UpdateDB(DBConn, sql, null);
				lblBalance.Text = "Your card's Add value work is finished ";
			}
			
			DBConn.Close();
			new frmMessage1();
        }

        /// <summary>
        /// Every key button handler forwards to KeyButton_Click; the clicked button arrives as
        /// sender and its Tag chooses the action.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            KeyButton_Click(sender, e);
        }

        private void button3_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button4_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button5_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button6_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button7_Click(object sender, EventArgs e)
        {
           
			KeyButton_Click(sender, e);
        }

        private void button8_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button9_Click(object sender, EventArgs e)
        {
	
			KeyButton_Click(sender, e);
        }

        private void button10_Click(object sender, EventArgs e)
        {
		
			KeyButton_Click(sender, e);
        }

        private void button11_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button12_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button13_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button14_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button15_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button16_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button17_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button18_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button19_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button20_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button21_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button22_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button23_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button24_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button25_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button26_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button27_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button28_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button29_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button30_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button31_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button32_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button33_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button34_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button35_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button36_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void Button37_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void Button38_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button39_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button41_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button42_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button43_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button44_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button45_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button48_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button49_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button50_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button51_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button52_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button53_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button54_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button55_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }

        private void button56_Click(object sender, EventArgs e)
        {
			KeyButton_Click(sender, e);
        }
        /// <summary>
        /// Caps state for the on-screen keyboard; reset to false on load, so letters start lower
        /// case.
        /// </summary>
        bool IsCapsLock;
        private void KeyButton_Click(object sender, EventArgs e)
        {
            string tagKey = ((Button)sender).Tag.ToString();
           
            if (tagKey == "Clear")
            {
                // 清除
                InputControl.Text = "";
            }
            else if (tagKey == "CapsLock")
            {
                // 点击大小写锁转换大小写
                IsCapsLock = !IsCapsLock;
            }
            else 
            {
                // Only single-character tags from A to Z are lowered, e.g. Tag "Q" sends "q" while
                // caps is off. Digits, punctuation and brace codes such as "{TAB}" pass through
                // unchanged.
                if (tagKey.Length == 1 && IsCapsLock == false && Convert.ToChar(tagKey) >= 'A' && Convert.ToChar(tagKey) <= 'Z')
                {
                    // 点击字母，如果大小写锁为小写，那么转换为小字母
                    tagKey = tagKey.ToLower();
                }

                if (tagKey == "{SPACE}")
                {
                    // Rewritten as a parenthesised group holding one space, which SendKeys sends
                    // as a single space keystroke.
                    tagKey = "( )";
                }

                // 自动发送键盘输入命令
                SendKeys.Send(tagKey);
            }
            // 设置输入焦点
            InputControl.Focus();
        }

		private void languagesetnoflash()
		{
	
			// 1 - clang flips 0 and 1, so CommonBase.CNN.languages needs at least two entries;
			// clang 0 becomes 1 and back.
			CommonBase.CNN.clang = 1 - CommonBase.CNN.clang;
			CommonBase.CNN.langstr = CommonBase.CNN.languages[CommonBase.CNN.clang];

			// Changes the UI culture for the whole thread, so forms opened later also pick up the
			// new language.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);
			// Reads this form's resources under the new UI culture. Only the five captions below
			// are reloaded; lblBalance and the key buttons keep their current text.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddValue1));

			lblGiftCardno.Text =resources.GetString("lblGiftCardno.Text");
			btnCancel.Text =resources.GetString("btnCancel.Text");
			btnIssue.Text =resources.GetString("btnIssue.Text");
			btnLanguage.Text =resources.GetString("btnLanguage.Text");
			lbNewID.Text =resources.GetString("lbNewID.Text");

		}

        private void lblGiftCardno_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs the login checks first, then applies the saved language index and reloads the same
        /// five captions as languagesetnoflash.
        /// </summary>
        private void frmIssGiftCard_Load(object sender, EventArgs e)
        {
			IsCapsLock = false;
            if (CommonBase.CNN.PasswordForGiftCard)
            {
                // Asked only when CommonBase.CNN.PasswordForGiftCard is set; -1 closes the form.
                WaiterLoginID = AdminLogin.CashierGetloginID();
                if (WaiterLoginID == -1)
                {
                    this.Close();
                }
                // When the admin password is also required, only login ID 0 keeps the form open.
                if (CommonBase.CNN.AdminPwdForGiftCard && WaiterLoginID != 0)
                {
                    this.Close();
                }
            }

			// Rebuilds langstr from the stored index so the form opens in the last chosen
			// language.
			CommonBase.CNN.langstr = CommonBase.CNN.languages[CommonBase.CNN.clang];
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(CommonBase.CNN.langstr);

            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAddValue1));
          
            lblGiftCardno.Text = resources.GetString("lblGiftCardno.Text");
            btnCancel.Text = resources.GetString("btnCancel.Text");
            btnIssue.Text = resources.GetString("btnIssue.Text");
            btnLanguage.Text = resources.GetString("btnLanguage.Text");
            lbNewID.Text = resources.GetString("lbNewID.Text");
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Restores the language index held in tempclang before closing.
            CommonBase.CNN.clang = tempclang;
            this.Close();
        }

        private void txtCardNo_GotFocus(object sender, EventArgs e)
        {
			// Records which text box the on-screen keys should type into.
			InputControl = (TextBox)sender;
        }

        private void txtExpiredDay_GotFocus(object sender, EventArgs e)
        {
			InputControl = (TextBox)sender;
        }

        private void txtAmount_GotFocus(object sender, EventArgs e)
        {
			InputControl = (TextBox)sender;
        }

        private void cmbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
     
        }


        private void txtGiftCardAmount_GotFocus(object sender, EventArgs e)
        {
			InputControl = (TextBox)sender;
        }

        private void txtDiscount_GotFocus(object sender, EventArgs e)
        {
			InputControl = (TextBox)sender;
        }

        /// <summary>
        /// Wired to txtAmount's GotFocus event, so focusing the amount box makes it the key target.
        /// </summary>
        private void txtNewCardID_GotFocus(object sender, EventArgs e)
        {
			InputControl = (TextBox)sender;
        }

        /// <summary>
        /// Wired to txtAmount and applies the same swipe parsing as the card box: a track string
        /// typed or swiped here is cut to field 1 with B trimmed, or emptied. It skips the
        /// full-width mapping and GiftCardTrim.
        /// </summary>
        private void txtNewCardID_TextChanged(object sender, EventArgs e)
        {
			string sTrack1Data = txtAmount.Text;

			if (sTrack1Data.StartsWith("%") && sTrack1Data.EndsWith("?") && sTrack1Data.IndexOf(";") > 0)
			{
				string sCardTrackLimit;
				string[] sResults;
				sCardTrackLimit = "%^?;=";
				sResults = sTrack1Data.Split(sCardTrackLimit.ToCharArray());

				if (sResults.Length >= 6)
				{
					txtAmount.Text = sResults[1].Trim("B".ToCharArray());
				}
				else
				{
					txtAmount.Text = string.Empty;
				}
			}
        }
    }
}

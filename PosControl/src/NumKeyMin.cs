/*
 * A numeric touch keypad for a bound text box: each of the twelve buttons forwards its Click to
 * one shared handler, which reads the button's caption and either clears the box or types the
 * caption with SendKeys. After either action it moves focus back to that box. The only state the
 * keypad shares with its host is the public InputControl field. PerformKeyDown separately posts a
 * raw key-down message to any window handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace NorraRo.PosControl
{
  /// <summary>
  /// Twelve 50x40 buttons in a 3x4 grid with 1-pixel gaps fill a 152x163 panel; every click goes
  /// through KeyButton_Click.
  /// </summary>
  public class NumKeyMin : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Hosts all twelve buttons; the control itself is sized 152x164, one pixel taller than this
    /// panel.
    /// </summary>
    private System.Windows.Forms.Panel panel1;
    /// <summary>
    /// Buttons are internal so code in the same assembly can reach them; each one's Text is what
    /// KeyButton_Click acts on, so changing a caption changes what that key does.
    /// </summary>
    internal System.Windows.Forms.Button InputButton9;
    internal System.Windows.Forms.Button InputButton8;
    internal System.Windows.Forms.Button InputButton7;
    internal System.Windows.Forms.Button InputButton1;
    internal System.Windows.Forms.Button InputButton2;
    internal System.Windows.Forms.Button InputButton3;
    internal System.Windows.Forms.Button InputButton0;
    internal System.Windows.Forms.Button InputButtonDot;
    /// <summary>
    /// Its caption is "Clear", so despite the name this key empties InputControl instead of sending
    /// an Enter key.
    /// </summary>
    internal System.Windows.Forms.Button InputButtonEnter;
    internal System.Windows.Forms.Button InputButton6;
    internal System.Windows.Forms.Button InputButton5;
    internal System.Windows.Forms.Button InputButton4;
    /// <summary>
    /// Any TextBoxBase, such as a TextBox or RichTextBox, can be the target; the keypad keeps no
    /// text of its own and never reads the box's contents.
    /// </summary>
    public System.Windows.Forms.TextBoxBase InputControl;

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


    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel1 = new System.Windows.Forms.Panel();
      this.InputButton9 = new System.Windows.Forms.Button();
      this.InputButton8 = new System.Windows.Forms.Button();
      this.InputButton7 = new System.Windows.Forms.Button();
      this.InputButton1 = new System.Windows.Forms.Button();
      this.InputButton2 = new System.Windows.Forms.Button();
      this.InputButton3 = new System.Windows.Forms.Button();
      this.InputButton0 = new System.Windows.Forms.Button();
      this.InputButtonDot = new System.Windows.Forms.Button();
      this.InputButtonEnter = new System.Windows.Forms.Button();
      this.InputButton6 = new System.Windows.Forms.Button();
      this.InputButton5 = new System.Windows.Forms.Button();
      this.InputButton4 = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.InputButton9);
      this.panel1.Controls.Add(this.InputButton8);
      this.panel1.Controls.Add(this.InputButton7);
      this.panel1.Controls.Add(this.InputButton1);
      this.panel1.Controls.Add(this.InputButton2);
      this.panel1.Controls.Add(this.InputButton3);
      this.panel1.Controls.Add(this.InputButton0);
      this.panel1.Controls.Add(this.InputButtonDot);
      this.panel1.Controls.Add(this.InputButtonEnter);
      this.panel1.Controls.Add(this.InputButton6);
      this.panel1.Controls.Add(this.InputButton5);
      this.panel1.Controls.Add(this.InputButton4);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(152, 163);
      this.panel1.TabIndex = 0;
      // 
      // InputButton9
      // 
      this.InputButton9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton9.Location = new System.Drawing.Point(102, 0);
      this.InputButton9.Name = "InputButton9";
      this.InputButton9.Size = new System.Drawing.Size(50, 40);
      this.InputButton9.TabIndex = 74;
      this.InputButton9.Text = "9";
      this.InputButton9.Click += new System.EventHandler(this.InputButton9_Click);
      // 
      // InputButton8
      // 
      this.InputButton8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton8.Location = new System.Drawing.Point(51, 0);
      this.InputButton8.Name = "InputButton8";
      this.InputButton8.Size = new System.Drawing.Size(50, 40);
      this.InputButton8.TabIndex = 73;
      this.InputButton8.Text = "8";
      this.InputButton8.Click += new System.EventHandler(this.InputButton8_Click);
      // 
      // InputButton7
      // 
      this.InputButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton7.Location = new System.Drawing.Point(0, 0);
      this.InputButton7.Name = "InputButton7";
      this.InputButton7.Size = new System.Drawing.Size(50, 40);
      this.InputButton7.TabIndex = 72;
      this.InputButton7.Text = "7";
      this.InputButton7.Click += new System.EventHandler(this.InputButton7_Click);
      // 
      // InputButton1
      // 
      this.InputButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton1.Location = new System.Drawing.Point(0, 82);
      this.InputButton1.Name = "InputButton1";
      this.InputButton1.Size = new System.Drawing.Size(50, 40);
      this.InputButton1.TabIndex = 78;
      this.InputButton1.Text = "1";
      this.InputButton1.Click += new System.EventHandler(this.InputButton1_Click);
      // 
      // InputButton2
      // 
      this.InputButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton2.Location = new System.Drawing.Point(51, 82);
      this.InputButton2.Name = "InputButton2";
      this.InputButton2.Size = new System.Drawing.Size(50, 40);
      this.InputButton2.TabIndex = 79;
      this.InputButton2.Text = "2";
      this.InputButton2.Click += new System.EventHandler(this.InputButton2_Click);
      // 
      // InputButton3
      // 
      this.InputButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton3.Location = new System.Drawing.Point(102, 82);
      this.InputButton3.Name = "InputButton3";
      this.InputButton3.Size = new System.Drawing.Size(50, 40);
      this.InputButton3.TabIndex = 80;
      this.InputButton3.Text = "3";
      this.InputButton3.Click += new System.EventHandler(this.InputButton3_Click);
      // 
      // InputButton0
      // 
      this.InputButton0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton0.Location = new System.Drawing.Point(0, 123);
      this.InputButton0.Name = "InputButton0";
      this.InputButton0.Size = new System.Drawing.Size(50, 40);
      this.InputButton0.TabIndex = 81;
      this.InputButton0.Text = "0";
      this.InputButton0.Click += new System.EventHandler(this.InputButton0_Click);
      // 
      // InputButtonDot
      // 
      this.InputButtonDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButtonDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButtonDot.Location = new System.Drawing.Point(51, 123);
      this.InputButtonDot.Name = "InputButtonDot";
      this.InputButtonDot.Size = new System.Drawing.Size(50, 40);
      this.InputButtonDot.TabIndex = 82;
      this.InputButtonDot.Text = ".";
      this.InputButtonDot.Click += new System.EventHandler(this.InputButtonDot_Click);
      // 
      // InputButtonEnter
      // 
      this.InputButtonEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
      this.InputButtonEnter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButtonEnter.Location = new System.Drawing.Point(102, 123);
      this.InputButtonEnter.Name = "InputButtonEnter";
      this.InputButtonEnter.Size = new System.Drawing.Size(50, 40);
      this.InputButtonEnter.TabIndex = 83;
      this.InputButtonEnter.Text = "Clear";
      this.InputButtonEnter.Click += new System.EventHandler(this.InputButtonEnter_Click);
      // 
      // InputButton6
      // 
      this.InputButton6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton6.Location = new System.Drawing.Point(102, 41);
      this.InputButton6.Name = "InputButton6";
      this.InputButton6.Size = new System.Drawing.Size(50, 40);
      this.InputButton6.TabIndex = 77;
      this.InputButton6.Text = "6";
      this.InputButton6.Click += new System.EventHandler(this.InputButton6_Click);
      // 
      // InputButton5
      // 
      this.InputButton5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton5.Location = new System.Drawing.Point(51, 41);
      this.InputButton5.Name = "InputButton5";
      this.InputButton5.Size = new System.Drawing.Size(50, 40);
      this.InputButton5.TabIndex = 76;
      this.InputButton5.Text = "5";
      this.InputButton5.Click += new System.EventHandler(this.InputButton5_Click);
      // 
      // InputButton4
      // 
      this.InputButton4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
      this.InputButton4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.InputButton4.Location = new System.Drawing.Point(0, 41);
      this.InputButton4.Name = "InputButton4";
      this.InputButton4.Size = new System.Drawing.Size(50, 40);
      this.InputButton4.TabIndex = 75;
      this.InputButton4.Text = "4";
      this.InputButton4.Click += new System.EventHandler(this.InputButton4_Click);
      // 
      // NumKeyMin
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Name = "NumKeyMin";
      this.Size = new System.Drawing.Size(152, 164);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// InitializeComponent adds nothing to this container, so it stays null and Dispose's null
    /// check skips it.
    /// </summary>
    private System.ComponentModel.IContainer components = null;


    public NumKeyMin()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    // Key Event 전달 DLL Import
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern IntPtr PostMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// For example, PerformKeyDown(handle, Keys.Enter) posts the integer value of Keys.Enter as
    /// wParam, with lParam set to zero.
    /// </summary>
    private void PerformKeyDown(IntPtr hWndControl, Keys key)
    {
      // 0x0100 is WM_KEYDOWN; PostMessage queues it and returns without waiting for the target
      // window.
      Message msg = Message.Create(hWndControl, 0x0100, (System.IntPtr)(int)key, new IntPtr(0));
      // Only the message's fields are passed on; the Message struct serves just to assemble them.
      PostMessage(msg.HWnd, msg.Msg, (System.IntPtr)msg.WParam, (System.IntPtr)msg.LParam);
    }


    //화면에서 버튼을 클릭했을때 해당 이벤트는 여기서 다 처리되고 SendKeys.Send()에서 버튼의 글자가 보내지며
    //입력 컨트롤에 키 입력이 전달됩니다.
    private void KeyButton_Click(object sender, EventArgs e)
    {
      // The button caption decides the action: "Clear" empties InputControl and anything else is
      // typed. Captions must avoid SendKeys' special characters such as + ^ % ~ ( ) { } [ ], which
      // Send treats as commands.
      string aa = ((Button)sender).Text.ToString();   // Key Character
      // The comparison is exact and case-sensitive, so a caption of "clear" would be typed as text
      // instead.
      if (aa == "Clear")
      {
        InputControl.Clear();
      }
      else
      {
        // 이렇게 호출하면, 포커스를 가진 컨트롤에 키 입력이 전달됩니다.
        System.Windows.Forms.SendKeys.Send(aa);
      }
      // Send returns before the keystrokes are processed, so this focus change decides that they
      // land in InputControl rather than in the clicked button. InputControl must be set before
      // any click.
      InputControl.Focus();
    }


    /// <summary>
    /// Each forwarder passes sender unchanged so KeyButton_Click reads that button's own caption;
    /// clicking "7" sends "7", then focuses InputControl.
    /// </summary>
    private void InputButtonEnter_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButtonDot_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton0_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton1_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton2_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton3_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton4_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton5_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton6_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton7_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    private void InputButton8_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }

    /// <summary>
    /// Adding another key needs only a caption and a Click wired to a forwarder like this one.
    /// </summary>
    private void InputButton9_Click(object sender, System.EventArgs e)
    {
      KeyButton_Click(sender, e);
    }
  }
}

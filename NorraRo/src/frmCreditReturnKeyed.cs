/*
 * Lets an operator key in a card number and expiry date on an on-screen keyboard and send a credit
 * return, either over a TLS socket or through a dial-up modem on a serial port. Every key button
 * forwards to KeyButton_Click, which types the button's Tag into InputControl through SendKeys.
 * Confirm copies the two text boxes into the shared credit object, then calls RunClient or
 * RunModemClient for the primary server or phone number and, only when that call returns false,
 * once more for the secondary. Both senders stamp terminal, version and sequence on that same
 * object, read an opening message, send the request when tranTypeID is 1, and on a positive result
 * write the ACK byte, log, count down and close the form. isCancelled and myResp are public, so
 * the outcome can still be read from the form object afterwards.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;

namespace NorraRo
{
    /// <summary>
    /// With ControlBox off there is no title-bar close button; the shown code ends the form through
    /// Cancel, which disposes it, or through an approval in RunClient or RunModemClient, which
    /// calls Close.
    /// </summary>
    public class frmCreditReturnKeyed : System.Windows.Forms.Form
    {
        /// <summary>
        /// InitializeComponent here never creates this container, so the null check in Dispose
        /// covers the case where it stays unset.
        /// </summary>
        private System.ComponentModel.Container components;

        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label6;
        /// <summary>
        /// Read by Confirm as the expiry date text and copied unchanged into ExpDate.
        /// </summary>
        internal System.Windows.Forms.TextBox txtExpdate;
        /// <summary>
        /// Holds every on-screen key button; what a key types is the Tag set on it in
        /// InitializeComponent, not its name or position.
        /// </summary>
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
        internal System.Windows.Forms.Button btnConfirm;
        internal System.Windows.Forms.Button btnCancel;
        /// <summary>
        /// Status line written by both senders for retries, failures, declines and the closing
        /// countdown, drawn in salmon.
        /// </summary>
        internal System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// The card number typed here becomes ACcountNum and creditCardString when Confirm is
        /// pressed.
        /// </summary>
        internal System.Windows.Forms.TextBox txtCardNum;

        /// <summary>
        /// Passed by ref to Returnrequest, so that call may fill it or replace it with another
        /// instance; its ErrMsg is shown and logged when the result is negative.
        /// </summary>
        public CredReturnResp myResp = new CredReturnResp();
        //' add the bool to indicate if the form is cancel .
        protected TextBoxBase InputControl;
        /// <summary>
        /// Starts off, so letter keys type lower case until the CapsLock key is pressed; only that
        /// key changes it.
        /// </summary>
        bool IsCapsLock = false;
        /// <summary>
        /// Shared request object: Confirm writes the account and expiry, and each sender adds
        /// terminal, version and sequence before passing it on. A retry on the secondary server or
        /// phone number reuses this same object.
        /// </summary>
        public credit myCreditSaleRest;
        /// <summary>
        /// Stays false unless Cancel is pressed; an approval closes the form without touching it.
        /// </summary>
        public bool isCancelled = false;
        /// <summary>
        /// Full card number text copied on Confirm, kept public next to the trimmed value used in
        /// log lines.
        /// </summary>
        public string creditCardString = string.Empty;
        public string entryString;
        public string lastFiveCCNum;
        public string msgLine;
        /// <summary>
        /// Left at 0 by the parameterless constructor, and with 0 both senders skip the request and
        /// judge only the first read.
        /// </summary>
        public int tranTypeID;
        /// <summary>
        /// Created with the form and reused by every modem attempt; RunModemClient sets its port
        /// name and line settings on each call and Dispose releases it.
        /// </summary>
        SerialPort serialPort = new SerialPort();

        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            // Managed parts are released only on an explicit dispose; a call with false goes
            // straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // Disposing the port also closes it if a modem attempt left it open.
                if (serialPort != null)
                {
                    serialPort.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCreditReturnKeyed));
            this.Label1 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtExpdate = new System.Windows.Forms.TextBox();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Button38 = new System.Windows.Forms.Button();
            this.Button38.Click += new System.EventHandler(button38_Click);
            this.Button37 = new System.Windows.Forms.Button();
            this.Button37.Click += new System.EventHandler(button37_Click);
            this.button29 = new System.Windows.Forms.Button();
            this.button29.Click += new System.EventHandler(button29_Click);
            this.button30 = new System.Windows.Forms.Button();
            this.button30.Click += new System.EventHandler(button30_Click);
            this.button31 = new System.Windows.Forms.Button();
            this.button31.Click += new System.EventHandler(button31_Click);
            this.button32 = new System.Windows.Forms.Button();
            this.button32.Click += new System.EventHandler(button32_Click);
            this.button33 = new System.Windows.Forms.Button();
            this.button33.Click += new System.EventHandler(button33_Click);
            this.button34 = new System.Windows.Forms.Button();
            this.button34.Click += new System.EventHandler(button34_Click);
            this.button35 = new System.Windows.Forms.Button();
            this.button35.Click += new System.EventHandler(button35_Click);
            this.button36 = new System.Windows.Forms.Button();
            this.button36.Click += new System.EventHandler(button36_Click);
            this.button39 = new System.Windows.Forms.Button();
            this.button39.Click += new System.EventHandler(button39_Click);
            this.button41 = new System.Windows.Forms.Button();
            this.button41.Click += new System.EventHandler(button41_Click);
            this.button42 = new System.Windows.Forms.Button();
            this.button42.Click += new System.EventHandler(button42_Click);
            this.button43 = new System.Windows.Forms.Button();
            this.button43.Click += new System.EventHandler(button43_Click);
            this.button44 = new System.Windows.Forms.Button();
            this.button44.Click += new System.EventHandler(button44_Click);
            this.button45 = new System.Windows.Forms.Button();
            this.button45.Click += new System.EventHandler(button45_Click);
            this.button48 = new System.Windows.Forms.Button();
            this.button48.Click += new System.EventHandler(button48_Click);
            this.button49 = new System.Windows.Forms.Button();
            this.button49.Click += new System.EventHandler(button49_Click);
            this.button50 = new System.Windows.Forms.Button();
            this.button50.Click += new System.EventHandler(button50_Click);
            this.button51 = new System.Windows.Forms.Button();
            this.button51.Click += new System.EventHandler(button51_Click);
            this.button52 = new System.Windows.Forms.Button();
            this.button52.Click += new System.EventHandler(button52_Click);
            this.button53 = new System.Windows.Forms.Button();
            this.button53.Click += new System.EventHandler(button53_Click);
            this.button54 = new System.Windows.Forms.Button();
            this.button54.Click += new System.EventHandler(button54_Click);
            this.button55 = new System.Windows.Forms.Button();
            this.button55.Click += new System.EventHandler(button55_Click);
            this.button56 = new System.Windows.Forms.Button();
            this.button56.Click += new System.EventHandler(button56_Click);
            this.button15 = new System.Windows.Forms.Button();
            this.button15.Click += new System.EventHandler(button15_Click);
            this.button16 = new System.Windows.Forms.Button();
            this.button16.Click += new System.EventHandler(button16_Click);
            this.button17 = new System.Windows.Forms.Button();
            this.button17.Click += new System.EventHandler(button17_Click);
            this.button19 = new System.Windows.Forms.Button();
            this.button19.Click += new System.EventHandler(button19_Click);
            this.button20 = new System.Windows.Forms.Button();
            this.button20.Click += new System.EventHandler(button20_Click);
            this.button21 = new System.Windows.Forms.Button();
            this.button21.Click += new System.EventHandler(button21_Click);
            this.button22 = new System.Windows.Forms.Button();
            this.button22.Click += new System.EventHandler(button22_Click);
            this.button23 = new System.Windows.Forms.Button();
            this.button23.Click += new System.EventHandler(button23_Click);
            this.button24 = new System.Windows.Forms.Button();
            this.button24.Click += new System.EventHandler(button24_Click);
            this.button25 = new System.Windows.Forms.Button();
            this.button25.Click += new System.EventHandler(button25_Click);
            this.button26 = new System.Windows.Forms.Button();
            this.button26.Click += new System.EventHandler(button26_Click);
            this.button27 = new System.Windows.Forms.Button();
            this.button27.Click += new System.EventHandler(button27_Click);
            this.button28 = new System.Windows.Forms.Button();
            this.button28.Click += new System.EventHandler(button28_Click);
            this.button14 = new System.Windows.Forms.Button();
            this.button14.Click += new System.EventHandler(button14_Click);
            this.button13 = new System.Windows.Forms.Button();
            this.button13.Click += new System.EventHandler(button13_Click);
            this.button12 = new System.Windows.Forms.Button();
            this.button12.Click += new System.EventHandler(button12_Click);
            this.button11 = new System.Windows.Forms.Button();
            this.button11.Click += new System.EventHandler(button11_Click);
            this.button10 = new System.Windows.Forms.Button();
            this.button10.Click += new System.EventHandler(button10_Click);
            this.button9 = new System.Windows.Forms.Button();
            this.button9.Click += new System.EventHandler(button9_Click);
            this.button8 = new System.Windows.Forms.Button();
            this.button8.Click += new System.EventHandler(button8_Click);
            this.button7 = new System.Windows.Forms.Button();
            this.button7.Click += new System.EventHandler(button7_Click);
            this.button6 = new System.Windows.Forms.Button();
            this.button6.Click += new System.EventHandler(button6_Click);
            this.button5 = new System.Windows.Forms.Button();
            this.button5.Click += new System.EventHandler(button5_Click);
            this.button4 = new System.Windows.Forms.Button();
            this.button4.Click += new System.EventHandler(button4_Click);
            this.button3 = new System.Windows.Forms.Button();
            this.button3.Click += new System.EventHandler(button3_Click);
            this.button2 = new System.Windows.Forms.Button();
            this.button2.Click += new System.EventHandler(button2_Click);
            this.button1 = new System.Windows.Forms.Button();
            this.button1.Click += new System.EventHandler(button1_Click);
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnConfirm.Click += new System.EventHandler(btnConfirm_Click);
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtCardNum = new System.Windows.Forms.TextBox();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // txtExpdate
            // 
            resources.ApplyResources(this.txtExpdate, "txtExpdate");
            this.txtExpdate.Name = "txtExpdate";
            // 
            // Panel1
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
            // Button38
            // 
            this.Button38.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.Button38, "Button38");
            this.Button38.Name = "Button38";
            this.Button38.Tag = "-";
            // 
            // Button37
            // 
            this.Button37.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.Button37, "Button37");
            this.Button37.Name = "Button37";
            this.Button37.Tag = ".";
            // 
            // button29
            // 
            this.button29.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button29, "button29");
            this.button29.Name = "button29";
            this.button29.Tag = "{ENTER}";
            // 
            // button30
            // 
            this.button30.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button30, "button30");
            this.button30.Name = "button30";
            this.button30.Tag = "0";
            // 
            // button31
            // 
            this.button31.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button31, "button31");
            this.button31.Name = "button31";
            this.button31.Tag = "CapsLock";
            // 
            // button32
            // 
            this.button32.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button32, "button32");
            this.button32.Name = "button32";
            this.button32.Tag = "{END}";
            // 
            // button33
            // 
            this.button33.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button33, "button33");
            this.button33.Name = "button33";
            this.button33.Tag = "{RIGHT}";
            // 
            // button34
            // 
            this.button34.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button34, "button34");
            this.button34.Name = "button34";
            this.button34.Tag = "{DOWN}";
            // 
            // button35
            // 
            this.button35.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button35, "button35");
            this.button35.Name = "button35";
            this.button35.Tag = "{LEFT}";
            // 
            // button36
            // 
            this.button36.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button36, "button36");
            this.button36.Name = "button36";
            this.button36.Tag = "{HOME}";
            // 
            // button39
            // 
            this.button39.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button39, "button39");
            this.button39.Name = "button39";
            this.button39.Tag = "{SPACE}";
            // 
            // button41
            // 
            this.button41.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button41, "button41");
            this.button41.Name = "button41";
            this.button41.Tag = "+{TAB}";
            // 
            // button42
            // 
            this.button42.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button42, "button42");
            this.button42.Name = "button42";
            this.button42.Tag = "{TAB}";
            // 
            // button43
            // 
            this.button43.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button43, "button43");
            this.button43.Name = "button43";
            this.button43.Tag = "3";
            // 
            // button44
            // 
            this.button44.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button44, "button44");
            this.button44.Name = "button44";
            this.button44.Tag = "2";
            // 
            // button45
            // 
            this.button45.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button45, "button45");
            this.button45.Name = "button45";
            this.button45.Tag = "1";
            // 
            // button48
            // 
            this.button48.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button48, "button48");
            this.button48.Name = "button48";
            this.button48.Tag = "{UP}";
            // 
            // button49
            // 
            this.button49.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button49, "button49");
            this.button49.Name = "button49";
            this.button49.Tag = ",";
            // 
            // button50
            // 
            this.button50.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button50, "button50");
            this.button50.Name = "button50";
            this.button50.Tag = "M";
            // 
            // button51
            // 
            this.button51.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button51, "button51");
            this.button51.Name = "button51";
            this.button51.Tag = "N";
            // 
            // button52
            // 
            this.button52.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button52, "button52");
            this.button52.Name = "button52";
            this.button52.Tag = "B";
            // 
            // button53
            // 
            this.button53.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button53, "button53");
            this.button53.Name = "button53";
            this.button53.Tag = "V";
            // 
            // button54
            // 
            this.button54.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button54, "button54");
            this.button54.Name = "button54";
            this.button54.Tag = "C";
            // 
            // button55
            // 
            this.button55.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button55, "button55");
            this.button55.Name = "button55";
            this.button55.Tag = "X";
            // 
            // button56
            // 
            this.button56.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button56, "button56");
            this.button56.Name = "button56";
            this.button56.Tag = "Z";
            // 
            // button15
            // 
            this.button15.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button15, "button15");
            this.button15.Name = "button15";
            this.button15.Tag = "6";
            // 
            // button16
            // 
            this.button16.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button16, "button16");
            this.button16.Name = "button16";
            this.button16.Tag = "5";
            // 
            // button17
            // 
            this.button17.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button17, "button17");
            this.button17.Name = "button17";
            this.button17.Tag = "4";
            // 
            // button19
            // 
            this.button19.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button19, "button19");
            this.button19.Name = "button19";
            this.button19.Tag = "{BACKSPACE}";
            // 
            // button20
            // 
            this.button20.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button20, "button20");
            this.button20.Name = "button20";
            this.button20.Tag = "L";
            // 
            // button21
            // 
            this.button21.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button21, "button21");
            this.button21.Name = "button21";
            this.button21.Tag = "K";
            // 
            // button22
            // 
            this.button22.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button22, "button22");
            this.button22.Name = "button22";
            this.button22.Tag = "J";
            // 
            // button23
            // 
            this.button23.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button23, "button23");
            this.button23.Name = "button23";
            this.button23.Tag = "H";
            // 
            // button24
            // 
            this.button24.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button24, "button24");
            this.button24.Name = "button24";
            this.button24.Tag = "G";
            // 
            // button25
            // 
            this.button25.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button25, "button25");
            this.button25.Name = "button25";
            this.button25.Tag = "F";
            // 
            // button26
            // 
            this.button26.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button26, "button26");
            this.button26.Name = "button26";
            this.button26.Tag = "D";
            // 
            // button27
            // 
            this.button27.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button27, "button27");
            this.button27.Name = "button27";
            this.button27.Tag = "S";
            // 
            // button28
            // 
            this.button28.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button28, "button28");
            this.button28.Name = "button28";
            this.button28.Tag = "A";
            // 
            // button14
            // 
            this.button14.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button14, "button14");
            this.button14.Name = "button14";
            this.button14.Tag = "9";
            // 
            // button13
            // 
            this.button13.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button13, "button13");
            this.button13.Name = "button13";
            this.button13.Tag = "8";
            // 
            // button12
            // 
            this.button12.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button12, "button12");
            this.button12.Name = "button12";
            this.button12.Tag = "7";
            // 
            // button11
            // 
            this.button11.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button11, "button11");
            this.button11.Name = "button11";
            this.button11.Tag = "Clear";
            // 
            // button10
            // 
            this.button10.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button10, "button10");
            this.button10.Name = "button10";
            this.button10.Tag = "P";
            // 
            // button9
            // 
            this.button9.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button9, "button9");
            this.button9.Name = "button9";
            this.button9.Tag = "O";
            // 
            // button8
            // 
            this.button8.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button8, "button8");
            this.button8.Name = "button8";
            this.button8.Tag = "I";
            // 
            // button7
            // 
            this.button7.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button7, "button7");
            this.button7.Name = "button7";
            this.button7.Tag = "U";
            // 
            // button6
            // 
            this.button6.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button6, "button6");
            this.button6.Name = "button6";
            this.button6.Tag = "Y";
            // 
            // button5
            // 
            this.button5.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.Tag = "T";
            // 
            // button4
            // 
            this.button4.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.Tag = "R";
            // 
            // button3
            // 
            this.button3.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.Tag = "E";
            // 
            // button2
            // 
            this.button2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.Tag = "W";
            // 
            // button1
            // 
            this.button1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.Tag = "Q";
            // 
            // btnConfirm
            // 
            resources.ApplyResources(this.btnConfirm, "btnConfirm");
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblMessage
            // 
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.ForeColor = System.Drawing.Color.Salmon;
            this.lblMessage.Name = "lblMessage";
            // 
            // txtCardNum
            // 
            resources.ApplyResources(this.txtCardNum, "txtCardNum");
            this.txtCardNum.Name = "txtCardNum";
            // 
            // frmCreditReturnKeyed
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ControlBox = false;
            this.Controls.Add(this.txtCardNum);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.Panel1);
            this.Controls.Add(this.txtExpdate);
            this.Controls.Add(this.Label6);
            this.Controls.Add(this.Label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCreditReturnKeyed";
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Cancel contacts no server or modem; it only sets the flag and tears the form down.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // The flag is set before Dispose so the calling code can still read it and tell a
            // cancel apart from a finished return.
            this.isCancelled = true;
            // Dispose releases the form and its serial port at once instead of only closing the
            // window.
            this.Dispose();
        }

        /// <summary>
        /// The empty body adds no cleanup of its own; the base finalizer still runs after it.
        /// </summary>
        ~frmCreditReturnKeyed()
        {
        }

        /// <summary>
        /// This constructor leaves myCreditSaleRest null. Pressing Confirm on a form built this way
        /// throws.
        /// </summary>
        public frmCreditReturnKeyed()
        {
            // Builds the controls and wires each key's Click handler; nothing else is set up, so
            // both myCreditSaleRest and InputControl stay unset.
            InitializeComponent();
        }


        /// <summary>
        /// myCreditinfo is filled in and sent on confirm, so it must not be null. The transaction
        /// type must match an entry in ccTransactionType for a return to be sent.
        /// </summary>
        public frmCreditReturnKeyed(credit myCreditinfo, string transactionType)
        {
            // Controls are created first so the form is complete before the credit object and the
            // type index are stored.
            InitializeComponent();
            this.myCreditSaleRest = myCreditinfo;
            // Array.IndexOf gives -1 when the type is missing, and then no request is sent.
            this.tranTypeID = Array.IndexOf(CommonBase.CNN.ccTransactionType, transactionType);
        }

        /// <summary>
        /// Each numbered key handler below only forwards to KeyButton_Click; the button's own Tag
        /// decides what is typed, so the handler's name says nothing about the key.
        /// </summary>
        private void button1_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);

        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button4_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button6_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }
        private void button7_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button8_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button9_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button10_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// button11 carries the Clear tag, so its press empties InputControl instead of sending
        /// keys.
        /// </summary>
        private void button11_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button12_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button13_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button14_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button15_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button16_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button17_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// button19 carries {BACKSPACE}, which SendKeys sends as one backspace into the focused
        /// box.
        /// </summary>
        private void button19_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button20_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button21_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button22_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);

        }

        private void button23_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button24_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button25_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button26_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);

        }

        private void button27_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button28_Click(object sender, System.EventArgs e)
        {
            this.KeyButton_Click(sender, e);
        }

        private void button29_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button30_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// button31 carries the CapsLock tag, which only flips IsCapsLock and types nothing.
        /// </summary>
        private void button31_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button32_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button33_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button34_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button35_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button36_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button37_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button38_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// button39 carries {SPACE}, which KeyButton_Click rewrites before handing it to SendKeys.
        /// </summary>
        private void button39_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// button41 carries "+{TAB}"; in SendKeys a leading "+" holds Shift, so this is sent as
        /// Shift+Tab.
        /// </summary>
        private void button41_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button42_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button43_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button44_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button45_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button48_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button49_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button50_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button51_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button52_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button53_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button54_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button55_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        private void button56_Click(object sender, System.EventArgs e)
        {

            this.KeyButton_Click(sender, e);
        }

        /// <summary>
        /// Shared handler for every on-screen key. Each button's Tag holds the text or SendKeys
        /// code to send, so a new key needs only a Tag and a Click wired to this method.
        /// </summary>
        private void KeyButton_Click(object sender, System.EventArgs e)
        {
            // A button with no Tag would throw here; every key set up in InitializeComponent has
            // one.
            string sToPad = ((Button)sender).Tag.ToString();
            switch (sToPad)
            {
                // "Clear" and "CapsLock" are handled here and never reach SendKeys. Clear empties
                // the whole input box, and CapsLock only flips the flag used for the next letters.
                case "Clear":

                    this.InputControl.Text = "";

                    break;

                case "CapsLock":
                    this.IsCapsLock = !this.IsCapsLock;
                    break;
                default:
                    // Only a single upper-case ASCII letter (65 'A' to 90 'Z') is lowered when
                    // caps lock is off, so "Q" becomes "q". Digits, punctuation and brace codes
                    // such as "{TAB}" pass through unchanged.
                    if ((sToPad.Length == 1) && (!this.IsCapsLock) && (Convert.ToChar(sToPad) >= 65 && Convert.ToChar(sToPad) <= 90))
                    {
                        sToPad = sToPad.ToLower();
                    }
                    // SendKeys is given a parenthesised group holding a plain space instead of the
                    // "{SPACE}" tag, so the key types one space character.
                    if ((sToPad == "{SPACE}"))
                    {
                        sToPad = "( )";
                    }
                    // SendKeys types into whichever control has focus. Focus is returned to
                    // InputControl after every key so the next press lands in the same box.
                    SendKeys.Send(sToPad);
                   
                    break;
            }

            // This also runs after Clear and CapsLock, so focus returns to the box even when
            // nothing was typed.
            this.InputControl.Focus();
        }

        private void btnConfirm_Click(object sender, System.EventArgs e)
        {
            // Empty text boxes are copied as empty strings, and lastFiveCCNum then becomes empty
            // too, since a length under four keeps the whole value.
            myCreditSaleRest.ACcountNum = txtCardNum.Text;
            myCreditSaleRest.ExpDate = txtExpdate.Text;
            creditCardString = txtCardNum.Text;
            // The value keeps only the last four characters for the log lines, so
            // "4111111111111111" gives "1111". A number shorter than four characters is kept
            // whole.
            lastFiveCCNum = myCreditSaleRest.ACcountNum.Length >= 4
                                ? myCreditSaleRest.ACcountNum.Substring(myCreditSaleRest.ACcountNum.Length - 4)
                                : myCreditSaleRest.ACcountNum;
            
            // CreditConnectValue 0 sends over the network and 1 dials the modem. Any other value
            // sends nothing.
            if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 0)
            {
                // The secondary server is tried only when the primary returns false, meaning it
                // failed to connect, failed the handshake or got an error result. A decline
                // returns true, so a declined card is never resent to the backup.
                if (!this.RunClient(CommonBase.CreditFunction.myCreditSetting.Server, false))
                {
                    // Update repaints the label at once because the next call blocks the UI thread
                    // while it connects.
                    lblMessage.Text = "Try to connect the secondary server ...";
                    this.Update();
                    // The backup's result is not checked; whatever it shows or logs is the final
                    // outcome, and the form stays open unless it approved.
                    this.RunClient(CommonBase.CreditFunction.myCreditSetting.Server2, false);
                }
            }
            else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == 1)
            {
                // The phone number is read from the shared modem settings each time Confirm is
                // pressed.
                String phoneNumber = CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum;
                // The second phone number follows the same rule: it is dialled only when the first
                // attempt returns false, never after a decline or an approval.
                if (!this.RunModemClient(phoneNumber))
                {
                    lblMessage.Text = "Try to use secondary phone to connect  ...";
                    this.Update();
                    // As on the network path, the second number's result is not checked and ends
                    // the Confirm handling either way.
                    this.RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum2);
                }

            }
        }

        /// <summary>
        /// Returns false when the connection, the TLS handshake or the request fails, so the caller
        /// may try the backup server. Returns true for both a decline and an approval. IsSwip is
        /// not read here.
        /// </summary>
        public bool RunClient(CreditServer server, bool IsSwip)
        {
            TcpClient client;
            try
            {
                // A host that cannot be reached throws SocketException. The method reports it and
                // returns false so the secondary server gets its turn.
                client = new TcpClient(server.ServerName, server.PortNum);
            }
            catch (SocketException e)
            {
                // The message box blocks until dismissed, so the secondary server is not tried
                // until the operator clicks it away.
                MessageBox.Show("exception: " + e.Message);
                return false;
            }
            // This callback decides whether the server certificate is accepted during the
            // handshake below.
            RemoteCertificateValidationCallback rvc =
                new RemoteCertificateValidationCallback(
                     CommonBase.CreditFunction.ValidateServerCertificate);

            // These fields are set before the handshake, so a handshake failure still leaves the
            // object stamped, and the retry stamps it again.
            myCreditSaleRest.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
            myCreditSaleRest.Version = CommonBase.CNN.VCVvalue;
            // A sequence number is taken on every attempt, so a retry on the secondary server asks
            // for its own number.
            myCreditSaleRest.Sequence = CommonBase.CreditFunction.GetSequenceNum();
            // The log line is written once the TCP connection exists and before TLS is negotiated.
            CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);


            //' Create an SSL stream that will close the client's stream.
            SslStream sslStream =
                new SslStream(client.GetStream(), false, rvc, null);
            // The server name must match the name on the server certificate.
            try
            {
                // The name passed here is checked against the server certificate through
                // ValidateServerCertificate. A mismatch or a rejected certificate throws, and the
                // socket is closed before returning false.
                sslStream.AuthenticateAsClient(server.ServerName);
            }
            catch (Exception e)
            {
                MessageBox.Show("exception: " + e.Message);
                // Closing the TcpClient also ends its network stream; the SslStream is not used
                // after this.
                client.Close();
                return false;
            }

            string ser = string.Empty;
            string Msg = string.Empty;
            // The first message is read from the server before any request is sent. Its result is
            // passed into Returnrequest.
            int isValider = CommonBase.CreditFunction.ReadMessage(sslStream);

            // tranTypeID is the index of the transaction type given to the constructor, and it is
            // -1 when the type is not listed. Only index 1 sends the return request. Every other
            // value goes on with the result of the first read alone.
            switch (tranTypeID)
            {
                case 0:
                    break;

                case 1:
                    // Returnrequest receives the first read's value and the shared request object,
                    // and its return value replaces isValider, so only its result decides failure,
                    // decline or approval.
                    isValider = CommonBase.CreditFunction.Returnrequest(isValider, sslStream, ref myResp, myCreditSaleRest, "@30");

                    break;
            }

            // A negative result shows myResp.ErrMsg and logs it with only the trimmed card digits;
            // returning false lets Confirm move on to the secondary server. For example, a result
            // of -1 puts the error on the label and then Server2 is tried.
            if (isValider < 0)
            {
                lblMessage.Text = "Transaction Failed: Err MSG is  " + myResp.ErrMsg + " Try again...";
                CommonBase.GlobalFunctions.WriteLog("Err: " + myResp.ErrMsg + " Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
                this.Update();
                return false;

            }
            // A result of 0 is a decline. It returns true so the caller does not retry on another
            // server.
            if (isValider == 0)
            {
                lblMessage.Text = "The Transaction DecLined  " + Msg + " Try again...";
                CommonBase.GlobalFunctions.WriteLog("The Transaction DecLined ! Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
                this.Update();
                return true;

            }
            // The ACK byte is sent only after a positive result. A reply of 2 is expected, and any
            // other value shows a message box but still goes on to report approval.
            sslStream.WriteByte(myCreditSaleRest.ACK);
            // Flush pushes the single ACK byte out before the reply is read.
            sslStream.Flush();

            isValider = CommonBase.CreditFunction.ReadMessage(sslStream);
            if (isValider != 2)
            {
                MessageBox.Show("there is error when Ack");
            }

            lblMessage.Text = "Transaction Approved. Closing in ";

            // The socket is closed before the countdown, so the connection is not held during the
            // wait.
            client.Close();
            CommonBase.GlobalFunctions.WriteLog("The Transaction successed! Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
            // The countdown runs on the UI thread and blocks it for about three seconds. Update()
            // forces the label to repaint because no messages are processed while Sleep runs.
            int secs = 3;
            // secs takes the values 3, 2 and 1, so the label shows 3, 2 and 1 seconds and the loop
            // sleeps once after each.
            while (secs > 0)
            {
                lblMessage.Text = "Transaction Approved. Closing in " + secs + " seconds.";
                this.Update();
                secs--;
                System.Threading.Thread.Sleep(1000);
            }
            // The form closes itself only after an approval. Failures and declines leave it open
            // with the message shown.
            this.Close();

            // This reaches Confirm after the form has closed, and Confirm does nothing more with a
            // true result.
            return true;

        }

        /// <summary>
        /// Modem counterpart of RunClient. It returns false when the port cannot be opened, the
        /// first read fails or the request fails, and true on a decline or an approval.
        /// </summary>
        public bool RunModemClient(String phone)
        {
            // The port is closed first because its name cannot be changed while it is open. This
            // also lets a retry with the second phone number reopen it.
            if (this.serialPort.IsOpen) this.serialPort.Close();

            try
            {
                // Port settings are read from the shared modem settings on every attempt, so a
                // change there applies to the next dial.
                this.serialPort.PortName = CommonBase.CreditFunction.MyModemSerialSetting.PortName;
                this.serialPort.BaudRate = CommonBase.CreditFunction.MyModemSerialSetting.PortSpeed;
                this.serialPort.Parity = CommonBase.CreditFunction.MyModemSerialSetting.Parity;
                this.serialPort.DataBits = CommonBase.CreditFunction.MyModemSerialSetting.DataBits;
                this.serialPort.StopBits = CommonBase.CreditFunction.MyModemSerialSetting.StopBits;
                this.serialPort.Open();
            }
            catch (Exception exc)
            {
                // The port cannot be opened with these settings, so the error text is shown and
                // false lets the caller try the second number.
                lblMessage.Text = exc.ToString();
                // exc.ToString includes the exception type and stack trace, so all of it appears
                // on the status label.
                this.Update();
                return false;
            }
            try
            {
                // Any error while writing the dial command is ignored. A failed dial instead shows
                // up as a negative result from the first read.
                this.serialPort.Write("ATDT " + phone + "\r\n");
            }
            catch (Exception)
            {
            }
            myCreditSaleRest.Terminal_ID = CommonBase.CreditFunction.myCreditSetting.Terminal_ID;
            myCreditSaleRest.Version = CommonBase.CNN.VCVvalue;
            myCreditSaleRest.Sequence = CommonBase.CreditFunction.GetSequenceNum();
            // The same log line as the network path is written here, before any reply from the
            // modem has been read.
            CommonBase.GlobalFunctions.WriteLog("Client connected.", CommonBase.CNN.CreditLogFile);
            string ser = string.Empty;
            string Msg = string.Empty;

            // A negative first read means the modem link was not made. The method returns false so
            // the second number can be dialled.
            int isValider = CommonBase.CreditFunction.ReadMessage(this.serialPort);
            if (isValider < 0)
            {
                this.lblMessage.Text = "Connection is failed. Please check Modem Setting and  Try again...";
                this.Update();
                return false;
            }

            // This mirrors RunClient: only index 1 sends the request, with the serial port in
            // place of the TLS stream.
            switch (tranTypeID)
            {
                case 0:
                    break;
                case 1:

                    isValider = CommonBase.CreditFunction.Returnrequest(isValider, this.serialPort, ref myResp, myCreditSaleRest, "@30");

                    break;
            }

            // Returning false makes Confirm dial the second number, and that call closes and
            // reopens this port at its start.
            if (isValider < 0)
            {
                lblMessage.Text = "Transaction Failed: Err MSG is  " + myResp.ErrMsg + " Try again...";
                CommonBase.GlobalFunctions.WriteLog("Err: " + myResp.ErrMsg + " Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
                this.Update();
                return false;

            }
            // A decline returns true with the port still open; it is closed by the next call's
            // opening check or when the form is disposed.
            if (isValider == 0)
            {
                lblMessage.Text = "The Transaction DecLined  " + Msg + " Try again...";
                CommonBase.GlobalFunctions.WriteLog("The Transaction DecLined ! Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
                this.Update();
                return true;
            }

            // On the modem line the ACK is written as a raw byte, as on the network link.
            this.serialPort.Write(new byte[] { myCreditSaleRest.ACK }, 0, 1);
            isValider = CommonBase.CreditFunction.ReadMessage(this.serialPort);
            if (isValider != 2)
            {
                MessageBox.Show("there is error when Ack");

            }

            lblMessage.Text = "Transaction Approved. Closing in ";
            // Closing here ends the modem session before the three-second countdown starts.
            this.serialPort.Close();
            CommonBase.GlobalFunctions.WriteLog("The Transaction successed! Card No: is " + lastFiveCCNum, CommonBase.CNN.CreditLogFile);
            int secs = 3;
            while (secs > 0)
            {
                lblMessage.Text = "Transaction Approved. Closing in " + secs + " seconds.";
                this.Update();
                secs--;
                System.Threading.Thread.Sleep(1000);
            }
            // The port is closed again after the countdown, so it is released before the form
            // closes.
            serialPort.Close();
            this.Close();
            // As in RunClient, true reaches Confirm after the form has closed, so the second
            // number is not dialled.
            return true;
        }

    }
}

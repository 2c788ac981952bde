/*
 * Lays out the order screen in code, setting each control's position, size, font and colour and
 * wiring its click handler. Overlay panels start hidden, and btTable shares btMap's position while
 * hidden.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        private int[] MaxIndexArr;
        private int[] MinIndexArr;
        /// <summary>
        /// Created once for each form instance and reused.
        /// </summary>
        private System.Text.StringBuilder sbLefttime = new System.Text.StringBuilder();

        /// <summary>
        /// The order screen: menu area (palShow), order list and totals on the left, the quick
        /// keys under the list (palQcash) and the two rows of operation buttons under the menu.
        /// Their places are set again at run time by setRowCol, PnlistBt and ButtonLangue.
        /// </summary>
        private void InitializeComponentPart2()
        {
            bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnnecat.Location = new System.Drawing.Point(556, 530);
            bnnecat.Name = "bnnecat";
            bnnecat.Size = new System.Drawing.Size(112, 57);
            bnnecat.TabIndex = 0;
            bnnecat.Text = "=>";
            bnnecat.UseVisualStyleBackColor = false;
            bnnecat.Click += new System.EventHandler(bnnecat_Click);
            //
            // btnSpPrevPage
            //
            btnSpPrevPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            btnSpPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            btnSpPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpPrevPage.Location = new System.Drawing.Point(133, 530);
            btnSpPrevPage.Name = "btnSpPrevPage";
            btnSpPrevPage.Size = new System.Drawing.Size(112, 57);
            btnSpPrevPage.TabIndex = 1;
            btnSpPrevPage.Text = "<=";
            btnSpPrevPage.UseVisualStyleBackColor = false;
            btnSpPrevPage.Visible = false;
            //
            // btnSpNextPage
            //
            btnSpNextPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            btnSpNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            btnSpNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpNextPage.Location = new System.Drawing.Point(251, 530);
            btnSpNextPage.Name = "btnSpNextPage";
            btnSpNextPage.Size = new System.Drawing.Size(112, 57);
            btnSpNextPage.TabIndex = 2;
            btnSpNextPage.Text = "=>";
            btnSpNextPage.UseVisualStyleBackColor = false;
            btnSpNextPage.Visible = false;
            //
            // palMenu
            //
            palMenu.Controls.Add(bn0);
            palMenu.Controls.Add(bn1);
            palMenu.Controls.Add(bn2);
            palMenu.Controls.Add(bn3);
            palMenu.Controls.Add(bn4);
            palMenu.Controls.Add(bn5);
            palMenu.Controls.Add(bn6);
            palMenu.Controls.Add(bn7);
            palMenu.Controls.Add(bn8);
            palMenu.Controls.Add(bn9);
            palMenu.Controls.Add(bn10);
            palMenu.Controls.Add(bn11);
            palMenu.Controls.Add(bn12);
            palMenu.Controls.Add(bn13);
            palMenu.Controls.Add(bn14);
            palMenu.Controls.Add(bn15);
            palMenu.Controls.Add(bn16);
            palMenu.Controls.Add(bn17);
            palMenu.Controls.Add(bn18);
            palMenu.Controls.Add(bn19);
            palMenu.Controls.Add(bn20);
            palMenu.Controls.Add(bn21);
            palMenu.Controls.Add(bn22);
            palMenu.Controls.Add(bn23);
            palMenu.Controls.Add(bn24);
            palMenu.Controls.Add(bn25);
            palMenu.Controls.Add(bn26);
            palMenu.Controls.Add(bn27);
            palMenu.Controls.Add(bn28);
            palMenu.Controls.Add(bn29);
            palMenu.Controls.Add(bn30);
            palMenu.Controls.Add(bn31);
            palMenu.Controls.Add(bn32);
            palMenu.Controls.Add(bn33);
            palMenu.Controls.Add(bn34);
            palMenu.Controls.Add(bn35);
            palMenu.Controls.Add(bn36);
            palMenu.Controls.Add(bn37);
            palMenu.Controls.Add(bn38);
            palMenu.Controls.Add(bn39);
            palMenu.Controls.Add(bn40);
            palMenu.Controls.Add(bn41);
            palMenu.Controls.Add(bn42);
            palMenu.Controls.Add(bn43);
            palMenu.Location = new System.Drawing.Point(11, 7);
            palMenu.Name = "palMenu";
            palMenu.Size = new System.Drawing.Size(419, 500);
            palMenu.TabIndex = 3;
            //
            // bn0
            //
            bn0.BackColor = System.Drawing.Color.PaleTurquoise;
            bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn0.Location = new System.Drawing.Point(3, 5);
            bn0.Name = "bn0";
            bn0.Size = new System.Drawing.Size(100, 43);
            bn0.TabIndex = 0;
            bn0.UseVisualStyleBackColor = false;
            //
            // bn1
            //
            bn1.BackColor = System.Drawing.Color.PaleTurquoise;
            bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn1.Location = new System.Drawing.Point(106, 5);
            bn1.Name = "bn1";
            bn1.Size = new System.Drawing.Size(100, 43);
            bn1.TabIndex = 1;
            bn1.UseVisualStyleBackColor = false;
            //
            // bn2
            //
            bn2.BackColor = System.Drawing.Color.PaleTurquoise;
            bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn2.Location = new System.Drawing.Point(209, 5);
            bn2.Name = "bn2";
            bn2.Size = new System.Drawing.Size(100, 43);
            bn2.TabIndex = 2;
            bn2.UseVisualStyleBackColor = false;
            //
            // bn3
            //
            bn3.BackColor = System.Drawing.Color.PaleTurquoise;
            bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn3.Location = new System.Drawing.Point(312, 5);
            bn3.Name = "bn3";
            bn3.Size = new System.Drawing.Size(100, 43);
            bn3.TabIndex = 3;
            bn3.UseVisualStyleBackColor = false;
            //
            // bn4
            //
            bn4.BackColor = System.Drawing.Color.PaleTurquoise;
            bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn4.Location = new System.Drawing.Point(3, 50);
            bn4.Name = "bn4";
            bn4.Size = new System.Drawing.Size(100, 43);
            bn4.TabIndex = 4;
            bn4.UseVisualStyleBackColor = false;
            //
            // bn5
            //
            bn5.BackColor = System.Drawing.Color.PaleTurquoise;
            bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn5.Location = new System.Drawing.Point(106, 50);
            bn5.Name = "bn5";
            bn5.Size = new System.Drawing.Size(100, 43);
            bn5.TabIndex = 5;
            bn5.UseVisualStyleBackColor = false;
            //
            // bn6
            //
            bn6.BackColor = System.Drawing.Color.PaleTurquoise;
            bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn6.Location = new System.Drawing.Point(209, 50);
            bn6.Name = "bn6";
            bn6.Size = new System.Drawing.Size(100, 43);
            bn6.TabIndex = 6;
            bn6.UseVisualStyleBackColor = false;
            //
            // bn7
            //
            bn7.BackColor = System.Drawing.Color.PaleTurquoise;
            bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn7.Location = new System.Drawing.Point(312, 50);
            bn7.Name = "bn7";
            bn7.Size = new System.Drawing.Size(100, 43);
            bn7.TabIndex = 7;
            bn7.UseVisualStyleBackColor = false;
            //
            // bn8
            //
            bn8.BackColor = System.Drawing.Color.PaleTurquoise;
            bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn8.Location = new System.Drawing.Point(3, 95);
            bn8.Name = "bn8";
            bn8.Size = new System.Drawing.Size(100, 43);
            bn8.TabIndex = 8;
            bn8.UseVisualStyleBackColor = false;
            //
            // bn9
            //
            bn9.BackColor = System.Drawing.Color.PaleTurquoise;
            bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn9.Location = new System.Drawing.Point(106, 95);
            bn9.Name = "bn9";
            bn9.Size = new System.Drawing.Size(100, 43);
            bn9.TabIndex = 9;
            bn9.UseVisualStyleBackColor = false;
            //
            // bn10
            //
            bn10.BackColor = System.Drawing.Color.PaleTurquoise;
            bn10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn10.Location = new System.Drawing.Point(209, 95);
            bn10.Name = "bn10";
            bn10.Size = new System.Drawing.Size(100, 43);
            bn10.TabIndex = 10;
            bn10.UseVisualStyleBackColor = false;
            //
            // bn11
            //
            bn11.BackColor = System.Drawing.Color.PaleTurquoise;
            bn11.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn11.Location = new System.Drawing.Point(312, 95);
            bn11.Name = "bn11";
            bn11.Size = new System.Drawing.Size(100, 43);
            bn11.TabIndex = 11;
            bn11.UseVisualStyleBackColor = false;
            //
            // bn12
            //
            bn12.BackColor = System.Drawing.Color.PaleTurquoise;
            bn12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn12.Location = new System.Drawing.Point(3, 140);
            bn12.Name = "bn12";
            bn12.Size = new System.Drawing.Size(100, 43);
            bn12.TabIndex = 12;
            bn12.UseVisualStyleBackColor = false;
            //
            // bn13
            //
            bn13.BackColor = System.Drawing.Color.PaleTurquoise;
            bn13.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn13.Location = new System.Drawing.Point(106, 140);
            bn13.Name = "bn13";
            bn13.Size = new System.Drawing.Size(100, 43);
            bn13.TabIndex = 13;
            bn13.UseVisualStyleBackColor = false;
            //
            // bn14
            //
            bn14.BackColor = System.Drawing.Color.PaleTurquoise;
            bn14.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn14.Location = new System.Drawing.Point(209, 140);
            bn14.Name = "bn14";
            bn14.Size = new System.Drawing.Size(100, 43);
            bn14.TabIndex = 14;
            bn14.UseVisualStyleBackColor = false;
            //
            // bn15
            //
            bn15.BackColor = System.Drawing.Color.PaleTurquoise;
            bn15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn15.Location = new System.Drawing.Point(312, 140);
            bn15.Name = "bn15";
            bn15.Size = new System.Drawing.Size(100, 43);
            bn15.TabIndex = 15;
            bn15.UseVisualStyleBackColor = false;
            //
            // bn16
            //
            bn16.BackColor = System.Drawing.Color.PaleTurquoise;
            bn16.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn16.Location = new System.Drawing.Point(3, 185);
            bn16.Name = "bn16";
            bn16.Size = new System.Drawing.Size(100, 43);
            bn16.TabIndex = 16;
            bn16.UseVisualStyleBackColor = false;
            //
            // bn17
            //
            bn17.BackColor = System.Drawing.Color.PaleTurquoise;
            bn17.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn17.Location = new System.Drawing.Point(106, 185);
            bn17.Name = "bn17";
            bn17.Size = new System.Drawing.Size(100, 43);
            bn17.TabIndex = 17;
            bn17.UseVisualStyleBackColor = false;
            //
            // bn18
            //
            bn18.BackColor = System.Drawing.Color.PaleTurquoise;
            bn18.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn18.Location = new System.Drawing.Point(209, 185);
            bn18.Name = "bn18";
            bn18.Size = new System.Drawing.Size(100, 43);
            bn18.TabIndex = 18;
            bn18.UseVisualStyleBackColor = false;
            //
            // bn19
            //
            bn19.BackColor = System.Drawing.Color.PaleTurquoise;
            bn19.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn19.Location = new System.Drawing.Point(312, 185);
            bn19.Name = "bn19";
            bn19.Size = new System.Drawing.Size(100, 43);
            bn19.TabIndex = 19;
            bn19.UseVisualStyleBackColor = false;
            //
            // bn20
            //
            bn20.BackColor = System.Drawing.Color.PaleTurquoise;
            bn20.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn20.Location = new System.Drawing.Point(3, 230);
            bn20.Name = "bn20";
            bn20.Size = new System.Drawing.Size(100, 43);
            bn20.TabIndex = 20;
            bn20.UseVisualStyleBackColor = false;
            //
            // bn21
            //
            bn21.BackColor = System.Drawing.Color.PaleTurquoise;
            bn21.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn21.Location = new System.Drawing.Point(106, 230);
            bn21.Name = "bn21";
            bn21.Size = new System.Drawing.Size(100, 43);
            bn21.TabIndex = 21;
            bn21.UseVisualStyleBackColor = false;
            //
            // bn22
            //
            bn22.BackColor = System.Drawing.Color.PaleTurquoise;
            bn22.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn22.Location = new System.Drawing.Point(209, 230);
            bn22.Name = "bn22";
            bn22.Size = new System.Drawing.Size(100, 43);
            bn22.TabIndex = 22;
            bn22.UseVisualStyleBackColor = false;
            //
            // bn23
            //
            bn23.BackColor = System.Drawing.Color.PaleTurquoise;
            bn23.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn23.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn23.Location = new System.Drawing.Point(312, 230);
            bn23.Name = "bn23";
            bn23.Size = new System.Drawing.Size(100, 43);
            bn23.TabIndex = 23;
            bn23.UseVisualStyleBackColor = false;
            //
            // bn24
            //
            bn24.BackColor = System.Drawing.Color.PaleTurquoise;
            bn24.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn24.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn24.Location = new System.Drawing.Point(3, 275);
            bn24.Name = "bn24";
            bn24.Size = new System.Drawing.Size(100, 43);
            bn24.TabIndex = 24;
            bn24.UseVisualStyleBackColor = false;
            //
            // bn25
            //
            bn25.BackColor = System.Drawing.Color.PaleTurquoise;
            bn25.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn25.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn25.Location = new System.Drawing.Point(106, 275);
            bn25.Name = "bn25";
            bn25.Size = new System.Drawing.Size(100, 43);
            bn25.TabIndex = 25;
            bn25.UseVisualStyleBackColor = false;
            //
            // bn26
            //
            bn26.BackColor = System.Drawing.Color.PaleTurquoise;
            bn26.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn26.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn26.Location = new System.Drawing.Point(209, 275);
            bn26.Name = "bn26";
            bn26.Size = new System.Drawing.Size(100, 43);
            bn26.TabIndex = 26;
            bn26.UseVisualStyleBackColor = false;
            //
            // bn27
            //
            bn27.BackColor = System.Drawing.Color.PaleTurquoise;
            bn27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn27.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn27.Location = new System.Drawing.Point(312, 275);
            bn27.Name = "bn27";
            bn27.Size = new System.Drawing.Size(100, 43);
            bn27.TabIndex = 27;
            bn27.UseVisualStyleBackColor = false;
            //
            // bn28
            //
            bn28.BackColor = System.Drawing.Color.PaleTurquoise;
            bn28.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn28.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn28.Location = new System.Drawing.Point(3, 320);
            bn28.Name = "bn28";
            bn28.Size = new System.Drawing.Size(100, 43);
            bn28.TabIndex = 28;
            bn28.UseVisualStyleBackColor = false;
            //
            // bn29
            //
            bn29.BackColor = System.Drawing.Color.PaleTurquoise;
            bn29.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn29.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn29.Location = new System.Drawing.Point(106, 320);
            bn29.Name = "bn29";
            bn29.Size = new System.Drawing.Size(100, 43);
            bn29.TabIndex = 29;
            bn29.UseVisualStyleBackColor = false;
            //
            // bn30
            //
            bn30.BackColor = System.Drawing.Color.PaleTurquoise;
            bn30.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn30.Location = new System.Drawing.Point(209, 320);
            bn30.Name = "bn30";
            bn30.Size = new System.Drawing.Size(100, 43);
            bn30.TabIndex = 30;
            bn30.UseVisualStyleBackColor = false;
            //
            // bn31
            //
            bn31.BackColor = System.Drawing.Color.PaleTurquoise;
            bn31.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn31.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn31.Location = new System.Drawing.Point(312, 320);
            bn31.Name = "bn31";
            bn31.Size = new System.Drawing.Size(100, 43);
            bn31.TabIndex = 31;
            bn31.UseVisualStyleBackColor = false;
            //
            // bn32
            //
            bn32.BackColor = System.Drawing.Color.PaleTurquoise;
            bn32.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn32.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn32.Location = new System.Drawing.Point(3, 365);
            bn32.Name = "bn32";
            bn32.Size = new System.Drawing.Size(100, 43);
            bn32.TabIndex = 32;
            bn32.UseVisualStyleBackColor = false;
            //
            // bn33
            //
            bn33.BackColor = System.Drawing.Color.PaleTurquoise;
            bn33.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn33.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn33.Location = new System.Drawing.Point(106, 365);
            bn33.Name = "bn33";
            bn33.Size = new System.Drawing.Size(100, 43);
            bn33.TabIndex = 33;
            bn33.UseVisualStyleBackColor = false;
            //
            // bn34
            //
            bn34.BackColor = System.Drawing.Color.PaleTurquoise;
            bn34.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn34.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn34.Location = new System.Drawing.Point(209, 365);
            bn34.Name = "bn34";
            bn34.Size = new System.Drawing.Size(100, 43);
            bn34.TabIndex = 34;
            bn34.UseVisualStyleBackColor = false;
            //
            // bn35
            //
            bn35.BackColor = System.Drawing.Color.PaleTurquoise;
            bn35.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn35.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn35.Location = new System.Drawing.Point(312, 365);
            bn35.Name = "bn35";
            bn35.Size = new System.Drawing.Size(100, 43);
            bn35.TabIndex = 35;
            bn35.UseVisualStyleBackColor = false;
            //
            // bn36
            //
            bn36.BackColor = System.Drawing.Color.PaleTurquoise;
            bn36.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn36.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn36.Location = new System.Drawing.Point(3, 410);
            bn36.Name = "bn36";
            bn36.Size = new System.Drawing.Size(100, 43);
            bn36.TabIndex = 36;
            bn36.UseVisualStyleBackColor = false;
            //
            // bn37
            //
            bn37.BackColor = System.Drawing.Color.PaleTurquoise;
            bn37.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn37.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn37.Location = new System.Drawing.Point(106, 410);
            bn37.Name = "bn37";
            bn37.Size = new System.Drawing.Size(100, 43);
            bn37.TabIndex = 37;
            bn37.UseVisualStyleBackColor = false;
            //
            // bn38
            //
            bn38.BackColor = System.Drawing.Color.PaleTurquoise;
            bn38.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn38.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn38.Location = new System.Drawing.Point(209, 410);
            bn38.Name = "bn38";
            bn38.Size = new System.Drawing.Size(100, 43);
            bn38.TabIndex = 38;
            bn38.UseVisualStyleBackColor = false;
            //
            // bn39
            //
            bn39.BackColor = System.Drawing.Color.PaleTurquoise;
            bn39.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn39.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn39.Location = new System.Drawing.Point(312, 410);
            bn39.Name = "bn39";
            bn39.Size = new System.Drawing.Size(100, 43);
            bn39.TabIndex = 39;
            bn39.UseVisualStyleBackColor = false;
            //
            // bn40
            //
            bn40.BackColor = System.Drawing.Color.PaleTurquoise;
            bn40.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn40.Location = new System.Drawing.Point(3, 455);
            bn40.Name = "bn40";
            bn40.Size = new System.Drawing.Size(100, 43);
            bn40.TabIndex = 40;
            bn40.UseVisualStyleBackColor = false;
            //
            // bn41
            //
            bn41.BackColor = System.Drawing.Color.PaleTurquoise;
            bn41.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn41.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn41.Location = new System.Drawing.Point(106, 455);
            bn41.Name = "bn41";
            bn41.Size = new System.Drawing.Size(100, 43);
            bn41.TabIndex = 41;
            bn41.UseVisualStyleBackColor = false;
            //
            // bn42
            //
            bn42.BackColor = System.Drawing.Color.PaleTurquoise;
            bn42.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn42.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn42.Location = new System.Drawing.Point(209, 455);
            bn42.Name = "bn42";
            bn42.Size = new System.Drawing.Size(100, 43);
            bn42.TabIndex = 42;
            bn42.UseVisualStyleBackColor = false;
            //
            // bn43
            //
            bn43.BackColor = System.Drawing.Color.PaleTurquoise;
            bn43.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            bn43.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bn43.Location = new System.Drawing.Point(312, 455);
            bn43.Name = "bn43";
            bn43.Size = new System.Drawing.Size(100, 43);
            bn43.TabIndex = 43;
            bn43.UseVisualStyleBackColor = false;
            //
            // palQuickSp
            //
            palQuickSp.Location = new System.Drawing.Point(438, 369);
            palQuickSp.Name = "palQuickSp";
            palQuickSp.Size = new System.Drawing.Size(108, 90);
            palQuickSp.TabIndex = 4;
            palQuickSp.Visible = false;
            //
            // palShow
            //
            palShow.Controls.Add(palSection);
            palShow.Controls.Add(palCata);
            palShow.Controls.Add(plSubMenu);
            palShow.Controls.Add(bnpvcat);
            palShow.Controls.Add(bnpvmenu);
            palShow.Controls.Add(bnnemenu);
            palShow.Controls.Add(palQuickSp2);
            palShow.Controls.Add(bnnecat);
            palShow.Controls.Add(btnSpPrevPage);
            palShow.Controls.Add(btnSpNextPage);
            palShow.Controls.Add(palMenu);
            palShow.Controls.Add(palQuickSp);
            palShow.Location = new System.Drawing.Point(310, 26);
            palShow.Name = "palShow";
            palShow.Size = new System.Drawing.Size(683, 600);
            palShow.TabIndex = 0;
            //
            // Pnlist
            //
            Pnlist.BackColor = System.Drawing.Color.White;
            Pnlist.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            Pnlist.Location = new System.Drawing.Point(15, 58);
            Pnlist.Name = "Pnlist";
            Pnlist.Size = new System.Drawing.Size(290, 400);
            Pnlist.TabIndex = 1;
            //
            // lbOrderType
            //
            lbOrderType.AutoSize = true;
            lbOrderType.BackColor = System.Drawing.SystemColors.Control;
            lbOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lbOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbOrderType.Location = new System.Drawing.Point(11, 8);
            lbOrderType.Name = "lbOrderType";
            lbOrderType.Size = new System.Drawing.Size(140, 29);
            lbOrderType.TabIndex = 2;
            lbOrderType.Text = "OrderType";
            lbOrderType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lbOrderType.Click += new System.EventHandler(lbOrderType_Click);
            //
            // lbItems
            //
            lbItems.AutoSize = true;
            lbItems.BackColor = System.Drawing.SystemColors.Control;
            lbItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            lbItems.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbItems.Location = new System.Drawing.Point(17, 36);
            lbItems.Name = "lbItems";
            lbItems.Size = new System.Drawing.Size(16, 16);
            lbItems.TabIndex = 3;
            lbItems.Text = "0";
            lbItems.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbinfo
            //
            lbinfo.BackColor = System.Drawing.SystemColors.Control;
            lbinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            lbinfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbinfo.Location = new System.Drawing.Point(111, 9);
            lbinfo.Name = "lbinfo";
            lbinfo.Size = new System.Drawing.Size(194, 45);
            lbinfo.TabIndex = 4;
            lbinfo.Text = "Customer Information";
            lbinfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            lbinfo.Click += new System.EventHandler(lbinfo_Click);
            //
            // bnUp
            //
            bnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            bnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            bnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnUp.Location = new System.Drawing.Point(15, 462);
            bnUp.Name = "bnUp";
            bnUp.Size = new System.Drawing.Size(112, 66);
            bnUp.TabIndex = 5;
            bnUp.Text = "Prev Page";
            bnUp.UseVisualStyleBackColor = false;
            bnUp.Enabled = false;
            bnUp.Click += new System.EventHandler(bnUp_Click);
            //
            // bndn
            //
            bndn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            bndn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bndn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            bndn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bndn.Location = new System.Drawing.Point(15, 529);
            bndn.Name = "bndn";
            bndn.Size = new System.Drawing.Size(112, 66);
            bndn.TabIndex = 6;
            bndn.Text = "Next Page";
            bndn.UseVisualStyleBackColor = false;
            bndn.Enabled = false;
            bndn.Click += new System.EventHandler(bndn_Click);
            //
            // palPrice
            //
            palPrice.Controls.Add(ltSubtotal);
            palPrice.Controls.Add(lblSubtotal);
            palPrice.Controls.Add(ltTax);
            palPrice.Controls.Add(lblTax);
            palPrice.Controls.Add(ltTip);
            palPrice.Controls.Add(lblTipDel);
            palPrice.Controls.Add(ltDisc);
            palPrice.Controls.Add(lblDiscountNew);
            palPrice.Controls.Add(ltdcharge);
            palPrice.Controls.Add(lblDelievery);
            palPrice.Controls.Add(ltTotal);
            palPrice.Controls.Add(lbconclusion);
            palPrice.Location = new System.Drawing.Point(127, 462);
            palPrice.Name = "palPrice";
            palPrice.Size = new System.Drawing.Size(178, 135);
            palPrice.TabIndex = 7;
            //
            // ltSubtotal
            //
            ltSubtotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            ltSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltSubtotal.ForeColor = System.Drawing.Color.White;
            ltSubtotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltSubtotal.Location = new System.Drawing.Point(77, 2);
            ltSubtotal.Name = "ltSubtotal";
            ltSubtotal.Size = new System.Drawing.Size(100, 24);
            ltSubtotal.TabIndex = 0;
            ltSubtotal.Text = "Subtotal";
            //
            // lblSubtotal
            //
            lblSubtotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            lblSubtotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lblSubtotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            lblSubtotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblSubtotal.Location = new System.Drawing.Point(77, 17);
            lblSubtotal.Name = "lblSubtotal";
            lblSubtotal.Size = new System.Drawing.Size(100, 29);
            lblSubtotal.TabIndex = 1;
            lblSubtotal.Text = "0.00";
            lblSubtotal.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            //
            // ltTax
            //
            ltTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            ltTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltTax.ForeColor = System.Drawing.Color.White;
            ltTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltTax.Location = new System.Drawing.Point(77, 48);
            ltTax.Name = "ltTax";
            ltTax.Size = new System.Drawing.Size(100, 24);
            ltTax.TabIndex = 2;
            ltTax.Text = "Tax";
            ltTax.Click += new System.EventHandler(ltTax_Click);
            //
            // lblTax
            //
            lblTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            lblTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lblTax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            lblTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTax.Location = new System.Drawing.Point(77, 66);
            lblTax.Name = "lblTax";
            lblTax.Size = new System.Drawing.Size(100, 24);
            lblTax.TabIndex = 3;
            lblTax.Text = "0.00";
            lblTax.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            lblTax.Click += new System.EventHandler(lblTax_Click);
            //
            // ltTip
            //
            ltTip.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            ltTip.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltTip.ForeColor = System.Drawing.Color.White;
            ltTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltTip.Location = new System.Drawing.Point(2, 48);
            ltTip.Name = "ltTip";
            ltTip.Size = new System.Drawing.Size(75, 26);
            ltTip.TabIndex = 4;
            ltTip.Text = "Tip";
            ltTip.Click += new System.EventHandler(ltTip_Click);
            //
            // lblTipDel
            //
            lblTipDel.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            lblTipDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lblTipDel.ForeColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(192), (byte)(0));
            lblTipDel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblTipDel.Location = new System.Drawing.Point(2, 66);
            lblTipDel.Name = "lblTipDel";
            lblTipDel.Size = new System.Drawing.Size(75, 24);
            lblTipDel.TabIndex = 5;
            lblTipDel.Text = "0.00";
            lblTipDel.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            lblTipDel.Click += new System.EventHandler(lblTipDel_Click);
            //
            // ltDisc
            //
            ltDisc.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            ltDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltDisc.ForeColor = System.Drawing.Color.White;
            ltDisc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltDisc.Location = new System.Drawing.Point(2, 2);
            ltDisc.Name = "ltDisc";
            ltDisc.Size = new System.Drawing.Size(75, 24);
            ltDisc.TabIndex = 6;
            ltDisc.Text = "Discount";
            ltDisc.Click += new System.EventHandler(ltDisc_Click);
            //
            // lblDiscountNew
            //
            lblDiscountNew.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            lblDiscountNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lblDiscountNew.ForeColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(192), (byte)(0));
            lblDiscountNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDiscountNew.Location = new System.Drawing.Point(2, 17);
            lblDiscountNew.Name = "lblDiscountNew";
            lblDiscountNew.Size = new System.Drawing.Size(75, 29);
            lblDiscountNew.TabIndex = 7;
            lblDiscountNew.Text = "0.00";
            lblDiscountNew.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            lblDiscountNew.Click += new System.EventHandler(lblDiscountNew_Click);
            //
            // ltdcharge
            //
            ltdcharge.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            ltdcharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltdcharge.ForeColor = System.Drawing.Color.White;
            ltdcharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltdcharge.Location = new System.Drawing.Point(2, 91);
            ltdcharge.Name = "ltdcharge";
            ltdcharge.Size = new System.Drawing.Size(75, 24);
            ltdcharge.TabIndex = 8;
            ltdcharge.Text = "Deli charge";
            ltdcharge.Click += new System.EventHandler(ltdcharge_Click);
            //
            // lblDelievery
            //
            lblDelievery.BackColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(0), (byte)(64));
            lblDelievery.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lblDelievery.ForeColor = System.Drawing.Color.FromArgb((byte)(0), (byte)(192), (byte)(0));
            lblDelievery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lblDelievery.Location = new System.Drawing.Point(2, 109);
            lblDelievery.Name = "lblDelievery";
            lblDelievery.Size = new System.Drawing.Size(75, 24);
            lblDelievery.TabIndex = 9;
            lblDelievery.Text = "0.00";
            lblDelievery.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            lblDelievery.Click += new System.EventHandler(lblDelievery_Click);
            //
            // ltTotal
            //
            ltTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            ltTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            ltTotal.ForeColor = System.Drawing.Color.White;
            ltTotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ltTotal.Location = new System.Drawing.Point(77, 91);
            ltTotal.Name = "ltTotal";
            ltTotal.Size = new System.Drawing.Size(100, 24);
            ltTotal.TabIndex = 10;
            ltTotal.Text = "Total";
            //
            // lbconclusion
            //
            lbconclusion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            lbconclusion.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            lbconclusion.ForeColor = System.Drawing.Color.Red;
            lbconclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbconclusion.Location = new System.Drawing.Point(77, 109);
            lbconclusion.Name = "lbconclusion";
            lbconclusion.Size = new System.Drawing.Size(100, 24);
            lbconclusion.TabIndex = 11;
            lbconclusion.Text = "0.00";
            lbconclusion.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            //
            // chkPaytaxable
            //
            chkPaytaxable.BackColor = System.Drawing.SystemColors.Control;
            chkPaytaxable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            chkPaytaxable.Location = new System.Drawing.Point(130, 440);
            chkPaytaxable.Name = "chkPaytaxable";
            chkPaytaxable.Size = new System.Drawing.Size(74, 14);
            chkPaytaxable.TabIndex = 8;
            chkPaytaxable.Text = "No Tax";
            chkPaytaxable.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            chkPaytaxable.UseVisualStyleBackColor = false;
            chkPaytaxable.Visible = false;
            chkPaytaxable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            chkPaytaxable.CheckedChanged += new System.EventHandler(chkPaytaxable_CheckedChanged);
            //
            // btOp
            //
            btOp.BackColor = System.Drawing.Color.FromArgb((byte)(128), (byte)(128), (byte)(255));
            btOp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            btOp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btOp.Location = new System.Drawing.Point(200, 395);
            btOp.Name = "btOp";
            btOp.Size = new System.Drawing.Size(100, 55);
            btOp.TabIndex = 9;
            btOp.Text = "Operation";
            btOp.UseVisualStyleBackColor = false;
            btOp.Visible = false;
            btOp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btOp.Click += new System.EventHandler(btOp_Click);
            //
            // palQcash
            //
            palQcash.Controls.Add(gbOrderType);
            palQcash.Location = new System.Drawing.Point(15, 600);
            palQcash.Name = "palQcash";
            palQcash.Size = new System.Drawing.Size(290, 190);
            palQcash.TabIndex = 10;
            //
            // gbOrderType
            //
            gbOrderType.Controls.Add(BnAddOne);
            gbOrderType.Controls.Add(BnMinsOne);
            gbOrderType.Controls.Add(chPopup);
            gbOrderType.Controls.Add(label4);
            gbOrderType.Controls.Add(lbcopy);
            gbOrderType.Controls.Add(lbcopy2);
            gbOrderType.Controls.Add(label9);
            gbOrderType.Controls.Add(panel1);
            gbOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            gbOrderType.Location = new System.Drawing.Point(0, 0);
            gbOrderType.Name = "gbOrderType";
            gbOrderType.Size = new System.Drawing.Size(290, 186);
            gbOrderType.TabIndex = 0;
            gbOrderType.TabStop = false;
            gbOrderType.Text = "";
            //
            // BnAddOne
            //
            BnAddOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            BnAddOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BnAddOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            BnAddOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            BnAddOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BnAddOne.Location = new System.Drawing.Point(5, 15);
            BnAddOne.Name = "BnAddOne";
            BnAddOne.Size = new System.Drawing.Size(75, 55);
            BnAddOne.TabIndex = 0;
            BnAddOne.Text = "+";
            BnAddOne.UseVisualStyleBackColor = false;
            BnAddOne.Click += new System.EventHandler(BnAddOne_Click);
            //
            // BnMinsOne
            //
            BnMinsOne.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            BnMinsOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BnMinsOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            BnMinsOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold);
            BnMinsOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BnMinsOne.Location = new System.Drawing.Point(5, 72);
            BnMinsOne.Name = "BnMinsOne";
            BnMinsOne.Size = new System.Drawing.Size(75, 55);
            BnMinsOne.TabIndex = 1;
            BnMinsOne.Text = "-";
            BnMinsOne.UseVisualStyleBackColor = false;
            BnMinsOne.Click += new System.EventHandler(BnMinsOne_Click);
            //
            // chPopup
            //
            chPopup.FillShapeType = 1;
            chPopup.Location = new System.Drawing.Point(88, 18);
            chPopup.Name = "chPopup";
            chPopup.Size = new System.Drawing.Size(50, 26);
            chPopup.TabIndex = 2;
            chPopup.Click += new System.EventHandler(chPopup_Click);
            //
            // label4
            //
            label4.AutoSize = true;
            label4.BackColor = System.Drawing.SystemColors.Control;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label4.Location = new System.Drawing.Point(142, 18);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(140, 26);
            label4.TabIndex = 3;
            label4.Text = "Dish Edit";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbcopy
            //
            lbcopy.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbcopy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbcopy.Location = new System.Drawing.Point(5, 132);
            lbcopy.Name = "lbcopy";
            lbcopy.Size = new System.Drawing.Size(75, 24);
            lbcopy.TabIndex = 4;
            lbcopy.Text = "";
            lbcopy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbcopy2
            //
            lbcopy2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbcopy2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbcopy2.Location = new System.Drawing.Point(5, 158);
            lbcopy2.Name = "lbcopy2";
            lbcopy2.Size = new System.Drawing.Size(75, 24);
            lbcopy2.TabIndex = 5;
            lbcopy2.Text = "";
            lbcopy2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label9
            //
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label9.Location = new System.Drawing.Point(88, 44);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(194, 14);
            label9.TabIndex = 6;
            label9.Text = "";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // panel1
            //
            panel1.Controls.Add(bnSplitPackager);
            panel1.Controls.Add(bnAddSpDish);
            panel1.Controls.Add(btExtMenu);
            panel1.Controls.Add(btQuickCashier);
            panel1.Location = new System.Drawing.Point(94, 62);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(194, 114);
            panel1.TabIndex = 7;
            //
            // bnSplitPackager
            //
            bnSplitPackager.BackColor = System.Drawing.Color.BurlyWood;
            bnSplitPackager.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnSplitPackager.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnSplitPackager.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnSplitPackager.Location = new System.Drawing.Point(0, 0);
            bnSplitPackager.Name = "bnSplitPackager";
            bnSplitPackager.Size = new System.Drawing.Size(95, 55);
            bnSplitPackager.TabIndex = 0;
            bnSplitPackager.Text = "Split Packager";
            bnSplitPackager.UseVisualStyleBackColor = false;
            bnSplitPackager.Click += new System.EventHandler(bnSplitPackager_Click);
            //
            // bnAddSpDish
            //
            bnAddSpDish.BackColor = System.Drawing.Color.BurlyWood;
            bnAddSpDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnAddSpDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnAddSpDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnAddSpDish.Location = new System.Drawing.Point(97, 0);
            bnAddSpDish.Name = "bnAddSpDish";
            bnAddSpDish.Size = new System.Drawing.Size(95, 55);
            bnAddSpDish.TabIndex = 1;
            bnAddSpDish.Text = "Special Dish";
            bnAddSpDish.UseVisualStyleBackColor = false;
            bnAddSpDish.Click += new System.EventHandler(bnAddSpDish_Click);
            //
            // btExtMenu
            //
            btExtMenu.BackColor = System.Drawing.Color.BurlyWood;
            btExtMenu.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btExtMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btExtMenu.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btExtMenu.Location = new System.Drawing.Point(0, 57);
            btExtMenu.Name = "btExtMenu";
            btExtMenu.Size = new System.Drawing.Size(95, 55);
            btExtMenu.TabIndex = 2;
            btExtMenu.Text = "Extend Function";
            btExtMenu.UseVisualStyleBackColor = false;
            btExtMenu.Click += new System.EventHandler(btExtMenu_Click);
            //
            // btQuickCashier
            //
            btQuickCashier.BackColor = System.Drawing.Color.BurlyWood;
            btQuickCashier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btQuickCashier.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btQuickCashier.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btQuickCashier.Location = new System.Drawing.Point(97, 57);
            btQuickCashier.Name = "btQuickCashier";
            btQuickCashier.Size = new System.Drawing.Size(95, 55);
            btQuickCashier.TabIndex = 3;
            btQuickCashier.Text = "Quick Cashier";
            btQuickCashier.UseVisualStyleBackColor = false;
            btQuickCashier.Click += new System.EventHandler(btQuickCashier_Click);
            //
            // palSaleOp
            //
            palSaleOp.Controls.Add(bnsendall);
            palSaleOp.Controls.Add(btnPay);
            palSaleOp.Controls.Add(btQinput);
            palSaleOp.Controls.Add(bnCustomer);
            palSaleOp.Controls.Add(btMap);
            palSaleOp.Controls.Add(btTable);
            palSaleOp.Controls.Add(bnWaiter);
            palSaleOp.Controls.Add(bnManage);
            palSaleOp.Location = new System.Drawing.Point(310, 632);
            palSaleOp.Name = "palSaleOp";
            palSaleOp.Size = new System.Drawing.Size(683, 55);
            palSaleOp.TabIndex = 11;
            //
            // bnsendall
            //
            bnsendall.BackColor = System.Drawing.Color.Salmon;
            bnsendall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnsendall.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            bnsendall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnsendall.Location = new System.Drawing.Point(0, 0);
            bnsendall.Name = "bnsendall";
            bnsendall.Size = new System.Drawing.Size(95, 55);
            bnsendall.TabIndex = 0;
            bnsendall.Text = "Send All";
            bnsendall.UseVisualStyleBackColor = false;
            bnsendall.Click += new System.EventHandler(bnsendall_Click);
            //
            // btnPay
            //
            btnPay.BackColor = System.Drawing.Color.BurlyWood;
            btnPay.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnPay.Location = new System.Drawing.Point(97, 0);
            btnPay.Name = "btnPay";
            btnPay.Size = new System.Drawing.Size(95, 55);
            btnPay.TabIndex = 1;
            btnPay.Text = "Pay";
            btnPay.UseVisualStyleBackColor = false;
            btnPay.Click += new System.EventHandler(btnPay_Click);
            //
            // btQinput
            //
            btQinput.BackColor = System.Drawing.Color.BurlyWood;
            btQinput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btQinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btQinput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btQinput.Location = new System.Drawing.Point(194, 0);
            btQinput.Name = "btQinput";
            btQinput.Size = new System.Drawing.Size(95, 55);
            btQinput.TabIndex = 2;
            btQinput.Text = "Quick Input";
            btQinput.UseVisualStyleBackColor = false;
            btQinput.Click += new System.EventHandler(btQinput_Click);
            //
            // bnCustomer
            //
            bnCustomer.BackColor = System.Drawing.Color.BurlyWood;
            bnCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnCustomer.Location = new System.Drawing.Point(291, 0);
            bnCustomer.Name = "bnCustomer";
            bnCustomer.Size = new System.Drawing.Size(95, 55);
            bnCustomer.TabIndex = 3;
            bnCustomer.Text = "Customer";
            bnCustomer.UseVisualStyleBackColor = false;
            bnCustomer.Click += new System.EventHandler(bnCustomer_Click2);
            //
            // btMap
            //
            btMap.BackColor = System.Drawing.Color.BurlyWood;
            btMap.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btMap.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btMap.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btMap.Location = new System.Drawing.Point(388, 0);
            btMap.Name = "btMap";
            btMap.Size = new System.Drawing.Size(95, 55);
            btMap.TabIndex = 4;
            btMap.Text = "Map";
            btMap.UseVisualStyleBackColor = false;
            btMap.Click += new System.EventHandler(btMap_Click);
            //
            // btTable
            //
            btTable.BackColor = System.Drawing.Color.BurlyWood;
            btTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btTable.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btTable.Location = new System.Drawing.Point(388, 0);
            btTable.Name = "btTable";
            btTable.Size = new System.Drawing.Size(95, 55);
            btTable.TabIndex = 5;
            btTable.Text = "Table";
            btTable.UseVisualStyleBackColor = false;
            btTable.Visible = false;
            btTable.Click += new System.EventHandler(btTable_Click);
            //
            // bnWaiter
            //
            bnWaiter.BackColor = System.Drawing.Color.BurlyWood;
            bnWaiter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnWaiter.Location = new System.Drawing.Point(485, 0);
            bnWaiter.Name = "bnWaiter";
            bnWaiter.Size = new System.Drawing.Size(95, 55);
            bnWaiter.TabIndex = 6;
            bnWaiter.Text = "Waiter";
            bnWaiter.UseVisualStyleBackColor = false;
            bnWaiter.Click += new System.EventHandler(bnWaiter_Click);
            //
            // bnManage
            //
            bnManage.BackColor = System.Drawing.Color.BurlyWood;
            bnManage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnManage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnManage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnManage.Location = new System.Drawing.Point(582, 0);
            bnManage.Name = "bnManage";
            bnManage.Size = new System.Drawing.Size(95, 55);
            bnManage.TabIndex = 7;
            bnManage.Text = "Home";
            bnManage.UseVisualStyleBackColor = false;
            bnManage.Click += new System.EventHandler(bnManage_Click);
            //
            // palSystem
            //
            palSystem.Controls.Add(bnReall);
            palSystem.Controls.Add(BtSchedulePrint);
            palSystem.Controls.Add(bnPrtCheck);
            palSystem.Controls.Add(BtLang);
            palSystem.Controls.Add(btNewOrder);
            palSystem.Controls.Add(btOpenOrder);
            palSystem.Controls.Add(btExit);
            palSystem.Location = new System.Drawing.Point(310, 690);
            palSystem.Name = "palSystem";
            palSystem.Size = new System.Drawing.Size(683, 55);
            palSystem.TabIndex = 12;
            //
            // bnReall
            //
            bnReall.BackColor = System.Drawing.Color.BurlyWood;
            bnReall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnReall.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnReall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnReall.Location = new System.Drawing.Point(0, 0);
            bnReall.Name = "bnReall";
            bnReall.Size = new System.Drawing.Size(95, 55);
            bnReall.TabIndex = 0;
            bnReall.Text = "Send and Print";
            bnReall.UseVisualStyleBackColor = false;
            bnReall.Click += new System.EventHandler(bnReall_Click);
            //
            // BtSchedulePrint
            //
            BtSchedulePrint.BackColor = System.Drawing.Color.BurlyWood;
            BtSchedulePrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtSchedulePrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            BtSchedulePrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtSchedulePrint.Location = new System.Drawing.Point(97, 0);
            BtSchedulePrint.Name = "BtSchedulePrint";
            BtSchedulePrint.Size = new System.Drawing.Size(95, 55);
            BtSchedulePrint.TabIndex = 1;
            BtSchedulePrint.Text = "Schedule Print";
            BtSchedulePrint.UseVisualStyleBackColor = false;
            BtSchedulePrint.Click += new System.EventHandler(BtSchedulePrint_Click);
            //
            // bnPrtCheck
            //
            bnPrtCheck.BackColor = System.Drawing.Color.BurlyWood;
            bnPrtCheck.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnPrtCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnPrtCheck.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnPrtCheck.Location = new System.Drawing.Point(194, 0);
            bnPrtCheck.Name = "bnPrtCheck";
            bnPrtCheck.Size = new System.Drawing.Size(95, 55);
            bnPrtCheck.TabIndex = 2;
            bnPrtCheck.Text = "Print Check";
            bnPrtCheck.UseVisualStyleBackColor = false;
            bnPrtCheck.Click += new System.EventHandler(bnPrtCheck_Click);
            //
            // BtLang
            //
            BtLang.BackColor = System.Drawing.Color.BurlyWood;
            BtLang.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            BtLang.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            BtLang.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtLang.Location = new System.Drawing.Point(291, 0);
            BtLang.Name = "BtLang";
            BtLang.Size = new System.Drawing.Size(95, 55);
            BtLang.TabIndex = 3;
            BtLang.Text = "Eng&lish/中文";
            BtLang.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            BtLang.UseVisualStyleBackColor = false;
            BtLang.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            BtLang.Click += new System.EventHandler(BtLang_Click);
            //
            // btNewOrder
            //
            btNewOrder.BackColor = System.Drawing.Color.BurlyWood;
            btNewOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btNewOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btNewOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btNewOrder.Location = new System.Drawing.Point(388, 0);
            btNewOrder.Name = "btNewOrder";
            btNewOrder.Size = new System.Drawing.Size(95, 55);
            btNewOrder.TabIndex = 4;
            btNewOrder.Text = "New Order";
            btNewOrder.UseVisualStyleBackColor = false;
            btNewOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            btNewOrder.Click += new System.EventHandler(btNewOrder_Click);
            //
            // btOpenOrder
            //
            btOpenOrder.BackColor = System.Drawing.Color.BurlyWood;
            btOpenOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btOpenOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btOpenOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btOpenOrder.Location = new System.Drawing.Point(485, 0);
            btOpenOrder.Name = "btOpenOrder";
            btOpenOrder.Size = new System.Drawing.Size(95, 55);
            btOpenOrder.TabIndex = 5;
            btOpenOrder.Text = "Open Order";
            btOpenOrder.UseVisualStyleBackColor = false;
            btOpenOrder.Click += new System.EventHandler(btOpenOrder_Click);
            //
            // btExit
            //
            //
            // palOp
            //
            palOp.Controls.Add(bnspecial);
            palOp.Controls.Add(BtAddOne);
            palOp.Controls.Add(BtMinsOne);
            palOp.Controls.Add(bnSpSpecial);
            palOp.Controls.Add(btnSubst);
            palOp.Controls.Add(bnShowSp);
            palOp.Controls.Add(btnDelete);
            palOp.Controls.Add(bnChangeOrderType);
            palOp.Controls.Add(btnPrint);
            palOp.Controls.Add(btOphide);
            palOp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            palOp.Location = new System.Drawing.Point(310, 400);
            palOp.Name = "palOp";
            palOp.Size = new System.Drawing.Size(310, 232);
            palOp.TabIndex = 13;
            palOp.Visible = false;
            //
            // bnspecial
            //
            bnspecial.BackColor = System.Drawing.Color.BurlyWood;
            bnspecial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnspecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnspecial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnspecial.Location = new System.Drawing.Point(2, 2);
            bnspecial.Name = "bnspecial";
            bnspecial.Size = new System.Drawing.Size(100, 55);
            bnspecial.TabIndex = 0;
            bnspecial.Text = "Modify";
            bnspecial.UseVisualStyleBackColor = false;
            bnspecial.Click += new System.EventHandler(bnspecial_Click);
            //
            // BtAddOne
            //
            BtAddOne.BackColor = System.Drawing.Color.BurlyWood;
            BtAddOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtAddOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            BtAddOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtAddOne.Location = new System.Drawing.Point(104, 2);
            BtAddOne.Name = "BtAddOne";
            BtAddOne.Size = new System.Drawing.Size(100, 55);
            BtAddOne.TabIndex = 1;
            BtAddOne.Text = "+";
            BtAddOne.UseVisualStyleBackColor = false;
            BtAddOne.Click += new System.EventHandler(BtAddOne_Click);
            //
            // BtMinsOne
            //
            BtMinsOne.BackColor = System.Drawing.Color.BurlyWood;
            BtMinsOne.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            BtMinsOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            BtMinsOne.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            BtMinsOne.Location = new System.Drawing.Point(206, 2);
            BtMinsOne.Name = "BtMinsOne";
            BtMinsOne.Size = new System.Drawing.Size(100, 55);
            BtMinsOne.TabIndex = 2;
            BtMinsOne.Text = "-";
            BtMinsOne.UseVisualStyleBackColor = false;
            BtMinsOne.Click += new System.EventHandler(BtMinsOne_Click);
            //
            // bnSpSpecial
            //
            bnSpSpecial.BackColor = System.Drawing.Color.BurlyWood;
            bnSpSpecial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnSpSpecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnSpSpecial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnSpSpecial.Location = new System.Drawing.Point(2, 59);
            bnSpSpecial.Name = "bnSpSpecial";
            bnSpSpecial.Size = new System.Drawing.Size(100, 55);
            bnSpSpecial.TabIndex = 3;
            bnSpSpecial.Text = "Split Dish";
            bnSpSpecial.UseVisualStyleBackColor = false;
            bnSpSpecial.Click += new System.EventHandler(bnSpSpecial_Click);
            //
            // btnSubst
            //
            btnSubst.BackColor = System.Drawing.Color.BurlyWood;
            btnSubst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSubst.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSubst.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSubst.Location = new System.Drawing.Point(104, 59);
            btnSubst.Name = "btnSubst";
            btnSubst.Size = new System.Drawing.Size(100, 55);
            btnSubst.TabIndex = 4;
            btnSubst.Text = "SubStitute";
            btnSubst.UseVisualStyleBackColor = false;
            btnSubst.Click += new System.EventHandler(btnSubst_Click);
            //
            // bnShowSp
            //
            bnShowSp.BackColor = System.Drawing.Color.BurlyWood;
            bnShowSp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnShowSp.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnShowSp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnShowSp.Location = new System.Drawing.Point(206, 59);
            bnShowSp.Name = "bnShowSp";
            bnShowSp.Size = new System.Drawing.Size(100, 55);
            bnShowSp.TabIndex = 5;
            bnShowSp.Text = "Show Special";
            bnShowSp.UseVisualStyleBackColor = false;
            //
            // btnDelete
            //
            btnDelete.BackColor = System.Drawing.Color.BurlyWood;
            btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnDelete.Location = new System.Drawing.Point(2, 116);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(100, 55);
            btnDelete.TabIndex = 6;
            btnDelete.Text = "Delete";
            btnDelete.UseVisualStyleBackColor = false;
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            //
            // bnChangeOrderType
            //
            bnChangeOrderType.BackColor = System.Drawing.Color.BurlyWood;
            bnChangeOrderType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnChangeOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnChangeOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnChangeOrderType.Location = new System.Drawing.Point(104, 116);
            bnChangeOrderType.Name = "bnChangeOrderType";
            bnChangeOrderType.Size = new System.Drawing.Size(100, 55);
            bnChangeOrderType.TabIndex = 7;
            bnChangeOrderType.Text = "Change Order Type";
            bnChangeOrderType.UseVisualStyleBackColor = false;
            //
            // btnPrint
            //
            btnPrint.BackColor = System.Drawing.Color.BurlyWood;
            btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnPrint.Location = new System.Drawing.Point(206, 116);
            btnPrint.Name = "btnPrint";
            btnPrint.Size = new System.Drawing.Size(100, 55);
            btnPrint.TabIndex = 8;
            btnPrint.Text = "Send Selected";
            btnPrint.UseVisualStyleBackColor = false;
            //
            // btOphide
            //
            btOphide.BackColor = System.Drawing.Color.BurlyWood;
            btOphide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btOphide.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btOphide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btOphide.Location = new System.Drawing.Point(206, 173);
            btOphide.Name = "btOphide";
            btOphide.Size = new System.Drawing.Size(100, 55);
            btOphide.TabIndex = 9;
            btOphide.Text = "Hide";
            btOphide.UseVisualStyleBackColor = false;
            btOphide.Click += new System.EventHandler(btnBlank_Click);
            //
            // btOrderType
            //
            btOrderType.BackColor = System.Drawing.Color.BurlyWood;
            btOrderType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btOrderType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btOrderType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btOrderType.Location = new System.Drawing.Point(0, 3);
            btOrderType.Name = "btOrderType";
            btOrderType.Size = new System.Drawing.Size(54, 165);
            btOrderType.TabIndex = 0;
            btOrderType.Text = "Change Order Type";
            btOrderType.UseVisualStyleBackColor = false;
            btOrderType.Click += new System.EventHandler(btOrderType_Click);
            //
            // btCashdrawer
            //
            btCashdrawer.BackColor = System.Drawing.Color.BurlyWood;
            btCashdrawer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btCashdrawer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btCashdrawer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btCashdrawer.Location = new System.Drawing.Point(16, 29);
            btCashdrawer.Name = "btCashdrawer";
            btCashdrawer.Size = new System.Drawing.Size(100, 55);
            btCashdrawer.TabIndex = 0;
            btCashdrawer.Text = "Open Cashdrawer";
            btCashdrawer.UseVisualStyleBackColor = false;
            btCashdrawer.Click += new System.EventHandler(btCashdrawer_Click);
            //
            // btTimeCard
            //
            btTimeCard.BackColor = System.Drawing.Color.BurlyWood;
            btTimeCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btTimeCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btTimeCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btTimeCard.Location = new System.Drawing.Point(16, 97);
            btTimeCard.Name = "btTimeCard";
            btTimeCard.Size = new System.Drawing.Size(100, 55);
            btTimeCard.TabIndex = 1;
            btTimeCard.Text = "Time Card";
            btTimeCard.UseVisualStyleBackColor = false;
            btTimeCard.Click += new System.EventHandler(btTimeCard_Click);
        }

        /// <summary>
        /// The panels shown over the order screen: quick input, special requests, dish edit and
        /// the split-tag panel.
        /// </summary>
        private void InitializeComponentPart3()
        {
            //
            // palQinput
            //
            palQinput.Controls.Add(lbQinput);
            palQinput.Controls.Add(Txtdishcode);
            palQinput.Controls.Add(bnClear);
            palQinput.Controls.Add(btnQuick);
            palQinput.Controls.Add(numKeyCode1);
            palQinput.Controls.Add(btQIHide);
            palQinput.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            palQinput.Location = new System.Drawing.Point(310, 440);
            palQinput.Name = "palQinput";
            palQinput.Size = new System.Drawing.Size(683, 185);
            palQinput.TabIndex = 14;
            palQinput.Visible = false;
            //
            // lbQinput
            //
            lbQinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbQinput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbQinput.Location = new System.Drawing.Point(10, 5);
            lbQinput.Name = "lbQinput";
            lbQinput.Size = new System.Drawing.Size(250, 25);
            lbQinput.TabIndex = 0;
            lbQinput.Text = "Quick Input";
            lbQinput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // Txtdishcode
            //
            Txtdishcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            Txtdishcode.Location = new System.Drawing.Point(10, 35);
            Txtdishcode.Name = "Txtdishcode";
            Txtdishcode.Size = new System.Drawing.Size(250, 29);
            Txtdishcode.TabIndex = 1;
            Txtdishcode.Enter += new System.EventHandler(Txtdishcode_Enter);
            Txtdishcode.KeyDown += new System.Windows.Forms.KeyEventHandler(Txtdishcode_KeyDown);
            Txtdishcode.Leave += new System.EventHandler(Txtdishcode_Leave);
            //
            // bnClear
            //
            bnClear.BackColor = System.Drawing.Color.BurlyWood;
            bnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnClear.Location = new System.Drawing.Point(10, 75);
            bnClear.Name = "bnClear";
            bnClear.Size = new System.Drawing.Size(120, 55);
            bnClear.TabIndex = 2;
            bnClear.Text = "Clear";
            bnClear.UseVisualStyleBackColor = false;
            bnClear.Click += new System.EventHandler(bnClear_Click);
            //
            // btnQuick
            //
            btnQuick.BackColor = System.Drawing.Color.BurlyWood;
            btnQuick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnQuick.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnQuick.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnQuick.Location = new System.Drawing.Point(140, 75);
            btnQuick.Name = "btnQuick";
            btnQuick.Size = new System.Drawing.Size(120, 55);
            btnQuick.TabIndex = 3;
            btnQuick.Text = "Input";
            btnQuick.UseVisualStyleBackColor = false;
            btnQuick.Click += new System.EventHandler(btnQuick_Click);
            //
            // numKeyCode1
            //
            numKeyCode1.Location = new System.Drawing.Point(280, 5);
            numKeyCode1.Name = "numKeyCode1";
            numKeyCode1.Size = new System.Drawing.Size(172, 171);
            numKeyCode1.TabIndex = 4;
            //
            // btQIHide
            //
            btQIHide.BackColor = System.Drawing.Color.BurlyWood;
            btQIHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btQIHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btQIHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btQIHide.Location = new System.Drawing.Point(470, 120);
            btQIHide.Name = "btQIHide";
            btQIHide.Size = new System.Drawing.Size(100, 55);
            btQIHide.TabIndex = 5;
            btQIHide.Text = "Hide";
            btQIHide.UseVisualStyleBackColor = false;
            btQIHide.Click += new System.EventHandler(button3_Click);
            //
            // plSpecialEdit
            //
            plSpecialEdit.Controls.Add(txtSearch);
            plSpecialEdit.Controls.Add(btnSpCatPrev);
            plSpecialEdit.Controls.Add(btnSpCat1);
            plSpecialEdit.Controls.Add(btnSpCat2);
            plSpecialEdit.Controls.Add(btnSpcat3);
            plSpecialEdit.Controls.Add(btnSpCat4);
            plSpecialEdit.Controls.Add(btnSpCatNext);
            plSpecialEdit.Controls.Add(plsp);
            plSpecialEdit.Controls.Add(rdnormal);
            plSpecialEdit.Controls.Add(rtbAdd);
            plSpecialEdit.Controls.Add(rtbadd2);
            plSpecialEdit.Controls.Add(rtbadd3);
            plSpecialEdit.Controls.Add(rtbsub);
            plSpecialEdit.Controls.Add(rtbsub2);
            plSpecialEdit.Controls.Add(rtbw);
            plSpecialEdit.Controls.Add(rtbOnly);
            plSpecialEdit.Controls.Add(rtbEmpty);
            plSpecialEdit.Controls.Add(bnShowall);
            plSpecialEdit.Controls.Add(btnSpPrice);
            plSpecialEdit.Controls.Add(btnSpQuan);
            plSpecialEdit.Controls.Add(bnKeyIn);
            plSpecialEdit.Controls.Add(btremove);
            plSpecialEdit.Controls.Add(btSpPrevPage);
            plSpecialEdit.Controls.Add(btSpNextPage);
            plSpecialEdit.Controls.Add(btSpHide);
            plSpecialEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            plSpecialEdit.Location = new System.Drawing.Point(310, 325);
            plSpecialEdit.Name = "plSpecialEdit";
            plSpecialEdit.Size = new System.Drawing.Size(683, 420);
            plSpecialEdit.TabIndex = 15;
            plSpecialEdit.Visible = false;
            //
            // txtSearch
            //
            txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            txtSearch.Location = new System.Drawing.Point(5, 12);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new System.Drawing.Size(150, 29);
            txtSearch.TabIndex = 0;
            txtSearch.Enter += new System.EventHandler(txtSearch_Enter);
            txtSearch.Leave += new System.EventHandler(txtSearch_Leave);
            txtSearch.TextChanged += new System.EventHandler(txtSearch_TextChanged);
            //
            // btnSpCatPrev
            //
            btnSpCatPrev.BackColor = System.Drawing.Color.BurlyWood;
            btnSpCatPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpCatPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpCatPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpCatPrev.Location = new System.Drawing.Point(160, 5);
            btnSpCatPrev.Name = "btnSpCatPrev";
            btnSpCatPrev.Size = new System.Drawing.Size(80, 45);
            btnSpCatPrev.TabIndex = 1;
            btnSpCatPrev.Text = "<=";
            btnSpCatPrev.UseVisualStyleBackColor = false;
            btnSpCatPrev.Click += new System.EventHandler(btnSpCatPrev_Click);
            //
            // btnSpCat1
            //
            btnSpCat1.BackColor = System.Drawing.Color.BurlyWood;
            btnSpCat1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpCat1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpCat1.Location = new System.Drawing.Point(242, 5);
            btnSpCat1.Name = "btnSpCat1";
            btnSpCat1.Size = new System.Drawing.Size(80, 45);
            btnSpCat1.TabIndex = 2;
            btnSpCat1.Text = "";
            btnSpCat1.UseVisualStyleBackColor = false;
            btnSpCat1.Click += new System.EventHandler(btnSpCat1_Click);
            //
            // btnSpCat2
            //
            btnSpCat2.BackColor = System.Drawing.Color.BurlyWood;
            btnSpCat2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpCat2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpCat2.Location = new System.Drawing.Point(324, 5);
            btnSpCat2.Name = "btnSpCat2";
            btnSpCat2.Size = new System.Drawing.Size(80, 45);
            btnSpCat2.TabIndex = 3;
            btnSpCat2.Text = "";
            btnSpCat2.UseVisualStyleBackColor = false;
            btnSpCat2.Click += new System.EventHandler(btnSpCat2_Click);
            //
            // btnSpcat3
            //
            btnSpcat3.BackColor = System.Drawing.Color.BurlyWood;
            btnSpcat3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpcat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpcat3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpcat3.Location = new System.Drawing.Point(406, 5);
            btnSpcat3.Name = "btnSpcat3";
            btnSpcat3.Size = new System.Drawing.Size(80, 45);
            btnSpcat3.TabIndex = 4;
            btnSpcat3.Text = "";
            btnSpcat3.UseVisualStyleBackColor = false;
            btnSpcat3.Click += new System.EventHandler(btnSpcat3_Click);
            //
            // btnSpCat4
            //
            btnSpCat4.BackColor = System.Drawing.Color.BurlyWood;
            btnSpCat4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpCat4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpCat4.Location = new System.Drawing.Point(488, 5);
            btnSpCat4.Name = "btnSpCat4";
            btnSpCat4.Size = new System.Drawing.Size(80, 45);
            btnSpCat4.TabIndex = 5;
            btnSpCat4.Text = "";
            btnSpCat4.UseVisualStyleBackColor = false;
            btnSpCat4.Click += new System.EventHandler(btnSpCat4_Click);
            //
            // btnSpCatNext
            //
            btnSpCatNext.BackColor = System.Drawing.Color.BurlyWood;
            btnSpCatNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpCatNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpCatNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpCatNext.Location = new System.Drawing.Point(570, 5);
            btnSpCatNext.Name = "btnSpCatNext";
            btnSpCatNext.Size = new System.Drawing.Size(80, 45);
            btnSpCatNext.TabIndex = 6;
            btnSpCatNext.Text = "=>";
            btnSpCatNext.UseVisualStyleBackColor = false;
            btnSpCatNext.Click += new System.EventHandler(btnSpCatNext_Click);
            //
            // plsp
            //
            plsp.Location = new System.Drawing.Point(5, 55);
            plsp.Name = "plsp";
            plsp.Size = new System.Drawing.Size(669, 252);
            plsp.TabIndex = 7;
            //
            // rdnormal
            //
            rdnormal.BackColor = System.Drawing.Color.Khaki;
            rdnormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rdnormal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rdnormal.Location = new System.Drawing.Point(5, 312);
            rdnormal.Name = "rdnormal";
            rdnormal.Size = new System.Drawing.Size(72, 40);
            rdnormal.TabIndex = 8;
            rdnormal.Text = "Rdnormal";
            rdnormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdnormal.UseVisualStyleBackColor = false;
            rdnormal.Appearance = System.Windows.Forms.Appearance.Button;
            rdnormal.Click += new System.EventHandler(rdnormal_Click);
            //
            // rtbAdd
            //
            rtbAdd.BackColor = System.Drawing.Color.Khaki;
            rtbAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbAdd.Location = new System.Drawing.Point(79, 312);
            rtbAdd.Name = "rtbAdd";
            rtbAdd.Size = new System.Drawing.Size(72, 40);
            rtbAdd.TabIndex = 9;
            rtbAdd.Text = "Add";
            rtbAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbAdd.UseVisualStyleBackColor = false;
            rtbAdd.Appearance = System.Windows.Forms.Appearance.Button;
            rtbAdd.CheckedChanged += new System.EventHandler(rtbAdd_CheckedChanged);
            //
            // rtbadd2
            //
            rtbadd2.BackColor = System.Drawing.Color.Khaki;
            rtbadd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbadd2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbadd2.Location = new System.Drawing.Point(153, 312);
            rtbadd2.Name = "rtbadd2";
            rtbadd2.Size = new System.Drawing.Size(72, 40);
            rtbadd2.TabIndex = 10;
            rtbadd2.Text = "Rtbadd2";
            rtbadd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbadd2.UseVisualStyleBackColor = false;
            rtbadd2.Appearance = System.Windows.Forms.Appearance.Button;
            rtbadd2.CheckedChanged += new System.EventHandler(rtbadd2_CheckedChanged);
            //
            // rtbadd3
            //
            rtbadd3.BackColor = System.Drawing.Color.Khaki;
            rtbadd3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbadd3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbadd3.Location = new System.Drawing.Point(227, 312);
            rtbadd3.Name = "rtbadd3";
            rtbadd3.Size = new System.Drawing.Size(72, 40);
            rtbadd3.TabIndex = 11;
            rtbadd3.Text = "Rtbadd3";
            rtbadd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbadd3.UseVisualStyleBackColor = false;
            rtbadd3.Appearance = System.Windows.Forms.Appearance.Button;
            rtbadd3.CheckedChanged += new System.EventHandler(rtbadd3_CheckedChanged);
            //
            // rtbsub
            //
            rtbsub.BackColor = System.Drawing.Color.Khaki;
            rtbsub.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbsub.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbsub.Location = new System.Drawing.Point(301, 312);
            rtbsub.Name = "rtbsub";
            rtbsub.Size = new System.Drawing.Size(72, 40);
            rtbsub.TabIndex = 12;
            rtbsub.Text = "Rtbsub";
            rtbsub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbsub.UseVisualStyleBackColor = false;
            rtbsub.Appearance = System.Windows.Forms.Appearance.Button;
            rtbsub.CheckedChanged += new System.EventHandler(rtbsub_CheckedChanged);
            //
            // rtbsub2
            //
            rtbsub2.BackColor = System.Drawing.Color.Khaki;
            rtbsub2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbsub2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbsub2.Location = new System.Drawing.Point(375, 312);
            rtbsub2.Name = "rtbsub2";
            rtbsub2.Size = new System.Drawing.Size(72, 40);
            rtbsub2.TabIndex = 13;
            rtbsub2.Text = "Rtbsub2";
            rtbsub2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbsub2.UseVisualStyleBackColor = false;
            rtbsub2.Appearance = System.Windows.Forms.Appearance.Button;
            rtbsub2.CheckedChanged += new System.EventHandler(rtbsub2_CheckedChanged);
            //
            // rtbw
            //
            rtbw.BackColor = System.Drawing.Color.Khaki;
            rtbw.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbw.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbw.Location = new System.Drawing.Point(449, 312);
            rtbw.Name = "rtbw";
            rtbw.Size = new System.Drawing.Size(72, 40);
            rtbw.TabIndex = 14;
            rtbw.Text = "Rtbw";
            rtbw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbw.UseVisualStyleBackColor = false;
            rtbw.Appearance = System.Windows.Forms.Appearance.Button;
            rtbw.CheckedChanged += new System.EventHandler(rtbw_CheckedChanged);
            //
            // rtbOnly
            //
            rtbOnly.BackColor = System.Drawing.Color.Khaki;
            rtbOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbOnly.Location = new System.Drawing.Point(523, 312);
            rtbOnly.Name = "rtbOnly";
            rtbOnly.Size = new System.Drawing.Size(72, 40);
            rtbOnly.TabIndex = 15;
            rtbOnly.Text = "Only";
            rtbOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbOnly.UseVisualStyleBackColor = false;
            rtbOnly.Appearance = System.Windows.Forms.Appearance.Button;
            rtbOnly.CheckedChanged += new System.EventHandler(rtbOnly_CheckedChanged);
            //
            // rtbEmpty
            //
            rtbEmpty.BackColor = System.Drawing.Color.Khaki;
            rtbEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            rtbEmpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            rtbEmpty.Location = new System.Drawing.Point(597, 312);
            rtbEmpty.Name = "rtbEmpty";
            rtbEmpty.Size = new System.Drawing.Size(72, 40);
            rtbEmpty.TabIndex = 16;
            rtbEmpty.Text = "Empty";
            rtbEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rtbEmpty.UseVisualStyleBackColor = false;
            rtbEmpty.Appearance = System.Windows.Forms.Appearance.Button;
            rtbEmpty.CheckedChanged += new System.EventHandler(rtbEmpty_CheckedChanged);
            //
            // bnShowall
            //
            bnShowall.BackColor = System.Drawing.Color.BurlyWood;
            bnShowall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnShowall.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnShowall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnShowall.Location = new System.Drawing.Point(5, 356);
            bnShowall.Name = "bnShowall";
            bnShowall.Size = new System.Drawing.Size(82, 55);
            bnShowall.TabIndex = 17;
            bnShowall.Text = "Show All";
            bnShowall.UseVisualStyleBackColor = false;
            bnShowall.Click += new System.EventHandler(bnShowall_Click);
            //
            // btnSpPrice
            //
            btnSpPrice.BackColor = System.Drawing.Color.BurlyWood;
            btnSpPrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpPrice.Location = new System.Drawing.Point(89, 356);
            btnSpPrice.Name = "btnSpPrice";
            btnSpPrice.Size = new System.Drawing.Size(82, 55);
            btnSpPrice.TabIndex = 18;
            btnSpPrice.Text = "Sp Price";
            btnSpPrice.UseVisualStyleBackColor = false;
            btnSpPrice.Click += new System.EventHandler(btnSpPrice_Click);
            //
            // btnSpQuan
            //
            btnSpQuan.BackColor = System.Drawing.Color.BurlyWood;
            btnSpQuan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSpQuan.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnSpQuan.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnSpQuan.Location = new System.Drawing.Point(173, 356);
            btnSpQuan.Name = "btnSpQuan";
            btnSpQuan.Size = new System.Drawing.Size(82, 55);
            btnSpQuan.TabIndex = 19;
            btnSpQuan.Text = "Sp Qty";
            btnSpQuan.UseVisualStyleBackColor = false;
            btnSpQuan.Click += new System.EventHandler(btnSpQuan_Click);
            //
            // bnKeyIn
            //
            bnKeyIn.BackColor = System.Drawing.Color.BurlyWood;
            bnKeyIn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnKeyIn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnKeyIn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnKeyIn.Location = new System.Drawing.Point(257, 356);
            bnKeyIn.Name = "bnKeyIn";
            bnKeyIn.Size = new System.Drawing.Size(82, 55);
            bnKeyIn.TabIndex = 20;
            bnKeyIn.Text = "Add New";
            bnKeyIn.UseVisualStyleBackColor = false;
            bnKeyIn.Click += new System.EventHandler(bnKeyIn_Click);
            //
            // btremove
            //
            btremove.BackColor = System.Drawing.Color.BurlyWood;
            btremove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btremove.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btremove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btremove.Location = new System.Drawing.Point(341, 356);
            btremove.Name = "btremove";
            btremove.Size = new System.Drawing.Size(82, 55);
            btremove.TabIndex = 21;
            btremove.Text = "Clear All";
            btremove.UseVisualStyleBackColor = false;
            btremove.Click += new System.EventHandler(btremove_Click);
            //
            // btSpPrevPage
            //
            btSpPrevPage.BackColor = System.Drawing.Color.BurlyWood;
            btSpPrevPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSpPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSpPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSpPrevPage.Location = new System.Drawing.Point(425, 356);
            btSpPrevPage.Name = "btSpPrevPage";
            btSpPrevPage.Size = new System.Drawing.Size(82, 55);
            btSpPrevPage.TabIndex = 22;
            btSpPrevPage.Text = "<=";
            btSpPrevPage.UseVisualStyleBackColor = false;
            btSpPrevPage.Click += new System.EventHandler(btSpPrevPage_Click);
            //
            // btSpNextPage
            //
            btSpNextPage.BackColor = System.Drawing.Color.BurlyWood;
            btSpNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSpNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSpNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSpNextPage.Location = new System.Drawing.Point(509, 356);
            btSpNextPage.Name = "btSpNextPage";
            btSpNextPage.Size = new System.Drawing.Size(82, 55);
            btSpNextPage.TabIndex = 23;
            btSpNextPage.Text = "=>";
            btSpNextPage.UseVisualStyleBackColor = false;
            btSpNextPage.Click += new System.EventHandler(btSpNextPage_Click);
            //
            // btSpHide
            //
            btSpHide.BackColor = System.Drawing.Color.BurlyWood;
            btSpHide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSpHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSpHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSpHide.Location = new System.Drawing.Point(593, 356);
            btSpHide.Name = "btSpHide";
            btSpHide.Size = new System.Drawing.Size(82, 55);
            btSpHide.TabIndex = 24;
            btSpHide.Text = "Hide";
            btSpHide.UseVisualStyleBackColor = false;
            btSpHide.Click += new System.EventHandler(Button9_Click);
            //
            // palListEd
            //
            palListEd.Controls.Add(chAutoPopup);
            palListEd.Controls.Add(label6);
            palListEd.Controls.Add(label7);
            palListEd.Controls.Add(label8);
            palListEd.Controls.Add(btup);
            palListEd.Controls.Add(btdn);
            palListEd.Controls.Add(btSetQty);
            palListEd.Controls.Add(btSumDishQty);
            palListEd.Controls.Add(btDishDisc);
            palListEd.Controls.Add(btSpFee);
            palListEd.Controls.Add(btFreeDish);
            palListEd.Controls.Add(btUnFreeDish);
            palListEd.Controls.Add(btUnVoid);
            palListEd.Controls.Add(btUnVoidAll);
            palListEd.Controls.Add(ckMultiSelect);
            palListEd.Controls.Add(btSendSelect);
            palListEd.Controls.Add(btSubOrderTag);
            palListEd.Controls.Add(btAllSplitTag);
            palListEd.Controls.Add(button1);
            palListEd.Controls.Add(btEmpDish);
            palListEd.Controls.Add(btDellAllDish);
            palListEd.Controls.Add(btdishclear);
            palListEd.Controls.Add(gbQSpTxt);
            palListEd.Controls.Add(btdishhide);
            palListEd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            palListEd.Location = new System.Drawing.Point(305, 58);
            palListEd.Name = "palListEd";
            palListEd.Size = new System.Drawing.Size(240, 600);
            palListEd.TabIndex = 16;
            palListEd.Visible = false;
            //
            // chAutoPopup
            //
            chAutoPopup.FillShapeType = 1;
            chAutoPopup.Location = new System.Drawing.Point(5, 8);
            chAutoPopup.Name = "chAutoPopup";
            chAutoPopup.Size = new System.Drawing.Size(50, 26);
            chAutoPopup.TabIndex = 0;
            chAutoPopup.Click += new System.EventHandler(chAutoPopup_Click);
            //
            // label6
            //
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.Location = new System.Drawing.Point(60, 8);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(170, 26);
            label6.TabIndex = 1;
            label6.Text = "Auto Popup";
            label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label7
            //
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label7.Location = new System.Drawing.Point(5, 38);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(110, 16);
            label7.TabIndex = 2;
            label7.Text = "";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label8
            //
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            label8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label8.Location = new System.Drawing.Point(120, 38);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(110, 16);
            label8.TabIndex = 3;
            label8.Text = "";
            label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btup
            //
            btup.BackColor = System.Drawing.Color.BurlyWood;
            btup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btup.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btup.Location = new System.Drawing.Point(5, 58);
            btup.Name = "btup";
            btup.Size = new System.Drawing.Size(113, 47);
            btup.TabIndex = 4;
            btup.Text = "Up";
            btup.UseVisualStyleBackColor = false;
            btup.Click += new System.EventHandler(btup_Click);
            //
            // btdn
            //
            btdn.BackColor = System.Drawing.Color.BurlyWood;
            btdn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btdn.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btdn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btdn.Location = new System.Drawing.Point(122, 58);
            btdn.Name = "btdn";
            btdn.Size = new System.Drawing.Size(113, 47);
            btdn.TabIndex = 5;
            btdn.Text = "Down";
            btdn.UseVisualStyleBackColor = false;
            btdn.Click += new System.EventHandler(btdn_Click);
            //
            // btSetQty
            //
            btSetQty.BackColor = System.Drawing.Color.BurlyWood;
            btSetQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSetQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSetQty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSetQty.Location = new System.Drawing.Point(5, 108);
            btSetQty.Name = "btSetQty";
            btSetQty.Size = new System.Drawing.Size(113, 47);
            btSetQty.TabIndex = 6;
            btSetQty.Text = "Enter Quantity";
            btSetQty.UseVisualStyleBackColor = false;
            btSetQty.Click += new System.EventHandler(btSetQty_Click);
            //
            // btSumDishQty
            //
            btSumDishQty.BackColor = System.Drawing.Color.BurlyWood;
            btSumDishQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSumDishQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSumDishQty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSumDishQty.Location = new System.Drawing.Point(122, 108);
            btSumDishQty.Name = "btSumDishQty";
            btSumDishQty.Size = new System.Drawing.Size(113, 47);
            btSumDishQty.TabIndex = 7;
            btSumDishQty.Text = "Sum Dish quantity";
            btSumDishQty.UseVisualStyleBackColor = false;
            btSumDishQty.Click += new System.EventHandler(btSumDishQty_Click);
            //
            // btDishDisc
            //
            btDishDisc.BackColor = System.Drawing.Color.BurlyWood;
            btDishDisc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btDishDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btDishDisc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btDishDisc.Location = new System.Drawing.Point(5, 158);
            btDishDisc.Name = "btDishDisc";
            btDishDisc.Size = new System.Drawing.Size(113, 47);
            btDishDisc.TabIndex = 8;
            btDishDisc.Text = "Dish Discount";
            btDishDisc.UseVisualStyleBackColor = false;
            btDishDisc.Click += new System.EventHandler(btDishDisc_Click);
            //
            // btSpFee
            //
            btSpFee.BackColor = System.Drawing.Color.BurlyWood;
            btSpFee.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSpFee.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSpFee.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSpFee.Location = new System.Drawing.Point(122, 158);
            btSpFee.Name = "btSpFee";
            btSpFee.Size = new System.Drawing.Size(113, 47);
            btSpFee.TabIndex = 9;
            btSpFee.Text = "Special Item Fee";
            btSpFee.UseVisualStyleBackColor = false;
            btSpFee.Click += new System.EventHandler(btSpFee_Click);
            //
            // btFreeDish
            //
            btFreeDish.BackColor = System.Drawing.Color.BurlyWood;
            btFreeDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btFreeDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btFreeDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btFreeDish.Location = new System.Drawing.Point(5, 208);
            btFreeDish.Name = "btFreeDish";
            btFreeDish.Size = new System.Drawing.Size(113, 47);
            btFreeDish.TabIndex = 10;
            btFreeDish.Text = "Set Free";
            btFreeDish.UseVisualStyleBackColor = false;
            btFreeDish.Click += new System.EventHandler(btFreeDish_Click);
            //
            // btUnFreeDish
            //
            btUnFreeDish.BackColor = System.Drawing.Color.BurlyWood;
            btUnFreeDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btUnFreeDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btUnFreeDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btUnFreeDish.Location = new System.Drawing.Point(122, 208);
            btUnFreeDish.Name = "btUnFreeDish";
            btUnFreeDish.Size = new System.Drawing.Size(113, 47);
            btUnFreeDish.TabIndex = 11;
            btUnFreeDish.Text = "UnFree";
            btUnFreeDish.UseVisualStyleBackColor = false;
            btUnFreeDish.Click += new System.EventHandler(btUnFreeDish_Click);
            //
            // btUnVoid
            //
            btUnVoid.BackColor = System.Drawing.Color.BurlyWood;
            btUnVoid.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btUnVoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btUnVoid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btUnVoid.Location = new System.Drawing.Point(5, 258);
            btUnVoid.Name = "btUnVoid";
            btUnVoid.Size = new System.Drawing.Size(113, 47);
            btUnVoid.TabIndex = 12;
            btUnVoid.Text = "Un Void";
            btUnVoid.UseVisualStyleBackColor = false;
            btUnVoid.Click += new System.EventHandler(btUnVoid_Click);
            //
            // btUnVoidAll
            //
            btUnVoidAll.BackColor = System.Drawing.Color.BurlyWood;
            btUnVoidAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btUnVoidAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btUnVoidAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btUnVoidAll.Location = new System.Drawing.Point(122, 258);
            btUnVoidAll.Name = "btUnVoidAll";
            btUnVoidAll.Size = new System.Drawing.Size(113, 47);
            btUnVoidAll.TabIndex = 13;
            btUnVoidAll.Text = "Un Void All";
            btUnVoidAll.UseVisualStyleBackColor = false;
            btUnVoidAll.Click += new System.EventHandler(btUnVoidAll_Click);
            //
            // ckMultiSelect
            //
            ckMultiSelect.BackColor = System.Drawing.Color.BurlyWood;
            ckMultiSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            ckMultiSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ckMultiSelect.Location = new System.Drawing.Point(5, 308);
            ckMultiSelect.Name = "ckMultiSelect";
            ckMultiSelect.Size = new System.Drawing.Size(113, 47);
            ckMultiSelect.TabIndex = 14;
            ckMultiSelect.Text = "Multi Select";
            ckMultiSelect.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ckMultiSelect.Appearance = System.Windows.Forms.Appearance.Button;
            ckMultiSelect.CheckedChanged += new System.EventHandler(ckMultiSelect_CheckedChanged);
            //
            // btSendSelect
            //
            btSendSelect.BackColor = System.Drawing.Color.BurlyWood;
            btSendSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSendSelect.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSendSelect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSendSelect.Location = new System.Drawing.Point(122, 308);
            btSendSelect.Name = "btSendSelect";
            btSendSelect.Size = new System.Drawing.Size(113, 47);
            btSendSelect.TabIndex = 15;
            btSendSelect.Text = "Send Select";
            btSendSelect.UseVisualStyleBackColor = false;
            btSendSelect.Click += new System.EventHandler(btSendSelect_Click);
            //
            // btSubOrderTag
            //
            btSubOrderTag.BackColor = System.Drawing.Color.BurlyWood;
            btSubOrderTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btSubOrderTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btSubOrderTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btSubOrderTag.Location = new System.Drawing.Point(5, 358);
            btSubOrderTag.Name = "btSubOrderTag";
            btSubOrderTag.Size = new System.Drawing.Size(113, 47);
            btSubOrderTag.TabIndex = 16;
            btSubOrderTag.Text = "Split Tag";
            btSubOrderTag.UseVisualStyleBackColor = false;
            btSubOrderTag.Click += new System.EventHandler(btSubOrderTag_Click);
            //
            // btAllSplitTag
            //
            btAllSplitTag.BackColor = System.Drawing.Color.BurlyWood;
            btAllSplitTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btAllSplitTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btAllSplitTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btAllSplitTag.Location = new System.Drawing.Point(122, 358);
            btAllSplitTag.Name = "btAllSplitTag";
            btAllSplitTag.Size = new System.Drawing.Size(113, 47);
            btAllSplitTag.TabIndex = 17;
            btAllSplitTag.Text = "Split List";
            btAllSplitTag.UseVisualStyleBackColor = false;
            btAllSplitTag.Click += new System.EventHandler(btAllSplitTag_Click);
            //
            // button1
            //
            button1.BackColor = System.Drawing.Color.BurlyWood;
            button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            button1.Location = new System.Drawing.Point(5, 408);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(113, 47);
            button1.TabIndex = 18;
            button1.Text = "Remove Tag";
            button1.UseVisualStyleBackColor = false;
            //
            // btEmpDish
            //
            btEmpDish.BackColor = System.Drawing.Color.BurlyWood;
            btEmpDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btEmpDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btEmpDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btEmpDish.Location = new System.Drawing.Point(122, 408);
            btEmpDish.Name = "btEmpDish";
            btEmpDish.Size = new System.Drawing.Size(113, 47);
            btEmpDish.TabIndex = 19;
            btEmpDish.Text = "Employee Dish";
            btEmpDish.UseVisualStyleBackColor = false;
            btEmpDish.Visible = false;
            btEmpDish.Click += new System.EventHandler(btEmpDish_Click);
            //
            // btDellAllDish
            //
            btDellAllDish.BackColor = System.Drawing.Color.BurlyWood;
            btDellAllDish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btDellAllDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btDellAllDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btDellAllDish.Location = new System.Drawing.Point(5, 458);
            btDellAllDish.Name = "btDellAllDish";
            btDellAllDish.Size = new System.Drawing.Size(113, 47);
            btDellAllDish.TabIndex = 20;
            btDellAllDish.Text = "Delete All Dishs";
            btDellAllDish.UseVisualStyleBackColor = false;
            btDellAllDish.Click += new System.EventHandler(btDellAllDish_Click);
            //
            // btdishclear
            //
            btdishclear.BackColor = System.Drawing.Color.BurlyWood;
            btdishclear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btdishclear.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btdishclear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btdishclear.Location = new System.Drawing.Point(5, 458);
            btdishclear.Name = "btdishclear";
            btdishclear.Size = new System.Drawing.Size(113, 47);
            btdishclear.TabIndex = 21;
            btdishclear.Text = "Clear Special";
            btdishclear.UseVisualStyleBackColor = false;
            btdishclear.Click += new System.EventHandler(btdishclear_Click);
            //
            // gbQSpTxt
            //
            gbQSpTxt.Controls.Add(txtQSpTxt);
            gbQSpTxt.Controls.Add(btKeyboard);
            gbQSpTxt.Controls.Add(btQSpTxt);
            gbQSpTxt.Controls.Add(btPreSPTxt);
            gbQSpTxt.Controls.Add(btEnCn);
            gbQSpTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            gbQSpTxt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            gbQSpTxt.Location = new System.Drawing.Point(5, 510);
            gbQSpTxt.Name = "gbQSpTxt";
            gbQSpTxt.Size = new System.Drawing.Size(228, 85);
            gbQSpTxt.TabIndex = 22;
            gbQSpTxt.Text = "Quick special Text";
            //
            // txtQSpTxt
            //
            txtQSpTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            txtQSpTxt.Location = new System.Drawing.Point(5, 20);
            txtQSpTxt.Name = "txtQSpTxt";
            txtQSpTxt.Size = new System.Drawing.Size(218, 29);
            txtQSpTxt.TabIndex = 0;
            txtQSpTxt.Enter += new System.EventHandler(txtQSpTxt_Enter);
            txtQSpTxt.Leave += new System.EventHandler(txtQSpTxt_Leave);
            txtQSpTxt.MouseEnter += new System.EventHandler(txtQSpTxt_MouseEnter);
            //
            // btKeyboard
            //
            btKeyboard.BackColor = System.Drawing.Color.BurlyWood;
            btKeyboard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btKeyboard.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            btKeyboard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btKeyboard.Location = new System.Drawing.Point(5, 52);
            btKeyboard.Name = "btKeyboard";
            btKeyboard.Size = new System.Drawing.Size(52, 30);
            btKeyboard.TabIndex = 1;
            btKeyboard.Text = "Keyboard";
            btKeyboard.UseVisualStyleBackColor = false;
            btKeyboard.Click += new System.EventHandler(btKeyboard_Click);
            //
            // btQSpTxt
            //
            btQSpTxt.BackColor = System.Drawing.Color.BurlyWood;
            btQSpTxt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btQSpTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            btQSpTxt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btQSpTxt.Location = new System.Drawing.Point(59, 52);
            btQSpTxt.Name = "btQSpTxt";
            btQSpTxt.Size = new System.Drawing.Size(52, 30);
            btQSpTxt.TabIndex = 2;
            btQSpTxt.Text = "Input";
            btQSpTxt.UseVisualStyleBackColor = false;
            btQSpTxt.Click += new System.EventHandler(btQSpTxt_Click);
            //
            // btPreSPTxt
            //
            btPreSPTxt.BackColor = System.Drawing.Color.BurlyWood;
            btPreSPTxt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btPreSPTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            btPreSPTxt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btPreSPTxt.Location = new System.Drawing.Point(113, 52);
            btPreSPTxt.Name = "btPreSPTxt";
            btPreSPTxt.Size = new System.Drawing.Size(52, 30);
            btPreSPTxt.TabIndex = 3;
            btPreSPTxt.Text = "Pre SPTxt";
            btPreSPTxt.UseVisualStyleBackColor = false;
            btPreSPTxt.Visible = false;
            btPreSPTxt.Click += new System.EventHandler(btPreSPTxt_Click);
            //
            // btEnCn
            //
            btEnCn.BackColor = System.Drawing.Color.BurlyWood;
            btEnCn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btEnCn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            btEnCn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btEnCn.Location = new System.Drawing.Point(167, 52);
            btEnCn.Name = "btEnCn";
            btEnCn.Size = new System.Drawing.Size(52, 30);
            btEnCn.TabIndex = 4;
            btEnCn.Text = "En Cn";
            btEnCn.UseVisualStyleBackColor = false;
            btEnCn.Click += new System.EventHandler(btEnCn_Click);
            //
            // btdishhide
            //
            btdishhide.BackColor = System.Drawing.Color.BurlyWood;
            btdishhide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btdishhide.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btdishhide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btdishhide.Location = new System.Drawing.Point(122, 458);
            btdishhide.Name = "btdishhide";
            btdishhide.Size = new System.Drawing.Size(113, 47);
            btdishhide.TabIndex = 23;
            btdishhide.Text = "Hide";
            btdishhide.UseVisualStyleBackColor = false;
            btdishhide.Click += new System.EventHandler(btdishhide_Click);
            //
            // palSubSplitTag
            //
            palSubSplitTag.Controls.Add(lbTagTxt);
            palSubSplitTag.Controls.Add(lbTagNum);
            palSubSplitTag.Controls.Add(lbTagTotal);
            palSubSplitTag.Controls.Add(btSubSplitTagHide);
            palSubSplitTag.Controls.Add(lbTagID);
            palSubSplitTag.Controls.Add(txtSplitID);
            palSubSplitTag.Controls.Add(btChangID);
            palSubSplitTag.Controls.Add(lbDishName);
            palSubSplitTag.Controls.Add(lbTagDish);
            palSubSplitTag.Controls.Add(btRemoveTag);
            palSubSplitTag.Controls.Add(numKey3);
            palSubSplitTag.Controls.Add(btnPrevPage);
            palSubSplitTag.Controls.Add(bnNextPage);
            palSubSplitTag.Controls.Add(palSplitList);
            palSubSplitTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            palSubSplitTag.Location = new System.Drawing.Point(310, 26);
            palSubSplitTag.Name = "palSubSplitTag";
            palSubSplitTag.Size = new System.Drawing.Size(683, 420);
            palSubSplitTag.TabIndex = 17;
            palSubSplitTag.Visible = false;
            //
            // lbTagTxt
            //
            lbTagTxt.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbTagTxt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbTagTxt.Location = new System.Drawing.Point(110, 21);
            lbTagTxt.Name = "lbTagTxt";
            lbTagTxt.Size = new System.Drawing.Size(180, 24);
            lbTagTxt.TabIndex = 0;
            //
            // lbTagID
            //
            lbTagID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbTagID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbTagID.Location = new System.Drawing.Point(20, 60);
            lbTagID.Name = "lbTagID";
            lbTagID.Size = new System.Drawing.Size(130, 24);
            lbTagID.TabIndex = 1;
            lbTagID.Text = "Split Tag ID:";
            lbTagID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // txtSplitID
            //
            txtSplitID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            txtSplitID.Location = new System.Drawing.Point(155, 57);
            txtSplitID.Name = "txtSplitID";
            txtSplitID.Size = new System.Drawing.Size(60, 29);
            txtSplitID.TabIndex = 2;
            //
            // btChangID
            //
            btChangID.BackColor = System.Drawing.Color.BurlyWood;
            btChangID.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btChangID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btChangID.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btChangID.Location = new System.Drawing.Point(293, 50);
            btChangID.Name = "btChangID";
            btChangID.Size = new System.Drawing.Size(105, 57);
            btChangID.TabIndex = 3;
            btChangID.Text = "Change ID";
            btChangID.UseVisualStyleBackColor = false;
            btChangID.Click += new System.EventHandler(btChangID_Click);
            //
            // lbDishName
            //
            lbDishName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbDishName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbDishName.Location = new System.Drawing.Point(20, 95);
            lbDishName.Name = "lbDishName";
            lbDishName.Size = new System.Drawing.Size(130, 24);
            lbDishName.TabIndex = 4;
            lbDishName.Text = "Select Dish:";
            lbDishName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lbTagDish
            //
            lbTagDish.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbTagDish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbTagDish.Location = new System.Drawing.Point(155, 95);
            lbTagDish.Name = "lbTagDish";
            lbTagDish.Size = new System.Drawing.Size(240, 24);
            lbTagDish.TabIndex = 5;
            lbTagDish.Text = "";
            lbTagDish.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btRemoveTag
            //
            btRemoveTag.BackColor = System.Drawing.Color.BurlyWood;
            btRemoveTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btRemoveTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btRemoveTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btRemoveTag.Location = new System.Drawing.Point(293, 129);
            btRemoveTag.Name = "btRemoveTag";
            btRemoveTag.Size = new System.Drawing.Size(105, 57);
            btRemoveTag.TabIndex = 6;
            btRemoveTag.Text = "Remove Tag";
            btRemoveTag.UseVisualStyleBackColor = false;
            btRemoveTag.Click += new System.EventHandler(btRemoveTag_Click);
            //
            // numKey3
            //
            numKey3.Location = new System.Drawing.Point(20, 125);
            numKey3.Name = "numKey3";
            numKey3.Size = new System.Drawing.Size(265, 290);
            numKey3.TabIndex = 7;
            //
            // btnPrevPage
            //
            btnPrevPage.BackColor = System.Drawing.Color.BurlyWood;
            btnPrevPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            btnPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            btnPrevPage.Location = new System.Drawing.Point(293, 273);
            btnPrevPage.Name = "btnPrevPage";
            btnPrevPage.Size = new System.Drawing.Size(105, 57);
            btnPrevPage.TabIndex = 8;
            btnPrevPage.Text = "Prev Page";
            btnPrevPage.UseVisualStyleBackColor = false;
            btnPrevPage.Click += new System.EventHandler(btnPrevPage_Click);
            //
            // bnNextPage
            //
            bnNextPage.BackColor = System.Drawing.Color.BurlyWood;
            bnNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            bnNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            bnNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            bnNextPage.Location = new System.Drawing.Point(293, 338);
            bnNextPage.Name = "bnNextPage";
            bnNextPage.Size = new System.Drawing.Size(105, 57);
            bnNextPage.TabIndex = 9;
            bnNextPage.Text = "Next Page";
            bnNextPage.UseVisualStyleBackColor = false;
            bnNextPage.Click += new System.EventHandler(bnNextPage_Click);
            //
            // palSplitList
            //
            palSplitList.Location = new System.Drawing.Point(410, 5);
            palSplitList.Name = "palSplitList";
            palSplitList.Size = new System.Drawing.Size(265, 405);
            palSplitList.TabIndex = 10;
            //
            // lbQcash
            //
            lbQcash.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            lbQcash.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            lbQcash.Location = new System.Drawing.Point(160, 5);
            lbQcash.Name = "lbQcash";
            lbQcash.Size = new System.Drawing.Size(90, 20);
            lbQcash.TabIndex = 0;
            lbQcash.Text = "Special Fee";
            lbQcash.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // TextBoxQuickCasher
            //
            TextBoxQuickCasher.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            TextBoxQuickCasher.Location = new System.Drawing.Point(160, 28);
            TextBoxQuickCasher.Name = "TextBoxQuickCasher";
            TextBoxQuickCasher.Size = new System.Drawing.Size(90, 29);
            TextBoxQuickCasher.TabIndex = 1;
            //
            // ButtonQuickCasherInput
            //
            ButtonQuickCasherInput.BackColor = System.Drawing.Color.BurlyWood;
            ButtonQuickCasherInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            ButtonQuickCasherInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            ButtonQuickCasherInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            ButtonQuickCasherInput.Location = new System.Drawing.Point(160, 62);
            ButtonQuickCasherInput.Name = "ButtonQuickCasherInput";
            ButtonQuickCasherInput.Size = new System.Drawing.Size(91, 55);
            ButtonQuickCasherInput.TabIndex = 2;
            ButtonQuickCasherInput.Text = "Input";
            ButtonQuickCasherInput.UseVisualStyleBackColor = false;
            ButtonQuickCasherInput.Click += new System.EventHandler(ButtonQuickCasherInput_Click);
            //
            // palPay
            //
            palPay.Controls.Add(btOrderType);
            //
            // palExtMenu
            //
            palExtMenu.Controls.Add(btCashdrawer);
            palExtMenu.Controls.Add(btTimeCard);
            //
            // palQuickCashier
            //
            palQuickCashier.Controls.Add(lbQcash);
            palQuickCashier.Controls.Add(TextBoxQuickCasher);
            palQuickCashier.Controls.Add(ButtonQuickCasherInput);
            palQuickCashier.Controls.Add(numKeyMin1);
        }
    }
}

/*
 * Lays out the payment panel, cash amount buttons, card-method choices, timers and extended menu,
 * and wires their event handlers.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;

namespace NorraRo
{
public partial class frmSetOrder : System.Windows.Forms.Form
{
	
	/// <summary>
	/// Only sets properties and adds handlers, so each control field must already be constructed
	/// before this runs.
	/// </summary>
	private void InitializeComponentPart4()
	{
	   lbTagTxt.Text = "Sub Split Tag";
       lbTagTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
       lbTagNum.AutoSize = true;
       lbTagNum.BackColor = System.Drawing.SystemColors.Control;
       lbTagNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
       lbTagNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
       lbTagNum.Location = new System.Drawing.Point(83, 21);
       lbTagNum.Name = "lbTagNum";
       lbTagNum.Size = new System.Drawing.Size(21, 24);
       lbTagNum.TabIndex = 142;
       lbTagNum.Text = "1";
       lbTagNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
       lbTagTotal.AutoSize = true;
       lbTagTotal.BackColor = System.Drawing.SystemColors.Control;
       lbTagTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
       lbTagTotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
       lbTagTotal.Location = new System.Drawing.Point(20, 21);
       lbTagTotal.Name = "lbTagTotal";
       lbTagTotal.Size = new System.Drawing.Size(56, 24);
       lbTagTotal.TabIndex = 141;
       lbTagTotal.Text = "Total";
       lbTagTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

       //
       //btSubSplitTagHide
       //
       btSubSplitTagHide.BackColor = System.Drawing.Color.BurlyWood;
       btSubSplitTagHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
       btSubSplitTagHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
       btSubSplitTagHide.Location = new System.Drawing.Point(293, 208);
       btSubSplitTagHide.Name = "btSubSplitTagHide";
       btSubSplitTagHide.Size = new System.Drawing.Size(105, 57);
       btSubSplitTagHide.TabIndex = 117;
       btSubSplitTagHide.Text = "Hide";
       btSubSplitTagHide.UseVisualStyleBackColor = false;
       btSubSplitTagHide.Click += new System.EventHandler(btSubSplitTagHide_Click);

		//btnCashierLogin
		btnCashierLogin.BackColor = System.Drawing.Color.BurlyWood;
		btnCashierLogin.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		btnCashierLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
		btnCashierLogin.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
		btnCashierLogin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		btnCashierLogin.Location = new System.Drawing.Point(135, 29);
		btnCashierLogin.Name = "btnCashierLogin";
		btnCashierLogin.Size = new System.Drawing.Size(100, 55);
		btnCashierLogin.TabIndex = 135;
		btnCashierLogin.Text = "Cashier Login";
		btnCashierLogin.UseVisualStyleBackColor = false;
		btnCashierLogin.Click += new System.EventHandler(btnCashierLogin_Click);

        //
        //palPay
        //
        this.palPay.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.palPay.Controls.Add(this.ExtPaygB);
        this.palPay.Controls.Add(this.groupBox1);
        this.palPay.Controls.Add(this.palPayConf);
        this.palPay.Controls.Add(this.btOrderType);
        this.palPay.Location = new System.Drawing.Point(310, 26);
        this.palPay.Name = "palPay";
        this.palPay.Size = new System.Drawing.Size(683, 606);
        this.palPay.TabIndex = 137;
        this.palPay.Visible = false;
        // 
        // ExtPaygB
        // 
        this.ExtPaygB.Controls.Add(this.rdCart);
        this.ExtPaygB.Controls.Add(this.rdbedit);
        this.ExtPaygB.Controls.Add(this.rdCompl);
        this.ExtPaygB.Controls.Add(this.rdClub);
        this.ExtPaygB.Location = new System.Drawing.Point(568, 175);
        this.ExtPaygB.Name = "ExtPaygB";
        this.ExtPaygB.Size = new System.Drawing.Size(150, 348);
        this.ExtPaygB.TabIndex = 133;
        this.ExtPaygB.TabStop = false;
        this.ExtPaygB.Visible = false;
        // 
        // rdCart
        // 
        this.rdCart.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdCart.BackColor = System.Drawing.Color.PaleGreen;
        this.rdCart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdCart.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdCart.Location = new System.Drawing.Point(5, 263);
        this.rdCart.Name = "rdCart";
        this.rdCart.Size = new System.Drawing.Size(140, 80);
        this.rdCart.TabIndex = 113;
        this.rdCart.TabStop = true;
        this.rdCart.Text = "Carte Blanche";
        this.rdCart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdCart.UseVisualStyleBackColor = false;
        this.rdCart.Visible = false;
        this.rdCart.CheckedChanged += new System.EventHandler(this.rdCart_CheckedChanged);
        // 
        // rdbedit
        // 
        this.rdbedit.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdbedit.BackColor = System.Drawing.Color.DarkGoldenrod;
        this.rdbedit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdbedit.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdbedit.Location = new System.Drawing.Point(6, 12);
        this.rdbedit.Name = "rdbedit";
        this.rdbedit.Size = new System.Drawing.Size(140, 80);
        this.rdbedit.TabIndex = 110;
        this.rdbedit.TabStop = true;
        this.rdbedit.Text = "ATM/Debit";
        this.rdbedit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdbedit.UseVisualStyleBackColor = false;
        this.rdbedit.Visible = false;
        this.rdbedit.CheckedChanged += new System.EventHandler(this.rdbedit_CheckedChanged);
        // 
        // rdCompl
        // 
        this.rdCompl.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdCompl.BackColor = System.Drawing.Color.YellowGreen;
        this.rdCompl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdCompl.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdCompl.Location = new System.Drawing.Point(6, 179);
        this.rdCompl.Name = "rdCompl";
        this.rdCompl.Size = new System.Drawing.Size(140, 80);
        this.rdCompl.TabIndex = 112;
        this.rdCompl.TabStop = true;
        this.rdCompl.Text = "Complimentary";
        this.rdCompl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdCompl.UseVisualStyleBackColor = false;
        this.rdCompl.Visible = false;
        this.rdCompl.CheckedChanged += new System.EventHandler(this.rdCompl_CheckedChanged);
        // 
        // rdClub
        // 
        this.rdClub.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdClub.BackColor = System.Drawing.Color.Gold;
        this.rdClub.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdClub.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdClub.Location = new System.Drawing.Point(6, 96);
        this.rdClub.Name = "rdClub";
        this.rdClub.Size = new System.Drawing.Size(140, 80);
        this.rdClub.TabIndex = 111;
        this.rdClub.TabStop = true;
        this.rdClub.Text = "Diners Club";
        this.rdClub.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdClub.UseVisualStyleBackColor = false;
        this.rdClub.Visible = false;
        this.rdClub.CheckedChanged += new System.EventHandler(this.rdClub_CheckedChanged);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.rdvisa);
        this.groupBox1.Controls.Add(this.rdMaster);
        this.groupBox1.Controls.Add(this.rdAm);
        this.groupBox1.Controls.Add(this.rdDis);
        this.groupBox1.Controls.Add(this.rdCash);
        this.groupBox1.Controls.Add(this.rdGift);
        this.groupBox1.Controls.Add(this.rdCheck);
        this.groupBox1.Controls.Add(this.rdHouse);
        this.groupBox1.Location = new System.Drawing.Point(57, -4);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(606, 175);
        this.groupBox1.TabIndex = 70;
        this.groupBox1.TabStop = false;
        // 
        // rdvisa
        // 
        this.rdvisa.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdvisa.BackColor = System.Drawing.SystemColors.ActiveCaption;
        this.rdvisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdvisa.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.rdvisa.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdvisa.Location = new System.Drawing.Point(15, 9);
        this.rdvisa.Name = "rdvisa";
        this.rdvisa.Size = new System.Drawing.Size(140, 80);
        this.rdvisa.TabIndex = 103;
        this.rdvisa.TabStop = true;
        this.rdvisa.Text = "&VISA";
        this.rdvisa.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdvisa.UseVisualStyleBackColor = false;
        this.rdvisa.CheckedChanged += new System.EventHandler(this.rdvisa_CheckedChanged);
        // 
        // rdMaster
        // 
        this.rdMaster.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdMaster.BackColor = System.Drawing.Color.MediumTurquoise;
        this.rdMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdMaster.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdMaster.Location = new System.Drawing.Point(161, 9);
        this.rdMaster.Name = "rdMaster";
        this.rdMaster.Size = new System.Drawing.Size(140, 80);
        this.rdMaster.TabIndex = 104;
        this.rdMaster.TabStop = true;
        this.rdMaster.Text = "&Master";
        this.rdMaster.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdMaster.UseVisualStyleBackColor = false;
        this.rdMaster.CheckedChanged += new System.EventHandler(this.rdMaster_CheckedChanged);
        // 
        // rdAm
        // 
        this.rdAm.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdAm.BackColor = System.Drawing.Color.PowderBlue;
        this.rdAm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
        this.rdAm.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdAm.Location = new System.Drawing.Point(307, 8);
        this.rdAm.Name = "rdAm";
        this.rdAm.Size = new System.Drawing.Size(140, 80);
        this.rdAm.TabIndex = 105;
        this.rdAm.TabStop = true;
        this.rdAm.Text = "&American Express";
        this.rdAm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdAm.UseVisualStyleBackColor = false;
        this.rdAm.CheckedChanged += new System.EventHandler(this.rdAm_CheckedChanged);
        // 
        // rdDis
        // 
        this.rdDis.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdDis.BackColor = System.Drawing.Color.Azure;
        this.rdDis.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdDis.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdDis.Location = new System.Drawing.Point(453, 9);
        this.rdDis.Name = "rdDis";
        this.rdDis.Size = new System.Drawing.Size(140, 80);
        this.rdDis.TabIndex = 106;
        this.rdDis.TabStop = true;
        this.rdDis.Text = "&Discover";
        this.rdDis.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdDis.UseVisualStyleBackColor = false;
        this.rdDis.CheckedChanged += new System.EventHandler(this.rdDis_CheckedChanged);
        // 
        // rdCash
        // 
        this.rdCash.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdCash.BackColor = System.Drawing.Color.Yellow;
        this.rdCash.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdCash.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdCash.Location = new System.Drawing.Point(15, 90);
        this.rdCash.Name = "rdCash";
        this.rdCash.Size = new System.Drawing.Size(140, 80);
        this.rdCash.TabIndex = 107;
        this.rdCash.TabStop = true;
        this.rdCash.Text = "&Cash";
        this.rdCash.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdCash.UseVisualStyleBackColor = false;
        this.rdCash.CheckedChanged += new System.EventHandler(this.rdCash_CheckedChanged);
        // 
        // rdGift
        // 
        this.rdGift.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdGift.BackColor = System.Drawing.Color.DarkOrange;
        this.rdGift.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdGift.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdGift.Location = new System.Drawing.Point(161, 90);
        this.rdGift.Name = "rdGift";
        this.rdGift.Size = new System.Drawing.Size(140, 80);
        this.rdGift.TabIndex = 108;
        this.rdGift.TabStop = true;
        this.rdGift.Text = "Gift Card";
        this.rdGift.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdGift.UseVisualStyleBackColor = false;
        this.rdGift.CheckedChanged += new System.EventHandler(this.rdGift_CheckedChanged);
        // 
        // rdCheck
        // 
        this.rdCheck.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdCheck.BackColor = System.Drawing.Color.LightGoldenrodYellow;
        this.rdCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdCheck.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdCheck.Location = new System.Drawing.Point(307, 90);
        this.rdCheck.Name = "rdCheck";
        this.rdCheck.Size = new System.Drawing.Size(140, 80);
        this.rdCheck.TabIndex = 109;
        this.rdCheck.TabStop = true;
        this.rdCheck.Text = "Check";
        this.rdCheck.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdCheck.UseVisualStyleBackColor = false;
        this.rdCheck.Visible = false;
        this.rdCheck.CheckedChanged += new System.EventHandler(this.rdCheck_CheckedChanged);
        // 
        // rdHouse
        // 
        this.rdHouse.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdHouse.BackColor = System.Drawing.Color.DarkKhaki;
        this.rdHouse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdHouse.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
        this.rdHouse.Location = new System.Drawing.Point(453, 90);
        this.rdHouse.Name = "rdHouse";
        this.rdHouse.Size = new System.Drawing.Size(140, 80);
        this.rdHouse.TabIndex = 110;
        this.rdHouse.TabStop = true;
        this.rdHouse.Text = "House Acct";
        this.rdHouse.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
        this.rdHouse.UseVisualStyleBackColor = false;
        this.rdHouse.Visible = false;
        this.rdHouse.CheckedChanged += new System.EventHandler(this.rdHouse_CheckedChanged);
        // 
        // palPayConf
        // 
        this.palPayConf.Controls.Add(this.chkCoupon);
        this.palPayConf.Controls.Add(this.palCash2);
        this.palPayConf.Controls.Add(this.chOtherCharge);
        this.palPayConf.Controls.Add(this.palCash);
        this.palPayConf.Controls.Add(this.vipno);
        this.palPayConf.Controls.Add(this.bnUseVIPCard);
        this.palPayConf.Controls.Add(this.label3);
        this.palPayConf.Controls.Add(this.txtUnPaid);
        this.palPayConf.Controls.Add(this.palCredMethod);
        this.palPayConf.Controls.Add(this.label2);
        this.palPayConf.Controls.Add(this.txtinput);
        this.palPayConf.Controls.Add(this.numKey2);
        this.palPayConf.Controls.Add(this.GBconfirm);
        this.palPayConf.Controls.Add(this.paNFCMethod);
        this.palPayConf.Location = new System.Drawing.Point(54, 173);
        this.palPayConf.Name = "palPayConf";
        this.palPayConf.Size = new System.Drawing.Size(609, 404);
        this.palPayConf.TabIndex = 68;
        // 
        // chkCoupon
        // 
        this.chkCoupon.AutoSize = true;
        this.chkCoupon.BackColor = System.Drawing.Color.GreenYellow;
        this.chkCoupon.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.chkCoupon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.chkCoupon.Location = new System.Drawing.Point(279, 366);
        this.chkCoupon.Name = "chkCoupon";
        this.chkCoupon.Size = new System.Drawing.Size(117, 33);
        this.chkCoupon.TabIndex = 136;
        this.chkCoupon.Text = "Coupon";
        this.chkCoupon.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.chkCoupon.UseVisualStyleBackColor = false;
        this.chkCoupon.Visible = false;
        this.chkCoupon.CheckedChanged += new System.EventHandler(chkCoupon_CheckedChanged);
        // 
        // palCash2
        // 
        this.palCash2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.palCash2.Controls.Add(this.bnC100);
        this.palCash2.Controls.Add(this.bnC50);
        this.palCash2.Controls.Add(this.bnC20);
        this.palCash2.Controls.Add(this.bnC10);
        this.palCash2.Controls.Add(this.bnC5);
        this.palCash2.Location = new System.Drawing.Point(597, 182);
        this.palCash2.Name = "palCash2";
        this.palCash2.Size = new System.Drawing.Size(327, 177);
        this.palCash2.TabIndex = 135;
        // 
        // bnC100
        // 
        this.bnC100.BackColor = System.Drawing.Color.BurlyWood;
        this.bnC100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnC100.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnC100.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnC100.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnC100.Location = new System.Drawing.Point(163, 88);
        this.bnC100.Name = "bnC100";
        this.bnC100.Size = new System.Drawing.Size(160, 85);
        this.bnC100.TabIndex = 109;
        this.bnC100.Text = "$100";
        this.bnC100.UseVisualStyleBackColor = false;
        this.bnC100.Click += new System.EventHandler(this.bnC100_Click);
        // 
        // bnC50
        // 
        this.bnC50.BackColor = System.Drawing.Color.BurlyWood;
        this.bnC50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnC50.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnC50.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnC50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnC50.Location = new System.Drawing.Point(1, 88);
        this.bnC50.Name = "bnC50";
        this.bnC50.Size = new System.Drawing.Size(160, 85);
        this.bnC50.TabIndex = 104;
        this.bnC50.Text = "$50";
        this.bnC50.UseVisualStyleBackColor = false;
        this.bnC50.Click += new System.EventHandler(this.bnC50_Click);
        // 
        // bnC20
        // 
        this.bnC20.BackColor = System.Drawing.Color.BurlyWood;
        this.bnC20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnC20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnC20.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnC20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnC20.Location = new System.Drawing.Point(217, 1);
        this.bnC20.Name = "bnC20";
        this.bnC20.Size = new System.Drawing.Size(106, 85);
        this.bnC20.TabIndex = 102;
        this.bnC20.Text = "$20";
        this.bnC20.UseVisualStyleBackColor = false;
        this.bnC20.Click += new System.EventHandler(this.bnC20_Click);
        // 
        // bnC10
        // 
        this.bnC10.BackColor = System.Drawing.Color.BurlyWood;
        this.bnC10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnC10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnC10.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnC10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnC10.Location = new System.Drawing.Point(109, 1);
        this.bnC10.Name = "bnC10";
        this.bnC10.Size = new System.Drawing.Size(106, 85);
        this.bnC10.TabIndex = 101;
        this.bnC10.Text = "$10";
        this.bnC10.UseVisualStyleBackColor = false;
        this.bnC10.Click += new System.EventHandler(this.bnC10_Click);
        // 
        // bnC5
        // 
        this.bnC5.BackColor = System.Drawing.Color.BurlyWood;
        this.bnC5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnC5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnC5.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnC5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnC5.Location = new System.Drawing.Point(1, 1);
        this.bnC5.Name = "bnC5";
        this.bnC5.Size = new System.Drawing.Size(106, 85);
        this.bnC5.TabIndex = 100;
        this.bnC5.Text = "$5";
        this.bnC5.UseVisualStyleBackColor = false;
        this.bnC5.Click += new System.EventHandler(this.bnC5_Click);
        // 
        // chOtherCharge
        // 
        this.chOtherCharge.AutoSize = true;
        this.chOtherCharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.chOtherCharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.chOtherCharge.Location = new System.Drawing.Point(279, 336);
        this.chOtherCharge.Name = "chOtherCharge";
        this.chOtherCharge.Size = new System.Drawing.Size(171, 33);
        this.chOtherCharge.TabIndex = 135;
        this.chOtherCharge.Text = "OtherCharge";
        this.chOtherCharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.chOtherCharge.Visible = false;
        this.chOtherCharge.CheckedChanged += new System.EventHandler(chOtherCharge_CheckedChanged);
        // 
        // palCash
        // 
        this.palCash.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.palCash.Controls.Add(this.btC120);
        this.palCash.Controls.Add(this.btC110);
        this.palCash.Controls.Add(this.btC100);
        this.palCash.Controls.Add(this.btC90);
        this.palCash.Controls.Add(this.btC80);
        this.palCash.Controls.Add(this.btC70);
        this.palCash.Controls.Add(this.btC60);
        this.palCash.Controls.Add(this.btC50);
        this.palCash.Controls.Add(this.btC40);
        this.palCash.Controls.Add(this.btC30);
        this.palCash.Controls.Add(this.btC20);
        this.palCash.Controls.Add(this.btC10);
        this.palCash.Location = new System.Drawing.Point(279, 0);
        this.palCash.Name = "palCash";
        this.palCash.Size = new System.Drawing.Size(327, 177);
        this.palCash.TabIndex = 134;
        // 
        // btC120
        // 
        this.btC120.BackColor = System.Drawing.Color.BurlyWood;
        this.btC120.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC120.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC120.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC120.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC120.Location = new System.Drawing.Point(244, 115);
        this.btC120.Name = "btC120";
        this.btC120.Size = new System.Drawing.Size(80, 56);
        this.btC120.TabIndex = 111;
        this.btC120.Text = "$120";
        this.btC120.UseVisualStyleBackColor = false;
        this.btC120.Click += new System.EventHandler(btC120_Click);
        // 
        // btC110
        // 
        this.btC110.BackColor = System.Drawing.Color.BurlyWood;
        this.btC110.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC110.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC110.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC110.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC110.Location = new System.Drawing.Point(163, 115);
        this.btC110.Name = "btC110";
        this.btC110.Size = new System.Drawing.Size(80, 56);
        this.btC110.TabIndex = 110;
        this.btC110.Text = "$110";
        this.btC110.UseVisualStyleBackColor = false;
        this.btC110.Click += new System.EventHandler(btC110_Click);
        // 
        // btC100
        // 
        this.btC100.BackColor = System.Drawing.Color.BurlyWood;
        this.btC100.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC100.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC100.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC100.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC100.Location = new System.Drawing.Point(82, 115);
        this.btC100.Name = "btC100";
        this.btC100.Size = new System.Drawing.Size(80, 56);
        this.btC100.TabIndex = 109;
        this.btC100.Text = "$100";
        this.btC100.UseVisualStyleBackColor = false;
        this.btC100.Click += new System.EventHandler(btC100_Click);
        // 
        // btC90
        // 
        this.btC90.BackColor = System.Drawing.Color.BurlyWood;
        this.btC90.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC90.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC90.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC90.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC90.Location = new System.Drawing.Point(1, 115);
        this.btC90.Name = "btC90";
        this.btC90.Size = new System.Drawing.Size(80, 56);
        this.btC90.TabIndex = 108;
        this.btC90.Text = "$90";
        this.btC90.UseVisualStyleBackColor = false;
        this.btC90.Click += new System.EventHandler(btC90_Click);
        // 
        // btC80
        // 
        this.btC80.BackColor = System.Drawing.Color.BurlyWood;
        this.btC80.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC80.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC80.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC80.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC80.Location = new System.Drawing.Point(244, 58);
        this.btC80.Name = "btC80";
        this.btC80.Size = new System.Drawing.Size(80, 56);
        this.btC80.TabIndex = 107;
        this.btC80.Text = "$80";
        this.btC80.UseVisualStyleBackColor = false;
        this.btC80.Click += new System.EventHandler(btC80_Click);
        // 
        // btC70
        // 
        this.btC70.BackColor = System.Drawing.Color.BurlyWood;
        this.btC70.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC70.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC70.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC70.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC70.Location = new System.Drawing.Point(163, 58);
        this.btC70.Name = "btC70";
        this.btC70.Size = new System.Drawing.Size(80, 56);
        this.btC70.TabIndex = 106;
        this.btC70.Text = "$70";
        this.btC70.UseVisualStyleBackColor = false;
        this.btC70.Click += new System.EventHandler(btC70_Click);
        // 
        // btC60
        // 
        this.btC60.BackColor = System.Drawing.Color.BurlyWood;
        this.btC60.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC60.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC60.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC60.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC60.Location = new System.Drawing.Point(82, 58);
        this.btC60.Name = "btC60";
        this.btC60.Size = new System.Drawing.Size(80, 56);
        this.btC60.TabIndex = 105;
        this.btC60.Text = "$60";
        this.btC60.UseVisualStyleBackColor = false;
        this.btC60.Click += new System.EventHandler(btC60_Click);
        // 
        // btC50
        // 
        this.btC50.BackColor = System.Drawing.Color.BurlyWood;
        this.btC50.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC50.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC50.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC50.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC50.Location = new System.Drawing.Point(1, 58);
        this.btC50.Name = "btC50";
        this.btC50.Size = new System.Drawing.Size(80, 56);
        this.btC50.TabIndex = 104;
        this.btC50.Text = "$50";
        this.btC50.UseVisualStyleBackColor = false;
        this.btC50.Click += new System.EventHandler(btC50_Click);
        // 
        // btC40
        // 
        this.btC40.BackColor = System.Drawing.Color.BurlyWood;
        this.btC40.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC40.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC40.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC40.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC40.Location = new System.Drawing.Point(244, 1);
        this.btC40.Name = "btC40";
        this.btC40.Size = new System.Drawing.Size(80, 56);
        this.btC40.TabIndex = 103;
        this.btC40.Text = "$40";
        this.btC40.UseVisualStyleBackColor = false;
        this.btC40.Click += new System.EventHandler(btC40_Click);
        // 
        // btC30
        // 
        this.btC30.BackColor = System.Drawing.Color.BurlyWood;
        this.btC30.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC30.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC30.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC30.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC30.Location = new System.Drawing.Point(163, 1);
        this.btC30.Name = "btC30";
        this.btC30.Size = new System.Drawing.Size(80, 56);
        this.btC30.TabIndex = 102;
        this.btC30.Text = "$30";
        this.btC30.UseVisualStyleBackColor = false;
        this.btC30.Click += new System.EventHandler(btC30_Click);
        // 
        // btC20
        // 
        this.btC20.BackColor = System.Drawing.Color.BurlyWood;
        this.btC20.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC20.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC20.Location = new System.Drawing.Point(82, 1);
        this.btC20.Name = "btC20";
        this.btC20.Size = new System.Drawing.Size(80, 56);
        this.btC20.TabIndex = 101;
        this.btC20.Text = "$20";
        this.btC20.UseVisualStyleBackColor = false;
        this.btC20.Click += new System.EventHandler(btC20_Click);
        // 
        // btC10
        // 
        this.btC10.BackColor = System.Drawing.Color.BurlyWood;
        this.btC10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btC10.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.btC10.ForeColor = System.Drawing.SystemColors.ControlText;
        this.btC10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btC10.Location = new System.Drawing.Point(1, 1);
        this.btC10.Name = "btC10";
        this.btC10.Size = new System.Drawing.Size(80, 56);
        this.btC10.TabIndex = 100;
        this.btC10.Text = "$10";
        this.btC10.UseVisualStyleBackColor = false;
        this.btC10.Click += new System.EventHandler(btC10_Click);
        // 
        // vipno
        // 
        this.vipno.AutoSize = true;
        this.vipno.Font = new System.Drawing.Font("宋体", 12, System.Drawing.FontStyle.Bold);
        this.vipno.ForeColor = System.Drawing.Color.Red;
        this.vipno.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.vipno.Location = new System.Drawing.Point(136, 376);
        this.vipno.Name = "vipno";
        this.vipno.Size = new System.Drawing.Size(53, 16);
        this.vipno.TabIndex = 133;
        this.vipno.Text = "vipno";
        this.vipno.Visible = false;
        // 
        // bnUseVIPCard
        // 
        this.bnUseVIPCard.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.bnUseVIPCard.BackColor = System.Drawing.Color.Chartreuse;
        this.bnUseVIPCard.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
        this.bnUseVIPCard.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.bnUseVIPCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnUseVIPCard.Location = new System.Drawing.Point(18, 364);
        this.bnUseVIPCard.Name = "bnUseVIPCard";
        this.bnUseVIPCard.Size = new System.Drawing.Size(112, 38);
        this.bnUseVIPCard.TabIndex = 132;
        this.bnUseVIPCard.Text = "VipCard";
        this.bnUseVIPCard.UseVisualStyleBackColor = false;
        this.bnUseVIPCard.Visible = false;
        this.bnUseVIPCard.Click += new System.EventHandler(bnUseVIPCard_Click);
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
        this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label3.Location = new System.Drawing.Point(15, 4);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(82, 25);
        this.label3.TabIndex = 72;
        this.label3.Text = "UnPaid";
        // 
        // txtUnPaid
        // 
        this.txtUnPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
        this.txtUnPaid.Location = new System.Drawing.Point(19, 39);
        this.txtUnPaid.Name = "txtUnPaid";
        this.txtUnPaid.ReadOnly = true;
        this.txtUnPaid.Size = new System.Drawing.Size(118, 30);
        this.txtUnPaid.TabIndex = 71;
        this.txtUnPaid.Text = "0.00";
        // 
        // palCredMethod
        // 
        this.palCredMethod.Controls.Add(this.rdSPrev);
        this.palCredMethod.Controls.Add(this.rdPPrev);
        this.palCredMethod.Controls.Add(this.chkTerminalPay);
        this.palCredMethod.Controls.Add(this.tabCredMethod);
        this.palCredMethod.Location = new System.Drawing.Point(311, 6);
        this.palCredMethod.Name = "palCredMethod";
        this.palCredMethod.Size = new System.Drawing.Size(281, 173);
        this.palCredMethod.TabIndex = 70;
        this.palCredMethod.Visible = false;
        // 
        // rdSPrev
        // 
        this.rdSPrev.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdSPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdSPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdSPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdSPrev.Location = new System.Drawing.Point(181, 211);
        this.rdSPrev.Name = "rdSPrev";
        this.rdSPrev.Size = new System.Drawing.Size(85, 70);
        this.rdSPrev.TabIndex = 6;
        this.rdSPrev.Text = "Prev Card";
        this.rdSPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdSPrev.UseVisualStyleBackColor = true;
        this.rdSPrev.CheckedChanged += new System.EventHandler(this.rdSPrev_CheckedChanged);
        // 
        // rdPPrev
        // 
        this.rdPPrev.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdPPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdPPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdPPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdPPrev.Location = new System.Drawing.Point(22, 218);
        this.rdPPrev.Name = "rdPPrev";
        this.rdPPrev.Size = new System.Drawing.Size(85, 70);
        this.rdPPrev.TabIndex = 3;
        this.rdPPrev.Text = "Prev Card";
        this.rdPPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdPPrev.UseVisualStyleBackColor = true;
        this.rdPPrev.CheckedChanged += new System.EventHandler(this.rdPPrev_CheckedChanged);
        // 
        // chkTerminalPay
        // 
        this.chkTerminalPay.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
        this.chkTerminalPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.chkTerminalPay.Location = new System.Drawing.Point(32, 125);
        this.chkTerminalPay.Name = "chkTerminalPay";
        this.chkTerminalPay.Size = new System.Drawing.Size(208, 42);
        this.chkTerminalPay.TabIndex = 73;
        this.chkTerminalPay.Text = "Terminal Pay";
        this.chkTerminalPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.chkTerminalPay.CheckedChanged += new System.EventHandler(chkTerminalPay_CheckedChanged);
        // 
        // tabCredMethod
        // 
        this.tabCredMethod.Appearance = System.Windows.Forms.TabAppearance.Buttons;
        this.tabCredMethod.Controls.Add(this.TabPage1);
        this.tabCredMethod.Controls.Add(this.TabPage2);
        this.tabCredMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F);
        this.tabCredMethod.Location = new System.Drawing.Point(3, 5);
        this.tabCredMethod.Name = "tabCredMethod";
        this.tabCredMethod.SelectedIndex = 0;
        this.tabCredMethod.Size = new System.Drawing.Size(270, 120);
        this.tabCredMethod.TabIndex = 67;
        // 
        // TabPage1
        // 
        this.TabPage1.Controls.Add(this.rdPKeyed);
        this.TabPage1.Controls.Add(this.rdPswiped);
        this.TabPage1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.TabPage1.ForeColor = System.Drawing.SystemColors.ControlText;
        this.TabPage1.Location = new System.Drawing.Point(4, 41);
        this.TabPage1.Name = "TabPage1";
        this.TabPage1.Padding = new System.Windows.Forms.Padding(3);
        this.TabPage1.Size = new System.Drawing.Size(262, 75);
        this.TabPage1.TabIndex = 0;
        this.TabPage1.Text = "Prev Auth";
        this.TabPage1.UseVisualStyleBackColor = true;
        this.TabPage1.Enter += new System.EventHandler(TabPage1_Enter);
        // 
        // rdPKeyed
        // 
        this.rdPKeyed.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdPKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdPKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdPKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdPKeyed.Location = new System.Drawing.Point(134, 2);
        this.rdPKeyed.Name = "rdPKeyed";
        this.rdPKeyed.Size = new System.Drawing.Size(125, 70);
        this.rdPKeyed.TabIndex = 2;
        this.rdPKeyed.Text = "Keyed";
        this.rdPKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdPKeyed.UseVisualStyleBackColor = true;
        this.rdPKeyed.CheckedChanged += new System.EventHandler(this.rdPKeyed_CheckedChanged);
        // 
        // rdPswiped
        // 
        this.rdPswiped.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdPswiped.Checked = true;
        this.rdPswiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdPswiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdPswiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdPswiped.Location = new System.Drawing.Point(3, 2);
        this.rdPswiped.Name = "rdPswiped";
        this.rdPswiped.Size = new System.Drawing.Size(125, 70);
        this.rdPswiped.TabIndex = 1;
        this.rdPswiped.TabStop = true;
        this.rdPswiped.Text = "Swiped";
        this.rdPswiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdPswiped.UseVisualStyleBackColor = true;
        this.rdPswiped.CheckedChanged += new System.EventHandler(this.rdPswiped_CheckedChanged);
        // 
        // TabPage2
        // 
        this.TabPage2.Controls.Add(this.rdSKeyed);
        this.TabPage2.Controls.Add(this.rdSSwiped);
        this.TabPage2.Location = new System.Drawing.Point(4, 41);
        this.TabPage2.Name = "TabPage2";
        this.TabPage2.Padding = new System.Windows.Forms.Padding(3);
        this.TabPage2.Size = new System.Drawing.Size(262, 75);
        this.TabPage2.TabIndex = 1;
        this.TabPage2.Text = "Sale Method";
        this.TabPage2.UseVisualStyleBackColor = true;
        this.TabPage2.Enter += new System.EventHandler(TabPage2_Enter);
        // 
        // rdSKeyed
        // 
        this.rdSKeyed.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdSKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdSKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdSKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdSKeyed.Location = new System.Drawing.Point(134, 2);
        this.rdSKeyed.Name = "rdSKeyed";
        this.rdSKeyed.Size = new System.Drawing.Size(125, 70);
        this.rdSKeyed.TabIndex = 5;
        this.rdSKeyed.Text = "Keyed";
        this.rdSKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdSKeyed.UseVisualStyleBackColor = true;
        this.rdSKeyed.CheckedChanged += new System.EventHandler(this.rdSKeyed_CheckedChanged);
        // 
        // rdSSwiped
        // 
        this.rdSSwiped.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdSSwiped.Checked = true;
        this.rdSSwiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdSSwiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdSSwiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdSSwiped.Location = new System.Drawing.Point(3, 2);
        this.rdSSwiped.Name = "rdSSwiped";
        this.rdSSwiped.Size = new System.Drawing.Size(125, 70);
        this.rdSSwiped.TabIndex = 4;
        this.rdSSwiped.TabStop = true;
        this.rdSSwiped.Text = "Swiped";
        this.rdSSwiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdSSwiped.UseVisualStyleBackColor = true;
        this.rdSSwiped.CheckedChanged += new System.EventHandler(this.rdSSwiped_CheckedChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold);
        this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
        this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.label2.Location = new System.Drawing.Point(140, 4);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(140, 25);
        this.label2.TabIndex = 68;
        this.label2.Text = "Input Amount";
        // 
        // txtinput
        // 
        this.txtinput.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
        this.txtinput.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.txtinput.Location = new System.Drawing.Point(145, 39);
        this.txtinput.Name = "txtinput";
        this.txtinput.Size = new System.Drawing.Size(128, 30);
        this.txtinput.TabIndex = 69;
        this.txtinput.Text = "0.00";
        this.txtinput.TextChanged += new System.EventHandler(this.txtinput_TextChanged);
        this.txtinput.Leave += new System.EventHandler(this.txtinput_Leave);
        this.txtinput.Enter += new System.EventHandler(this.txtinput_Enter);
        // 
        // numKey2
        // 
        this.numKey2.Location = new System.Drawing.Point(14, 69);
        this.numKey2.Name = "numKey2";
        this.numKey2.Size = new System.Drawing.Size(265, 290);
        this.numKey2.TabIndex = 0;
        // 
        // GBconfirm
        // 
        this.GBconfirm.Controls.Add(this.chkReceipt);
        this.GBconfirm.Controls.Add(this.txtchange);
        this.GBconfirm.Controls.Add(this.lbchange);
        this.GBconfirm.Controls.Add(this.bnconfirm);
        this.GBconfirm.Controls.Add(this.Button22);
        this.GBconfirm.Location = new System.Drawing.Point(285, 177);
        this.GBconfirm.Name = "GBconfirm";
        this.GBconfirm.Size = new System.Drawing.Size(311, 164);
        this.GBconfirm.TabIndex = 23;
        this.GBconfirm.TabStop = false;
        // 
        // chkReceipt
        // 
        this.chkReceipt.AutoSize = true;
        this.chkReceipt.Checked = true;
        this.chkReceipt.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkReceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
        this.chkReceipt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.chkReceipt.Location = new System.Drawing.Point(12, 40);
        this.chkReceipt.Name = "chkReceipt";
        this.chkReceipt.Size = new System.Drawing.Size(201, 37);
        this.chkReceipt.TabIndex = 66;
        this.chkReceipt.Text = "Print Receipt";
        this.chkReceipt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // txtchange
        // 
        this.txtchange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
        this.txtchange.Location = new System.Drawing.Point(111, 11);
        this.txtchange.Name = "txtchange";
        this.txtchange.ReadOnly = true;
        this.txtchange.Size = new System.Drawing.Size(104, 26);
        this.txtchange.TabIndex = 16;
        this.txtchange.Text = "0.00";
        // 
        // lbchange
        // 
        this.lbchange.Font = new System.Drawing.Font("Times New Roman", 12F);
        this.lbchange.ForeColor = System.Drawing.SystemColors.ControlText;
        this.lbchange.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.lbchange.Location = new System.Drawing.Point(7, 11);
        this.lbchange.Name = "lbchange";
        this.lbchange.Size = new System.Drawing.Size(104, 23);
        this.lbchange.TabIndex = 13;
        this.lbchange.Text = "Change";
        this.lbchange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // bnconfirm
        // 
        this.bnconfirm.BackColor = System.Drawing.Color.Yellow;
        this.bnconfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bnconfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.bnconfirm.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bnconfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.bnconfirm.Location = new System.Drawing.Point(8, 82);
        this.bnconfirm.Name = "bnconfirm";
        this.bnconfirm.Size = new System.Drawing.Size(140, 76);
        this.bnconfirm.TabIndex = 17;
        this.bnconfirm.Text = "Con&firm";
        this.bnconfirm.UseVisualStyleBackColor = false;
        this.bnconfirm.Click += new System.EventHandler(bnconfirm_Click);
        // 
        // Button22
        // 
        this.Button22.BackColor = System.Drawing.Color.Orange;
        this.Button22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.Button22.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        this.Button22.ForeColor = System.Drawing.SystemColors.ControlText;
        this.Button22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.Button22.Location = new System.Drawing.Point(167, 82);
        this.Button22.Name = "Button22";
        this.Button22.Size = new System.Drawing.Size(140, 76);
        this.Button22.TabIndex = 18;
        this.Button22.Text = "Cance&l";
        this.Button22.UseVisualStyleBackColor = false;
        this.Button22.Click += new System.EventHandler(Button22_Click);
        // 
        // paNFCMethod
        // 
        this.paNFCMethod.Controls.Add(this.rdDebit);
        this.paNFCMethod.Controls.Add(this.rdCredit);
        this.paNFCMethod.Location = new System.Drawing.Point(295, 194);
        this.paNFCMethod.Name = "paNFCMethod";
        this.paNFCMethod.Size = new System.Drawing.Size(281, 173);
        this.paNFCMethod.TabIndex = 67;
        this.paNFCMethod.Visible = false;
        // 
        // rdDebit
        // 
        this.rdDebit.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdDebit.BackColor = System.Drawing.Color.Khaki;
        this.rdDebit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
        this.rdDebit.Location = new System.Drawing.Point(150, 47);
        this.rdDebit.Name = "rdDebit";
        this.rdDebit.Size = new System.Drawing.Size(120, 90);
        this.rdDebit.TabIndex = 1;
        this.rdDebit.Text = "Debit";
        this.rdDebit.UseVisualStyleBackColor = false;
        this.rdDebit.CheckedChanged += new System.EventHandler(rdDebit_CheckedChanged);
        // 
        // rdCredit
        // 
        this.rdCredit.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdCredit.BackColor = System.Drawing.Color.White;
        this.rdCredit.Checked = true;
        this.rdCredit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F);
        this.rdCredit.Location = new System.Drawing.Point(9, 49);
        this.rdCredit.Name = "rdCredit";
        this.rdCredit.Size = new System.Drawing.Size(120, 90);
        this.rdCredit.TabIndex = 0;
        this.rdCredit.TabStop = true;
        this.rdCredit.Text = "Credit";
        this.rdCredit.UseVisualStyleBackColor = false;
        this.rdCredit.CheckedChanged += new System.EventHandler(rdCredit_CheckedChanged);
        // 
        // palQuickCashier
        // 
        this.palQuickCashier.Controls.Add(this.btQcHide);
        this.palQuickCashier.Controls.Add(this.lbQcash);
        this.palQuickCashier.Controls.Add(this.ButtonQuickCasherInput);
        this.palQuickCashier.Controls.Add(this.TextBoxQuickCasher);
        this.palQuickCashier.Location = new System.Drawing.Point(84, 34);
        this.palQuickCashier.Name = "palQuickCashier";
        this.palQuickCashier.Size = new System.Drawing.Size(254, 162);
        this.palQuickCashier.TabIndex = 71;
        this.palQuickCashier.Visible = false;
        // 
        // btQcHide
        // 
        this.btQcHide.BackColor = System.Drawing.SystemColors.Control;
        this.btQcHide.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
        this.btQcHide.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btQcHide.Location = new System.Drawing.Point(160, 120);
        this.btQcHide.Name = "btQcHide";
        this.btQcHide.Size = new System.Drawing.Size(91, 41);
        this.btQcHide.TabIndex = 75;
        this.btQcHide.Text = "Hide";
        this.btQcHide.UseVisualStyleBackColor = false;
        this.btQcHide.Click += new System.EventHandler(this.button1_Click);
        // 
        // rdPrev
        // 
        this.rdPrev.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdPrev.Location = new System.Drawing.Point(171, 2);
        this.rdPrev.Name = "rdPrev";
        this.rdPrev.Size = new System.Drawing.Size(85, 70);
        this.rdPrev.TabIndex = 3;
        this.rdPrev.Text = "Prev Card";
        this.rdPrev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdPrev.UseVisualStyleBackColor = true;
        // 
        // rdKeyed
        // 
        this.rdKeyed.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdKeyed.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdKeyed.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.rdKeyed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdKeyed.Location = new System.Drawing.Point(87, 2);
        this.rdKeyed.Name = "rdKeyed";
        this.rdKeyed.Size = new System.Drawing.Size(85, 70);
        this.rdKeyed.TabIndex = 2;
        this.rdKeyed.Text = "Keyed";
        this.rdKeyed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdKeyed.UseVisualStyleBackColor = true;
        // 
        // rdswiped
        // 
        this.rdswiped.Appearance = System.Windows.Forms.Appearance.Button;
        this.rdswiped.Checked = true;
        this.rdswiped.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.rdswiped.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.rdswiped.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.rdswiped.Location = new System.Drawing.Point(4, 2);
        this.rdswiped.Name = "rdswiped";
        this.rdswiped.Size = new System.Drawing.Size(85, 70);
        this.rdswiped.TabIndex = 1;
        this.rdswiped.TabStop = true;
        this.rdswiped.Text = "Swiped";
        this.rdswiped.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.rdswiped.UseVisualStyleBackColor = true;
        // 
        // radioButton1
        // 
        this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
        this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.radioButton1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.radioButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.radioButton1.Location = new System.Drawing.Point(171, 2);
        this.radioButton1.Name = "radioButton1";
        this.radioButton1.Size = new System.Drawing.Size(85, 70);
        this.radioButton1.TabIndex = 3;
        this.radioButton1.Text = "Prev Card";
        this.radioButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.radioButton1.UseVisualStyleBackColor = true;
        // 
        // radioButton2
        // 
        this.radioButton2.Appearance = System.Windows.Forms.Appearance.Button;
        this.radioButton2.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.radioButton2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
        this.radioButton2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.radioButton2.Location = new System.Drawing.Point(87, 2);
        this.radioButton2.Name = "radioButton2";
        this.radioButton2.Size = new System.Drawing.Size(85, 70);
        this.radioButton2.TabIndex = 2;
        this.radioButton2.Text = "Keyed";
        this.radioButton2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.radioButton2.UseVisualStyleBackColor = true;
        // 
        // radioButton3
        // 
        this.radioButton3.Appearance = System.Windows.Forms.Appearance.Button;
        this.radioButton3.Checked = true;
        this.radioButton3.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.radioButton3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
        this.radioButton3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.radioButton3.Location = new System.Drawing.Point(4, 2);
        this.radioButton3.Name = "radioButton3";
        this.radioButton3.Size = new System.Drawing.Size(85, 70);
        this.radioButton3.TabIndex = 1;
        this.radioButton3.TabStop = true;
        this.radioButton3.Text = "Swiped";
        this.radioButton3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.radioButton3.UseVisualStyleBackColor = true;
        // 
        // lbMini
        // 
        this.lbMini.BackColor = System.Drawing.Color.GreenYellow;
        this.lbMini.Font = new System.Drawing.Font("宋体", 18);
        this.lbMini.ForeColor = System.Drawing.Color.GreenYellow;
        this.lbMini.Location = new System.Drawing.Point(93, 506);
        this.lbMini.Name = "lbMini";
        this.lbMini.Size = new System.Drawing.Size(20, 20);
        this.lbMini.TabIndex = 139;
        this.lbMini.Text = "▲";
        this.lbMini.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lbMini.Visible = false;
        this.lbMini.Click += new System.EventHandler(lbMini_Click);
        // 
        // AutoPhone
        // 
        this.AutoPhone.Enabled = true;
        this.AutoPhone.Interval = 1000;
        this.AutoPhone.Tick += new System.EventHandler(AutoPhone_Tick);
        // 
        // TimerHidepal
        // 
        this.TimerHidepal.Interval = 8000;
        this.TimerHidepal.Tick += new System.EventHandler(TimerHidepal_Tick);
        // 
        // lbWaiter
        // 
        this.lbWaiter.AutoSize = true;
        this.lbWaiter.BackColor = System.Drawing.SystemColors.Control;
        this.lbWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
        this.lbWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.lbWaiter.Location = new System.Drawing.Point(38, 38);
        this.lbWaiter.Name = "lbWaiter";
        this.lbWaiter.Size = new System.Drawing.Size(87, 16);
        this.lbWaiter.TabIndex = 140;
        this.lbWaiter.Text = "Waiter Name";
        this.lbWaiter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lbWaiter.Click += new System.EventHandler(lbWaiter_Click);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(847, 757);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(149, 12);
        this.label1.TabIndex = 111;
        this.label1.Text = " Latest Built 06/06/2013";
        this.label1.Visible = false;

        //
        //palExtMenu
        //
        this.palExtMenu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.palExtMenu.Controls.Add(this.btspecial);
        this.palExtMenu.Controls.Add(this.btodtype6);
        this.palExtMenu.Controls.Add(this.btodtype5);
        this.palExtMenu.Controls.Add(this.btodtype4);
        this.palExtMenu.Controls.Add(this.btodtype3);
        this.palExtMenu.Controls.Add(this.btodtype2);
        this.palExtMenu.Controls.Add(this.btodtype1);
        this.palExtMenu.Controls.Add(this.btodtype0);
        this.palExtMenu.Controls.Add(this.btSplitOrder);
        this.palExtMenu.Controls.Add(this.btCashPayOut);
        this.palExtMenu.Controls.Add(this.btSaveOrder);
        this.palExtMenu.Controls.Add(this.label5);
        this.palExtMenu.Controls.Add(this.btnCashierLogin);
        this.palExtMenu.Controls.Add(this.btTimeCard);
        this.palExtMenu.Controls.Add(this.btExthide);
        this.palExtMenu.Controls.Add(this.btCashdrawer);
        this.palExtMenu.Location = new System.Drawing.Point(-228, 162);
        this.palExtMenu.Name = "palExtMenu";
        this.palExtMenu.Size = new System.Drawing.Size(255, 586);
        this.palExtMenu.TabIndex = 160;
        this.palExtMenu.Visible = false;
        //btspecial
        this.btspecial.BackColor = System.Drawing.Color.BurlyWood;
        this.btspecial.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btspecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btspecial.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btspecial.Location = new System.Drawing.Point(16, 511);
        this.btspecial.Name = "btspecial";
        this.btspecial.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btspecial.Size = new System.Drawing.Size(100, 55);
        this.btspecial.TabIndex = 170;
        this.btspecial.Text = "Modify Special";
        this.btspecial.UseVisualStyleBackColor = false;
        this.btspecial.Click += new System.EventHandler(btspecial_Click);
        //
        //btodtype6
        //
        this.btodtype6.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype6.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btodtype6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btodtype6.Location = new System.Drawing.Point(135, 445);
        this.btodtype6.Name = "btodtype6";
        this.btodtype6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btodtype6.Size = new System.Drawing.Size(100, 55);
        this.btodtype6.TabIndex = 169;
        this.btodtype6.Text = "btodtype6";
        this.btodtype6.UseVisualStyleBackColor = false;
        this.btodtype6.Click += new System.EventHandler(btodtype6_Click);
        //
        //btodtype5
        //
        this.btodtype5.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype5.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btodtype5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btodtype5.Location = new System.Drawing.Point(15, 445);
        this.btodtype5.Name = "btodtype5";
        this.btodtype5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btodtype5.Size = new System.Drawing.Size(100, 55);
        this.btodtype5.TabIndex = 168;
        this.btodtype5.Text = "btodtype5";
        this.btodtype5.UseVisualStyleBackColor = false;
        this.btodtype5.Click += new System.EventHandler(btodtype5_Click);
        //
        //btodtype4
        //
        this.btodtype4.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btodtype4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btodtype4.Location = new System.Drawing.Point(133, 381);
        this.btodtype4.Name = "btodtype4";
        this.btodtype4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btodtype4.Size = new System.Drawing.Size(100, 55);
        this.btodtype4.TabIndex = 167;
        this.btodtype4.Text = "btodtype4";
        this.btodtype4.UseVisualStyleBackColor = false;
        this.btodtype4.Click += new System.EventHandler(btodtype4_Click);
        //
        //btodtype3
        //
        this.btodtype3.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype3.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btodtype3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btodtype3.Location = new System.Drawing.Point(15, 378);
        this.btodtype3.Name = "btodtype3";
        this.btodtype3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btodtype3.Size = new System.Drawing.Size(100, 55);
        this.btodtype3.TabIndex = 166;
        this.btodtype3.Text = "btodtype3";
        this.btodtype3.UseVisualStyleBackColor = false;
        this.btodtype3.Click += new System.EventHandler(btodtype3_Click);
        //
        //btodtype2
        //
        this.btodtype2.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
        this.btodtype2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.btodtype2.Location = new System.Drawing.Point(133, 307);
        this.btodtype2.Name = "btodtype2";
        this.btodtype2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.btodtype2.Size = new System.Drawing.Size(100, 55);
        this.btodtype2.TabIndex = 165;
        this.btodtype2.Text = "btodtype2";
        this.btodtype2.UseVisualStyleBackColor = false;
        this.btodtype2.Click += new System.EventHandler(btodtype2_Click);
        //
        //btodtype1
        //
        this.btodtype1.BackColor = System.Drawing.Color.BurlyWood;
        this.btodtype1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btodtype1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
	}
}
}

namespace NorraRo
{
	partial class Keyboardmini
	{
        public System.Windows.Forms.TextBoxBase InputControl;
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
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.Button btSub;
		internal System.Windows.Forms.Button btDot;
		internal System.Windows.Forms.Button btEnter;
		internal System.Windows.Forms.Button bt0;
		internal System.Windows.Forms.Button btCL;
		internal System.Windows.Forms.Button btEnd;
		internal System.Windows.Forms.Button btRight;
		internal System.Windows.Forms.Button btDown;
		internal System.Windows.Forms.Button btLeft;
		internal System.Windows.Forms.Button btHome;
		internal System.Windows.Forms.Button btSpace;
		internal System.Windows.Forms.Button btMU;
		internal System.Windows.Forms.Button btMD;
		internal System.Windows.Forms.Button bt3;
		internal System.Windows.Forms.Button bt2;
		internal System.Windows.Forms.Button bt1;
		internal System.Windows.Forms.Button btUp;
		internal System.Windows.Forms.Button btDao;
		internal System.Windows.Forms.Button btM;
		internal System.Windows.Forms.Button btN;
		internal System.Windows.Forms.Button btB;
		internal System.Windows.Forms.Button btV;
		internal System.Windows.Forms.Button btC;
		internal System.Windows.Forms.Button btX;
		internal System.Windows.Forms.Button btZ;
		internal System.Windows.Forms.Button bt6;
		internal System.Windows.Forms.Button bt5;
		internal System.Windows.Forms.Button bt4;
		internal System.Windows.Forms.Button btDel;
		internal System.Windows.Forms.Button btL;
		internal System.Windows.Forms.Button btK;
		internal System.Windows.Forms.Button btJ;
		internal System.Windows.Forms.Button btH;
		internal System.Windows.Forms.Button btG;
		internal System.Windows.Forms.Button btF;
		internal System.Windows.Forms.Button btD;
		internal System.Windows.Forms.Button btS;
		internal System.Windows.Forms.Button btA;
		internal System.Windows.Forms.Button bt9;
		internal System.Windows.Forms.Button bt8;
		internal System.Windows.Forms.Button bt7;
		internal System.Windows.Forms.Button btClear;
		internal System.Windows.Forms.Button btP;
		internal System.Windows.Forms.Button btO;
		internal System.Windows.Forms.Button btI;
		internal System.Windows.Forms.Button btU;
		internal System.Windows.Forms.Button btY;
		internal System.Windows.Forms.Button btT;
		internal System.Windows.Forms.Button btR;
		internal System.Windows.Forms.Button btE;
		internal System.Windows.Forms.Button btW;
		internal System.Windows.Forms.Button btQ;
		internal System.Windows.Forms.Button btMao;
		internal System.Windows.Forms.Button btJing;
		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>NOTE: The following procedure is required by the Windows Form Designer.It can be modified using the Windows Form Designer.  Do not modify it using the code editor.</summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Keyboardmini));
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btJing = new System.Windows.Forms.Button();
            this.btMao = new System.Windows.Forms.Button();
            this.btSub = new System.Windows.Forms.Button();
            this.btDot = new System.Windows.Forms.Button();
            this.btEnter = new System.Windows.Forms.Button();
            this.bt0 = new System.Windows.Forms.Button();
            this.btCL = new System.Windows.Forms.Button();
            this.btEnd = new System.Windows.Forms.Button();
            this.btRight = new System.Windows.Forms.Button();
            this.btDown = new System.Windows.Forms.Button();
            this.btLeft = new System.Windows.Forms.Button();
            this.btHome = new System.Windows.Forms.Button();
            this.btSpace = new System.Windows.Forms.Button();
            this.btMU = new System.Windows.Forms.Button();
            this.btMD = new System.Windows.Forms.Button();
            this.bt3 = new System.Windows.Forms.Button();
            this.bt2 = new System.Windows.Forms.Button();
            this.bt1 = new System.Windows.Forms.Button();
            this.btUp = new System.Windows.Forms.Button();
            this.btDao = new System.Windows.Forms.Button();
            this.btM = new System.Windows.Forms.Button();
            this.btN = new System.Windows.Forms.Button();
            this.btB = new System.Windows.Forms.Button();
            this.btV = new System.Windows.Forms.Button();
            this.btC = new System.Windows.Forms.Button();
            this.btX = new System.Windows.Forms.Button();
            this.btZ = new System.Windows.Forms.Button();
            this.bt6 = new System.Windows.Forms.Button();
            this.bt5 = new System.Windows.Forms.Button();
            this.bt4 = new System.Windows.Forms.Button();
            this.btDel = new System.Windows.Forms.Button();
            this.btL = new System.Windows.Forms.Button();
            this.btK = new System.Windows.Forms.Button();
            this.btJ = new System.Windows.Forms.Button();
            this.btH = new System.Windows.Forms.Button();
            this.btG = new System.Windows.Forms.Button();
            this.btF = new System.Windows.Forms.Button();
            this.btD = new System.Windows.Forms.Button();
            this.btS = new System.Windows.Forms.Button();
            this.btA = new System.Windows.Forms.Button();
            this.bt9 = new System.Windows.Forms.Button();
            this.bt8 = new System.Windows.Forms.Button();
            this.bt7 = new System.Windows.Forms.Button();
            this.btClear = new System.Windows.Forms.Button();
            this.btP = new System.Windows.Forms.Button();
            this.btO = new System.Windows.Forms.Button();
            this.btI = new System.Windows.Forms.Button();
            this.btU = new System.Windows.Forms.Button();
            this.btY = new System.Windows.Forms.Button();
            this.btT = new System.Windows.Forms.Button();
            this.btR = new System.Windows.Forms.Button();
            this.btE = new System.Windows.Forms.Button();
            this.btW = new System.Windows.Forms.Button();
            this.btQ = new System.Windows.Forms.Button();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Panel1
            // 
            this.Panel1.Controls.Add(this.btQ);
            this.Panel1.Controls.Add(this.btW);
            this.Panel1.Controls.Add(this.btE);
            this.Panel1.Controls.Add(this.btR);
            this.Panel1.Controls.Add(this.btT);
            this.Panel1.Controls.Add(this.btY);
            this.Panel1.Controls.Add(this.btU);
            this.Panel1.Controls.Add(this.btI);
            this.Panel1.Controls.Add(this.btO);
            this.Panel1.Controls.Add(this.btP);
            this.Panel1.Controls.Add(this.btClear);
            this.Panel1.Controls.Add(this.bt7);
            this.Panel1.Controls.Add(this.bt8);
            this.Panel1.Controls.Add(this.bt9);
            this.Panel1.Controls.Add(this.btA);
            this.Panel1.Controls.Add(this.btS);
            this.Panel1.Controls.Add(this.btD);
            this.Panel1.Controls.Add(this.btF);
            this.Panel1.Controls.Add(this.btG);
            this.Panel1.Controls.Add(this.btH);
            this.Panel1.Controls.Add(this.btJ);
            this.Panel1.Controls.Add(this.btK);
            this.Panel1.Controls.Add(this.btL);
            this.Panel1.Controls.Add(this.btMao);
            this.Panel1.Controls.Add(this.btDel);
            this.Panel1.Controls.Add(this.bt4);
            this.Panel1.Controls.Add(this.bt5);
            this.Panel1.Controls.Add(this.bt6);
            this.Panel1.Controls.Add(this.btZ);
            this.Panel1.Controls.Add(this.btX);
            this.Panel1.Controls.Add(this.btC);
            this.Panel1.Controls.Add(this.btV);
            this.Panel1.Controls.Add(this.btB);
            this.Panel1.Controls.Add(this.btN);
            this.Panel1.Controls.Add(this.btM);
            this.Panel1.Controls.Add(this.btDao);
            this.Panel1.Controls.Add(this.btUp);
            this.Panel1.Controls.Add(this.btDot);
            this.Panel1.Controls.Add(this.btSub);
            this.Panel1.Controls.Add(this.bt1);
            this.Panel1.Controls.Add(this.bt2);
            this.Panel1.Controls.Add(this.bt3);
            this.Panel1.Controls.Add(this.btMD);
            this.Panel1.Controls.Add(this.btMU);
            this.Panel1.Controls.Add(this.btSpace);
            this.Panel1.Controls.Add(this.btJing);
            this.Panel1.Controls.Add(this.btHome);
            this.Panel1.Controls.Add(this.btLeft);
            this.Panel1.Controls.Add(this.btDown);
            this.Panel1.Controls.Add(this.btRight);
            this.Panel1.Controls.Add(this.btEnd);
            this.Panel1.Controls.Add(this.btCL);
            this.Panel1.Controls.Add(this.bt0);
            this.Panel1.Controls.Add(this.btEnter);
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(951, 246);
            this.Panel1.TabIndex = 52;
            // 
            // btJing
            // 
            this.btJing.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btJing.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btJing.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btJing.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btJing.Location = new System.Drawing.Point(345, 183);
            this.btJing.Name = "btJing";
            this.btJing.Size = new System.Drawing.Size(63, 55);
            this.btJing.TabIndex = 162;
            this.btJing.Tag = "#";
            this.btJing.Text = "#";
            this.btJing.Click += new System.EventHandler(this.button40_Click);
            // 
            // btMao
            // 
            this.btMao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btMao.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btMao.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btMao.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btMao.Location = new System.Drawing.Point(611, 66);
            this.btMao.Name = "btMao";
            this.btMao.Size = new System.Drawing.Size(63, 55);
            this.btMao.TabIndex = 161;
            this.btMao.Tag = ":";
            this.btMao.Text = ":";
            this.btMao.Click += new System.EventHandler(this.button18_Click);
            // 
            // btSub
            // 
            this.btSub.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSub.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btSub.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSub.Location = new System.Drawing.Point(678, 124);
            this.btSub.Name = "btSub";
            this.btSub.Size = new System.Drawing.Size(63, 55);
            this.btSub.TabIndex = 160;
            this.btSub.Tag = "-";
            this.btSub.Text = "-";
            this.btSub.Click += new System.EventHandler(this.Button38_Click);
            // 
            // btDot
            // 
            this.btDot.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDot.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDot.Location = new System.Drawing.Point(611, 124);
            this.btDot.Name = "btDot";
            this.btDot.Size = new System.Drawing.Size(63, 55);
            this.btDot.TabIndex = 159;
            this.btDot.Tag = ".";
            this.btDot.Text = ".";
            this.btDot.Click += new System.EventHandler(this.Button37_Click);
            // 
            // btEnter
            // 
            this.btEnter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btEnter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btEnter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btEnter.Location = new System.Drawing.Point(879, 182);
            this.btEnter.Name = "btEnter";
            this.btEnter.Size = new System.Drawing.Size(63, 55);
            this.btEnter.TabIndex = 157;
            this.btEnter.Tag = "{ENTER}";
            this.btEnter.Text = "Enter";
            this.btEnter.Click += new System.EventHandler(this.button29_Click);
            // 
            // bt0
            // 
            this.bt0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt0.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt0.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt0.Location = new System.Drawing.Point(812, 182);
            this.bt0.Name = "bt0";
            this.bt0.Size = new System.Drawing.Size(63, 55);
            this.bt0.TabIndex = 156;
            this.bt0.Tag = "0";
            this.bt0.Text = "0";
            this.bt0.Click += new System.EventHandler(this.button30_Click);
            // 
            // btCL
            // 
            this.btCL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btCL.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btCL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btCL.Location = new System.Drawing.Point(745, 182);
            this.btCL.Name = "btCL";
            this.btCL.Size = new System.Drawing.Size(63, 55);
            this.btCL.TabIndex = 155;
            this.btCL.Tag = "CapsLock";
            this.btCL.Text = "Caps Lock";
            this.btCL.Click += new System.EventHandler(this.button31_Click);
            // 
            // btEnd
            // 
            this.btEnd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btEnd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btEnd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btEnd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btEnd.Location = new System.Drawing.Point(678, 182);
            this.btEnd.Name = "btEnd";
            this.btEnd.Size = new System.Drawing.Size(63, 55);
            this.btEnd.TabIndex = 154;
            this.btEnd.Tag = "{END}";
            this.btEnd.Text = "End";
            this.btEnd.Click += new System.EventHandler(this.button32_Click);
            // 
            // btRight
            // 
            this.btRight.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btRight.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
            this.btRight.Image = ((System.Drawing.Image)(resources.GetObject("btRight.Image")));
            this.btRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btRight.Location = new System.Drawing.Point(611, 182);
            this.btRight.Name = "btRight";
            this.btRight.Size = new System.Drawing.Size(63, 55);
            this.btRight.TabIndex = 153;
            this.btRight.Tag = "{RIGHT}";
            this.btRight.Click += new System.EventHandler(this.button33_Click);
            // 
            // btDown
            // 
            this.btDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDown.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
            this.btDown.Image = ((System.Drawing.Image)(resources.GetObject("btDown.Image")));
            this.btDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDown.Location = new System.Drawing.Point(544, 182);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(63, 55);
            this.btDown.TabIndex = 152;
            this.btDown.Tag = "{DOWN}";
            this.btDown.Click += new System.EventHandler(this.button34_Click);
            // 
            // btLeft
            // 
            this.btLeft.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btLeft.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
            this.btLeft.Image = ((System.Drawing.Image)(resources.GetObject("btLeft.Image")));
            this.btLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btLeft.Location = new System.Drawing.Point(477, 182);
            this.btLeft.Name = "btLeft";
            this.btLeft.Size = new System.Drawing.Size(63, 55);
            this.btLeft.TabIndex = 151;
            this.btLeft.Tag = "{LEFT}";
            this.btLeft.Click += new System.EventHandler(this.button35_Click);
            // 
            // btHome
            // 
            this.btHome.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btHome.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btHome.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btHome.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btHome.Location = new System.Drawing.Point(410, 182);
            this.btHome.Name = "btHome";
            this.btHome.Size = new System.Drawing.Size(63, 55);
            this.btHome.TabIndex = 150;
            this.btHome.Tag = "{HOME}";
            this.btHome.Text = "Home";
            this.btHome.Click += new System.EventHandler(this.button36_Click);
            // 
            // btSpace
            // 
            this.btSpace.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btSpace.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btSpace.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F);
            this.btSpace.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btSpace.Location = new System.Drawing.Point(210, 182);
            this.btSpace.Name = "btSpace";
            this.btSpace.Size = new System.Drawing.Size(129, 55);
            this.btSpace.TabIndex = 149;
            this.btSpace.Tag = "{SPACE}";
            this.btSpace.Text = "Space";
            this.btSpace.Click += new System.EventHandler(this.button39_Click);
            // 
            // btMU
            // 
            this.btMU.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btMU.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btMU.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btMU.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btMU.Location = new System.Drawing.Point(112, 182);
            this.btMU.Name = "btMU";
            this.btMU.Size = new System.Drawing.Size(93, 55);
            this.btMU.TabIndex = 148;
            this.btMU.Tag = "+{TAB}";
            this.btMU.Text = "Move Up";
            this.btMU.Click += new System.EventHandler(this.button41_Click);
            // 
            // btMD
            // 
            this.btMD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btMD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btMD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btMD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btMD.Location = new System.Drawing.Point(8, 182);
            this.btMD.Name = "btMD";
            this.btMD.Size = new System.Drawing.Size(95, 55);
            this.btMD.TabIndex = 147;
            this.btMD.Tag = "{TAB}";
            this.btMD.Text = "Move Down";
            this.btMD.Click += new System.EventHandler(this.button42_Click);
            // 
            // bt3
            // 
            this.bt3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt3.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt3.Location = new System.Drawing.Point(879, 124);
            this.bt3.Name = "bt3";
            this.bt3.Size = new System.Drawing.Size(63, 55);
            this.bt3.TabIndex = 146;
            this.bt3.Tag = "3";
            this.bt3.Text = "3";
            this.bt3.Click += new System.EventHandler(this.button43_Click);
            // 
            // bt2
            // 
            this.bt2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt2.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt2.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt2.Location = new System.Drawing.Point(812, 124);
            this.bt2.Name = "bt2";
            this.bt2.Size = new System.Drawing.Size(63, 55);
            this.bt2.TabIndex = 145;
            this.bt2.Tag = "2";
            this.bt2.Text = "2";
            this.bt2.Click += new System.EventHandler(this.button44_Click);
            // 
            // bt1
            // 
            this.bt1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt1.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt1.Location = new System.Drawing.Point(745, 124);
            this.bt1.Name = "bt1";
            this.bt1.Size = new System.Drawing.Size(63, 55);
            this.bt1.TabIndex = 144;
            this.bt1.Tag = "1";
            this.bt1.Text = "1";
            this.bt1.Click += new System.EventHandler(this.button45_Click);
            // 
            // btUp
            // 
            this.btUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F);
            this.btUp.Image = ((System.Drawing.Image)(resources.GetObject("btUp.Image")));
            this.btUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btUp.Location = new System.Drawing.Point(544, 124);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(63, 55);
            this.btUp.TabIndex = 143;
            this.btUp.Tag = "{UP}";
            this.btUp.Click += new System.EventHandler(this.button48_Click);
            // 
            // btDao
            // 
            this.btDao.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDao.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDao.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btDao.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDao.Location = new System.Drawing.Point(477, 124);
            this.btDao.Name = "btDao";
            this.btDao.Size = new System.Drawing.Size(63, 55);
            this.btDao.TabIndex = 142;
            this.btDao.Tag = ",";
            this.btDao.Text = ",";
            this.btDao.Click += new System.EventHandler(this.button49_Click);
            // 
            // btM
            // 
            this.btM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btM.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btM.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btM.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btM.Location = new System.Drawing.Point(410, 124);
            this.btM.Name = "btM";
            this.btM.Size = new System.Drawing.Size(63, 55);
            this.btM.TabIndex = 141;
            this.btM.Tag = "M";
            this.btM.Text = "M";
            this.btM.Click += new System.EventHandler(this.button50_Click);
            // 
            // btN
            // 
            this.btN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btN.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btN.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btN.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btN.Location = new System.Drawing.Point(343, 124);
            this.btN.Name = "btN";
            this.btN.Size = new System.Drawing.Size(63, 55);
            this.btN.TabIndex = 140;
            this.btN.Tag = "N";
            this.btN.Text = "N";
            this.btN.Click += new System.EventHandler(this.button51_Click);
            // 
            // btB
            // 
            this.btB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btB.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btB.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btB.Location = new System.Drawing.Point(276, 124);
            this.btB.Name = "btB";
            this.btB.Size = new System.Drawing.Size(63, 55);
            this.btB.TabIndex = 139;
            this.btB.Tag = "B";
            this.btB.Text = "B";
            this.btB.Click += new System.EventHandler(this.button52_Click);
            // 
            // btV
            // 
            this.btV.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btV.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btV.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btV.Location = new System.Drawing.Point(209, 124);
            this.btV.Name = "btV";
            this.btV.Size = new System.Drawing.Size(63, 55);
            this.btV.TabIndex = 138;
            this.btV.Tag = "V";
            this.btV.Text = "V";
            this.btV.Click += new System.EventHandler(this.button53_Click);
            // 
            // btC
            // 
            this.btC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btC.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btC.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btC.Location = new System.Drawing.Point(142, 124);
            this.btC.Name = "btC";
            this.btC.Size = new System.Drawing.Size(63, 55);
            this.btC.TabIndex = 137;
            this.btC.Tag = "C";
            this.btC.Text = "C";
            this.btC.Click += new System.EventHandler(this.button54_Click);
            // 
            // btX
            // 
            this.btX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btX.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btX.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btX.Location = new System.Drawing.Point(75, 124);
            this.btX.Name = "btX";
            this.btX.Size = new System.Drawing.Size(63, 55);
            this.btX.TabIndex = 136;
            this.btX.Tag = "X";
            this.btX.Text = "X";
            this.btX.Click += new System.EventHandler(this.button55_Click);
            // 
            // btZ
            // 
            this.btZ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btZ.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btZ.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btZ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btZ.Location = new System.Drawing.Point(8, 124);
            this.btZ.Name = "btZ";
            this.btZ.Size = new System.Drawing.Size(63, 55);
            this.btZ.TabIndex = 135;
            this.btZ.Tag = "Z";
            this.btZ.Text = "Z";
            this.btZ.Click += new System.EventHandler(this.button56_Click);
            // 
            // bt6
            // 
            this.bt6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt6.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt6.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt6.Location = new System.Drawing.Point(879, 66);
            this.bt6.Name = "bt6";
            this.bt6.Size = new System.Drawing.Size(63, 55);
            this.bt6.TabIndex = 134;
            this.bt6.Tag = "6";
            this.bt6.Text = "6";
            this.bt6.Click += new System.EventHandler(this.button15_Click);
            // 
            // bt5
            // 
            this.bt5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt5.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt5.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt5.Location = new System.Drawing.Point(812, 66);
            this.bt5.Name = "bt5";
            this.bt5.Size = new System.Drawing.Size(63, 55);
            this.bt5.TabIndex = 133;
            this.bt5.Tag = "5";
            this.bt5.Text = "5";
            this.bt5.Click += new System.EventHandler(this.button16_Click);
            // 
            // bt4
            // 
            this.bt4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt4.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt4.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt4.Location = new System.Drawing.Point(745, 66);
            this.bt4.Name = "bt4";
            this.bt4.Size = new System.Drawing.Size(63, 55);
            this.bt4.TabIndex = 132;
            this.bt4.Tag = "4";
            this.bt4.Text = "4";
            this.bt4.Click += new System.EventHandler(this.button17_Click);
            // 
            // btDel
            // 
            this.btDel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btDel.Image = ((System.Drawing.Image)(resources.GetObject("btDel.Image")));
            this.btDel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btDel.Location = new System.Drawing.Point(678, 66);
            this.btDel.Name = "btDel";
            this.btDel.Size = new System.Drawing.Size(63, 55);
            this.btDel.TabIndex = 131;
            this.btDel.Tag = "{BACKSPACE}";
            this.btDel.Click += new System.EventHandler(this.button19_Click);
            // 
            // btL
            // 
            this.btL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btL.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btL.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btL.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btL.Location = new System.Drawing.Point(544, 66);
            this.btL.Name = "btL";
            this.btL.Size = new System.Drawing.Size(63, 55);
            this.btL.TabIndex = 130;
            this.btL.Tag = "L";
            this.btL.Text = "L";
            this.btL.Click += new System.EventHandler(this.button20_Click);
            // 
            // btK
            // 
            this.btK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btK.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btK.Location = new System.Drawing.Point(477, 66);
            this.btK.Name = "btK";
            this.btK.Size = new System.Drawing.Size(63, 55);
            this.btK.TabIndex = 129;
            this.btK.Tag = "K";
            this.btK.Text = "K";
            this.btK.Click += new System.EventHandler(this.button21_Click);
            // 
            // btJ
            // 
            this.btJ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btJ.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btJ.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btJ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btJ.Location = new System.Drawing.Point(410, 66);
            this.btJ.Name = "btJ";
            this.btJ.Size = new System.Drawing.Size(63, 55);
            this.btJ.TabIndex = 128;
            this.btJ.Tag = "J";
            this.btJ.Text = "J";
            this.btJ.Click += new System.EventHandler(this.button22_Click);
            // 
            // btH
            // 
            this.btH.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btH.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btH.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btH.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btH.Location = new System.Drawing.Point(343, 66);
            this.btH.Name = "btH";
            this.btH.Size = new System.Drawing.Size(63, 55);
            this.btH.TabIndex = 127;
            this.btH.Tag = "H";
            this.btH.Text = "H";
            this.btH.Click += new System.EventHandler(this.button23_Click);
            // 
            // btG
            // 
            this.btG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btG.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btG.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btG.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btG.Location = new System.Drawing.Point(276, 66);
            this.btG.Name = "btG";
            this.btG.Size = new System.Drawing.Size(63, 55);
            this.btG.TabIndex = 126;
            this.btG.Tag = "G";
            this.btG.Text = "G";
            this.btG.Click += new System.EventHandler(this.button24_Click);
            // 
            // btF
            // 
            this.btF.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btF.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btF.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btF.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btF.Location = new System.Drawing.Point(209, 66);
            this.btF.Name = "btF";
            this.btF.Size = new System.Drawing.Size(63, 55);
            this.btF.TabIndex = 125;
            this.btF.Tag = "F";
            this.btF.Text = "F";
            this.btF.Click += new System.EventHandler(this.button25_Click);
            // 
            // btD
            // 
            this.btD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btD.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btD.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btD.Location = new System.Drawing.Point(142, 66);
            this.btD.Name = "btD";
            this.btD.Size = new System.Drawing.Size(63, 55);
            this.btD.TabIndex = 124;
            this.btD.Tag = "D";
            this.btD.Text = "D";
            this.btD.Click += new System.EventHandler(this.button26_Click);
            // 
            // btS
            // 
            this.btS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btS.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btS.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btS.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btS.Location = new System.Drawing.Point(75, 66);
            this.btS.Name = "btS";
            this.btS.Size = new System.Drawing.Size(63, 55);
            this.btS.TabIndex = 123;
            this.btS.Tag = "S";
            this.btS.Text = "S";
            this.btS.Click += new System.EventHandler(this.button27_Click);
            // 
            // btA
            // 
            this.btA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btA.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btA.Location = new System.Drawing.Point(8, 66);
            this.btA.Name = "btA";
            this.btA.Size = new System.Drawing.Size(63, 55);
            this.btA.TabIndex = 122;
            this.btA.Tag = "A";
            this.btA.Text = "A";
            this.btA.Click += new System.EventHandler(this.button28_Click);
            // 
            // bt9
            // 
            this.bt9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt9.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt9.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt9.Location = new System.Drawing.Point(879, 8);
            this.bt9.Name = "bt9";
            this.bt9.Size = new System.Drawing.Size(63, 55);
            this.bt9.TabIndex = 121;
            this.bt9.Tag = "9";
            this.bt9.Text = "9";
            this.bt9.Click += new System.EventHandler(this.button14_Click);
            // 
            // bt8
            // 
            this.bt8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt8.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt8.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt8.Location = new System.Drawing.Point(812, 8);
            this.bt8.Name = "bt8";
            this.bt8.Size = new System.Drawing.Size(63, 55);
            this.bt8.TabIndex = 120;
            this.bt8.Tag = "8";
            this.bt8.Text = "8";
            this.bt8.Click += new System.EventHandler(this.button13_Click);
            // 
            // bt7
            // 
            this.bt7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bt7.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.bt7.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.bt7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt7.Location = new System.Drawing.Point(745, 8);
            this.bt7.Name = "bt7";
            this.bt7.Size = new System.Drawing.Size(63, 55);
            this.bt7.TabIndex = 119;
            this.bt7.Tag = "7";
            this.bt7.Text = "7";
            this.bt7.Click += new System.EventHandler(this.button12_Click);
            // 
            // btClear
            // 
            this.btClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClear.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
            this.btClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClear.Location = new System.Drawing.Point(678, 8);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(63, 55);
            this.btClear.TabIndex = 118;
            this.btClear.Tag = "Clear";
            this.btClear.Text = "Clear";
            this.btClear.Click += new System.EventHandler(this.button11_Click);
            // 
            // btP
            // 
            this.btP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btP.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btP.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btP.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btP.Location = new System.Drawing.Point(611, 8);
            this.btP.Name = "btP";
            this.btP.Size = new System.Drawing.Size(63, 55);
            this.btP.TabIndex = 117;
            this.btP.Tag = "P";
            this.btP.Text = "P";
            this.btP.Click += new System.EventHandler(this.button10_Click);
            // 
            // btO
            // 
            this.btO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btO.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btO.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btO.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btO.Location = new System.Drawing.Point(544, 8);
            this.btO.Name = "btO";
            this.btO.Size = new System.Drawing.Size(63, 55);
            this.btO.TabIndex = 116;
            this.btO.Tag = "O";
            this.btO.Text = "O";
            this.btO.Click += new System.EventHandler(this.button9_Click);
            // 
            // btI
            // 
            this.btI.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btI.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btI.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btI.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btI.Location = new System.Drawing.Point(477, 8);
            this.btI.Name = "btI";
            this.btI.Size = new System.Drawing.Size(63, 55);
            this.btI.TabIndex = 115;
            this.btI.Tag = "I";
            this.btI.Text = "I";
            this.btI.Click += new System.EventHandler(this.button8_Click);
            // 
            // btU
            // 
            this.btU.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btU.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btU.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btU.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btU.Location = new System.Drawing.Point(410, 8);
            this.btU.Name = "btU";
            this.btU.Size = new System.Drawing.Size(63, 55);
            this.btU.TabIndex = 114;
            this.btU.Tag = "U";
            this.btU.Text = "U";
            this.btU.Click += new System.EventHandler(this.button7_Click);
            // 
            // btY
            // 
            this.btY.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btY.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btY.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btY.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btY.Location = new System.Drawing.Point(343, 8);
            this.btY.Name = "btY";
            this.btY.Size = new System.Drawing.Size(63, 55);
            this.btY.TabIndex = 113;
            this.btY.Tag = "Y";
            this.btY.Text = "Y";
            this.btY.Click += new System.EventHandler(this.button6_Click);
            // 
            // btT
            // 
            this.btT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btT.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btT.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btT.Location = new System.Drawing.Point(276, 8);
            this.btT.Name = "btT";
            this.btT.Size = new System.Drawing.Size(63, 55);
            this.btT.TabIndex = 112;
            this.btT.Tag = "T";
            this.btT.Text = "T";
            this.btT.Click += new System.EventHandler(this.button5_Click);
            // 
            // btR
            // 
            this.btR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btR.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btR.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btR.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btR.Location = new System.Drawing.Point(209, 8);
            this.btR.Name = "btR";
            this.btR.Size = new System.Drawing.Size(63, 55);
            this.btR.TabIndex = 111;
            this.btR.Tag = "R";
            this.btR.Text = "R";
            this.btR.Click += new System.EventHandler(this.button4_Click);
            // 
            // btE
            // 
            this.btE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btE.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btE.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btE.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btE.Location = new System.Drawing.Point(142, 8);
            this.btE.Name = "btE";
            this.btE.Size = new System.Drawing.Size(63, 55);
            this.btE.TabIndex = 110;
            this.btE.Tag = "E";
            this.btE.Text = "E";
            this.btE.Click += new System.EventHandler(this.button3_Click);
            // 
            // btW
            // 
            this.btW.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btW.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btW.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btW.Location = new System.Drawing.Point(75, 8);
            this.btW.Name = "btW";
            this.btW.Size = new System.Drawing.Size(63, 55);
            this.btW.TabIndex = 109;
            this.btW.Tag = "W";
            this.btW.Text = "W";
            this.btW.Click += new System.EventHandler(this.button2_Click);
            // 
            // btQ
            // 
            this.btQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btQ.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 36F);
            this.btQ.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btQ.Location = new System.Drawing.Point(8, 8);
            this.btQ.Name = "btQ";
            this.btQ.Size = new System.Drawing.Size(63, 55);
            this.btQ.TabIndex = 108;
            this.btQ.Tag = "Q";
            this.btQ.Text = "Q";
            this.btQ.Click += new System.EventHandler(this.button1_Click);
            // 
            // Keyboardmini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Panel1);
            this.DoubleBuffered = true;
            this.Name = "Keyboardmini";
            this.Size = new System.Drawing.Size(951, 250);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}

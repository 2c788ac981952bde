/*
 * A user control that paints one filled, black-outlined shape (square, oval or diamond) and then
 * centers up to three lines of text on it. Setting LText, FillShapeType, FontSize or FillColor,
 * resizing, or changing Font all call Refresh, which repaints through myTableShape_Paint and then
 * DisplayText. The text size always comes from FontSize; only the font family is taken from the
 * control's Font.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	public class myTableShape : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private Color _FillColor;  //Store custom property
		private string  _LText = string.Empty;
		private Size _mySize = new Size(100, 100);
		/// <summary>
		/// Shape selector used by the paint handler: 0 square, 1 oval (the default), 2 diamond. Any
		/// other value paints no shape, but the text is still drawn.
		/// </summary>
		private int _FillShapeType  = 1;												
		private float _fontsize = 9f;

        #region Constructors and Destructors
        public myTableShape()
		{
			_FillColor = Color.LightGreen;
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// myTableShape
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "myTableShape";
			this.Size = new System.Drawing.Size(106, 100);
			this.FontChanged += new System.EventHandler(this.myTableShape_FontChanged);
			this.Resize += new System.EventHandler(this.myTableShape_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.myTableShape_Paint);
			this.ResumeLayout(false);
			
		}
		#endregion

		private void myTableShape_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics offScreenDC = e.Graphics;
			SolidBrush drawBrush = new SolidBrush(_FillColor);

			switch(_FillShapeType)
			{
				case 0:  //Square
				{
					// The fill array has six points: the fifth returns to the start and the sixth
					// keeps its default of (0,0). The outline uses only the four corners, because
					// DrawPolygon closes the figure itself.
					PointF[] pntsAry = new PointF[6];
					pntsAry[0] = new PointF(0, 0);
					// Width-1 and Height-1 keep the right and bottom edges inside the client area,
					// so the outline stays visible.
					pntsAry[1] = new PointF(this.Width-1, 0);
					pntsAry[2] = new PointF(this.Width-1, this.Height-1);
					pntsAry[3] = new PointF(0, this.Height-1);
					pntsAry[4] = new PointF(0, 0);
					PointF[] pntsAry2 = new PointF[]{pntsAry[0], pntsAry[1], pntsAry[2], pntsAry[3]};

					offScreenDC.FillPolygon(drawBrush, pntsAry);
					offScreenDC.DrawPolygon(Pens.Black, pntsAry2);

					break;
				}

				case 1:  //Oval
				{
					offScreenDC.FillEllipse(drawBrush, 0, 0, this.Width-1, this.Height-1);
					offScreenDC.DrawEllipse(Pens.Black, 0, 0, this.Width-1, this.Height-1);

					break;
				}

				case 2:  //Diamond
				{
					PointF[] pntsAry = new PointF[6];
					// Horizontal center, shifted half a pixel and rounded to one decimal; for
					// example, Width 100 gives 49.5.
					float tX = Convert.ToSingle( Math.Round((float)this.Width/2 - 0.5, 1));
					float tY = Convert.ToSingle( Math.Round((float)this.Height/2 - 0.5, 1));

					pntsAry[0] = new PointF(tX, 0);
					pntsAry[1] = new PointF(this.Width-1, tY);
					pntsAry[2] = new PointF(tX, this.Height-1);
					pntsAry[3] = new PointF(0, tY);
					pntsAry[4] = new PointF(tX, 0);
					PointF[] pntsAry2 = new PointF[]{pntsAry[0], pntsAry[1], pntsAry[2], pntsAry[3] };

					offScreenDC.FillPolygon(drawBrush, pntsAry);
					offScreenDC.DrawPolygon(Pens.Black, pntsAry2);

					break;
				}
			}

			//Dispaly text
			DisplayText(offScreenDC);	
		}
		
		//************************************************
		private void DisplayText(Graphics g)
		{
			// Lines are split on the line-feed constant. Split returns at least one element, and
			// four or more lines match no case, so no text is drawn for them.
			string[] s = _LText.Split(CommonBase.GlobalConstants.cLF);
			int tN = s.Length;
			Font te = new Font(this.Font.FontFamily.Name, _fontsize, FontStyle.Regular);
			// NoWrap with Center alignment centers each line horizontally without wrapping it.
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			stringFormat.Alignment = StringAlignment.Center;
			RectangleF te2 = new RectangleF(0, 0, this.Width, this.Height);

			switch(tN)
			{
				case 0:
				{
					break;
				}

				case 1:
				{
					// A single line is centered vertically; for example, Height 100 with a font
					// height of 14 gives tY 43.
					float tY = Convert.ToSingle( Math.Round( (this.Height - te.GetHeight()) / 2) );
					te2 = new RectangleF(0, tY, this.Width, this.Height - tY + 1);
					g.DrawString(_LText, te, Brushes.Black, te2, stringFormat);

					break;
				}

				case 2:
				{
					// Two lines sit around the middle with a 2-pixel gap on each side; for
					// example, Height 100 gives tY 50.
					float tY = Convert.ToSingle( Math.Round((float)this.Height/2) );
					SizeF tS = g.MeasureString(s[0], te);
					// Only the first line is measured. If it is wider than Width-2, both lines use
					// a font 2 points smaller.
					if(tS.Width > this.Width-2)
					{
						Font tf = new Font(te.FontFamily.Name, te.Size-2, FontStyle.Regular);

						te2 = new RectangleF(0, tY-tf.GetHeight()-2, this.Width, tY);
						g.DrawString(s[0], tf, Brushes.Black, te2, stringFormat);
						te2 = new RectangleF(0, tY+2, this.Width, this.Height);
						g.DrawString(s[1], tf, Brushes.Black, te2, stringFormat);
					}
					else
					{
						te2 = new RectangleF(0, tY-te.GetHeight()-2, this.Width, tY);
						g.DrawString(s[0], te, Brushes.Black, te2, stringFormat);
						te2 = new RectangleF(0, tY+2, this.Width, this.Height);
						g.DrawString(s[1], te, Brushes.Black, te2, stringFormat);
					}

					break;
				}

				case 3:
				{
					// For three lines, the first ends at one third of the height and the third
					// starts at two thirds; for example, Height 90 gives tY 30 and tY2 60.
					float tY = Convert.ToSingle( Math.Round((float)this.Height/3) );
					float tY2 = Convert.ToSingle( Math.Round((float)this.Height*2/3) );
					if(g.MeasureString(s[0], te).Width > this.Width-2)
					{
					 	Font tf = new Font(te.FontFamily.Name, te.Size-2, FontStyle.Regular);
						te2 = new RectangleF(0, tY-tf.GetHeight(), this.Width, tY);
						g.DrawString(s[0], tf, Brushes.Black, te2, stringFormat);
						// tY3 is half the space above the first line; for example, tY 30 with a
						// font height of 14 gives 8, so the second line starts at 38.
						float tY3 = Convert.ToSingle( Math.Round( (tY-tf.GetHeight())/2 )  );
						te2 = new RectangleF(0, tY+tY3, this.Width, tY2);
						g.DrawString(s[1], tf, Brushes.Black, te2, stringFormat);
						te2 = new RectangleF(0, tY2, this.Width, this.Height);
						g.DrawString(s[2], tf, Brushes.Black, te2, stringFormat);
					}
					else
					{
						te2 = new RectangleF(0, tY-te.GetHeight(), this.Width, tY);
						g.DrawString(s[0], te, Brushes.Black, te2, stringFormat);
						float tY3 = Convert.ToSingle( Math.Round( (tY-te.GetHeight())/2 )  );
						te2 = new RectangleF(0, tY+tY3, this.Width, tY2);
						g.DrawString(s[1], te, Brushes.Black, te2, stringFormat);
						te2 = new RectangleF(0, tY2, this.Width, this.Height);
						g.DrawString(s[2], te, Brushes.Black, te2, stringFormat);
					}

					break;
				}
			}
		}
		//************************************************

		#region Customer Propoties
        public string LText
        {
            get
            {
                return _LText;
            }
            set
            {
				_LText = value;
                // Refresh repaints immediately, so the new text shows at once.
                this.Refresh();
            }
        }
		//************************************************
		public int FillShapeType
		{
			get
			{
				return _FillShapeType;
			}
			set
			{
				_FillShapeType = value;
                this.Refresh();
			}
		}
		//************************************************
		public float FontSize
		{
			get
			{
				return _fontsize;
			}
			set
			{
				_fontsize = value;
                this.Refresh();
			}
		}
		//************************************************
		public Color FillColor
		{
			get
			{
				return _FillColor;
			}
			set
			{
				_FillColor = value;
				this.Refresh();
			}
		}
		#endregion
		//************************************************
		private void myTableShape_Resize(object sender, System.EventArgs e)
		{
			// All shape and text coordinates derive from Width and Height, so any resize needs a
			// repaint.
			this.Refresh();
		}
		//************************************************
		private void myTableShape_FontChanged(object sender, System.EventArgs e)
		{
			// DisplayText builds its font from this control's font family, so a font change needs
			// a repaint.
			this.Refresh();
		}
		//************************************************
	}
}

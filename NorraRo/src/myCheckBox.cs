/*
 * Draws a square touch check box with an optional label to its right, keeping no checked state
 * beyond FillShapeType. Each property setter invalidates the control, so the Paint handler redraws
 * box colour, tick and label from the four fields on every paint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo.PosControl
{
    /// <summary>
    /// Touch check box drawn like myTableShape: FillShapeType 1 shows it checked, 0 unchecked.
    /// A click does not toggle it; the owner's Click handler sets FillShapeType.
    /// </summary>
    public class myCheckBox : UserControl
    {
        private int _FillShapeType = 0;
        private Color _FillColor = Color.Empty;
        private float _fontsize = 9;
        private string _LText = string.Empty;

        public myCheckBox()
        {
            // Double buffering keeps the redraws that every property change triggers from
            // flickering.
            this.DoubleBuffered = true;
            this.Paint += new PaintEventHandler(myCheckBox_Paint);
        }

        public int FillShapeType
        {
            get { return _FillShapeType; }
            set { _FillShapeType = value; Invalidate(); }
        }

        public Color FillColor
        {
            get { return _FillColor; }
            set { _FillColor = value; Invalidate(); }
        }

        public float FontSize
        {
            get { return _fontsize; }
            set { _fontsize = value; Invalidate(); }
        }

        public string LText
        {
            get { return _LText; }
            set { _LText = value; Invalidate(); }
        }

        private void myCheckBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The box side is the smaller dimension minus one, because DrawRectangle covers s + 1
            // pixels; a 30 by 20 control gives s = 19 and a box from 0 to 19.
            int s = Math.Min(this.Width, this.Height) - 1;
            // An empty FillColor is drawn as lime green when checked and white when not.
            Color c = _FillShapeType == 1 ? (_FillColor.IsEmpty ? Color.LimeGreen : _FillColor) : Color.White;
            using (SolidBrush b = new SolidBrush(c))
            {
                g.FillRectangle(b, 0, 0, s, s);
            }
            g.DrawRectangle(Pens.Black, 0, 0, s, s);
            // Any FillShapeType other than 1 draws as unchecked. The tick runs through fractions
            // of s; for s = 20 its points are (4,10), (8,16) and (16,4).
            if (_FillShapeType == 1)
            {
                using (Pen p = new Pen(Color.Black, 3))
                {
                    g.DrawLines(p, new Point[] { new Point(s / 5, s / 2), new Point(s * 2 / 5, s * 4 / 5), new Point(s * 4 / 5, s / 5) });
                }
            }
            if (_LText.Length > 0)
            {
                using (Font f = new Font("Microsoft Sans Serif", _fontsize))
                {
                    // The label starts 4 pixels right of the box and is centred vertically using
                    // the font's line height; the font is created and disposed on each paint.
                    g.DrawString(_LText, f, Brushes.Black, s + 4, (this.Height - f.GetHeight(g)) / 2);
                }
            }
        }
    }
}

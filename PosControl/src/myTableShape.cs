/*
 * A Windows Forms control that paints one filled shape with a black outline and then draws centred
 * black text over it. FillShapeType selects a rectangle, an ellipse or a diamond, each sized to
 * the whole client area. The text is split at '\n' and laid out as one, two or three lines. Each
 * property setter, and the Resize and FontChanged handlers, calls Refresh, so any change repaints
 * at once through the Paint handler that InitializeComponent wires up when the constructor runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo.PosControl
{
  public class myTableShape : System.Windows.Forms.UserControl
  {
    private System.Drawing.Color _FillColor;
    private string _LText = string.Empty;
    private System.Drawing.Size _mySize = new Size(100, 100);
    /// <summary>
    /// 0 is a rectangle, 1 (the default) is an ellipse and 2 is a diamond; any other value paints
    /// no shape, though the text is still drawn.
    /// </summary>
    private int _FillShapeType = 1;
    /// <summary>
    /// Point size of the label text, kept apart from the control's Font: DisplayText takes only the
    /// font family from Font and always uses this size.
    /// </summary>
    private float _fontsize = 9;
    private System.ComponentModel.IContainer components = null;

    public myTableShape()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }


    private void myTableShape_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Graphics g = e.Graphics;			// Graphics 개체 생성 
      SolidBrush b = new SolidBrush(_FillColor);
      PointF[] f = null;



      switch (_FillShapeType)					// myTableShape 종류
      {

        case 0:			// 사각형 

          // Draw Four-corner polygon
          PointF[] p_rectangle = new PointF[6];
          p_rectangle[0] = new PointF(0, 0);
          // Corners stop at Width-1 and Height-1 because the last pixel column and row have those
          // coordinates, so the outline stays inside the client area.
          p_rectangle[1] = new PointF(this.Width - 1, 0);
          p_rectangle[2] = new PointF(this.Width - 1, this.Height - 1);
          p_rectangle[3] = new PointF(0, this.Height - 1);
          p_rectangle[4] = new PointF(0, 0);
          f = new PointF[4] { p_rectangle[0], p_rectangle[1], p_rectangle[2], p_rectangle[3] };
          g.FillPolygon(b, p_rectangle);
          g.DrawPolygon(Pens.Black, f);
          break;


        case 1:			// 원

          // 개체 FillColor에 색칠하기   
          g.FillEllipse(b, 0, 0, this.Width - 1, this.Height - 1);
          g.DrawEllipse(Pens.Black, 0, 0, this.Width - 1, this.Height - 1);
          break;


        case 2:			// 마름모

          // Draw Four-corner polygon
          PointF[] p_diamond = new PointF[6];
          // Midpoint of the pixel range 0..Width-1, rounded to one decimal: Width 100 gives 49.5
          // and Width 101 gives 50.0, so the diamond's tips sit on the centre pixel.
          float w2 = Convert.ToSingle(Math.Round((double)this.Width / 2 - 0.5, 1));
          float h2 = Convert.ToSingle(Math.Round((double)this.Height / 2 - 0.5, 1));
          p_diamond[0] = new PointF(w2, 0);
          p_diamond[1] = new PointF(this.Width - 1, h2);
          p_diamond[2] = new PointF(w2, this.Height - 1);
          p_diamond[3] = new PointF(0, h2);
          p_diamond[4] = new PointF(w2, 0);
          f = new PointF[4] { p_diamond[0], p_diamond[1], p_diamond[2], p_diamond[3] };
          g.FillPolygon(b, p_diamond);
          g.DrawPolygon(Pens.Black, f);
          break;
      }

      // Text is drawn after the shape so it lies on top of the fill.
      DisplayText(g);				// 문자열 출력
    }


    /// <summary>
    /// Picks a layout from the number of '\n'-separated lines. Every line uses a NoWrap,
    /// horizontally centred StringFormat, and only its rectangle's top changes per case. Text with
    /// more than three lines draws nothing.
    /// </summary>
    private void DisplayText(Graphics g)
    {
      // 문자열 구분: 문자열 안에 포함된 \n 문자를 구분자로 사용한다.
      string[] strSplit = _LText.Split('\n');	// \n 문자열이 발생할 때마다 Split
      // 문자열 개수 확인
      int count = strSplit.Length;

      // myTableShape에 출력할 폰트 생성
      Font displayfont = new Font(this.Font.FontFamily.Name,
                                  _fontsize,
                                  FontStyle.Regular);
      // 문자열 출력 영역 확인
      StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
      format.Alignment = StringAlignment.Center;			// format 인자: 중앙에 정렬 
      RectangleF o_rect = new RectangleF(0, 0, this.Width, this.Height);


      // 문자열 세팅하기
      switch (count)
      {
        // 문자열 없음
        case 0: break;

        // 1줄
        case 1:
          // Centres one line vertically: Height 100 with a font height of 14 gives top (100-14)/2
          // = 43.
          float top_1 = Convert.ToSingle(Math.Round((this.Height - displayfont.GetHeight()) / 2));
          o_rect = new RectangleF(0, top_1, this.Width, this.Height - top_1 + 1);
          g.DrawString(_LText, displayfont, Brushes.Black, o_rect, format);
          break;


        // 2줄
        case 2:
          // The first line ends 2 pixels above the middle and the second starts 2 pixels below it.
          // For Height 100 and font height 14, the tops are 50-14-2 = 34 and 52.
          float center = Convert.ToSingle(Math.Round((double)this.Height / 2));
          SizeF textSize2 = g.MeasureString(strSplit[0], displayfont);
          // Only the first line is measured. If it is wider than the client width less 2, both
          // lines drop to a font 2 points smaller.
          if (textSize2.Width > this.Width - 2) {
            Font displayfont1 = new Font(displayfont.FontFamily.Name,
                                          displayfont.Size - 2,
                                          FontStyle.Regular);
            o_rect = new RectangleF(0, center - displayfont1.GetHeight() - 2, this.Width, center);
            g.DrawString(strSplit[0], displayfont1, Brushes.Black, o_rect, format);
            o_rect = new RectangleF(0, center + 2, this.Width, this.Height);
            g.DrawString(strSplit[1], displayfont1, Brushes.Black, o_rect, format);
          }
          else {
            o_rect = new RectangleF(0, center - displayfont.GetHeight() - 2, this.Width, center);
            g.DrawString(strSplit[0], displayfont, Brushes.Black, o_rect, format);
            o_rect = new RectangleF(0, center + 2, this.Width, this.Height);
            g.DrawString(strSplit[1], displayfont, Brushes.Black, o_rect, format);
          }
          break;


        // 3줄
        case 3:
          // Splits the height into thirds: for Height 90, height1 is 30 and height2 is 60.
          float height1 = Convert.ToSingle(Math.Round((double)this.Height / 3));
          float height2 = Convert.ToSingle(Math.Round(((double)this.Height * 2) / 3));
          SizeF textSize3 = g.MeasureString(strSplit[0], displayfont);
          if (textSize3.Width > this.Width - 2)
          {
            Font displayfont1 = new Font(displayfont.FontFamily.Name,
                                          displayfont.Size - 2,
                                          FontStyle.Regular);
            // The first line's bottom edge is at height1; with font height 14 it starts at 16.
            o_rect = new RectangleF(0, height1 - displayfont1.GetHeight(), this.Width, height1);
            g.DrawString(strSplit[0], displayfont1, Brushes.Black, o_rect, format);
            // The second line starts at height1 plus half the spare space in a third: (30-14)/2 =
            // 8, so it starts at 38. The third line starts at height2.
            float top = Convert.ToSingle(Math.Round((height1 - displayfont1.GetHeight()) / 2));
            o_rect = new RectangleF(0, height1 + top, this.Width, height2);
            g.DrawString(strSplit[1], displayfont1, Brushes.Black, o_rect, format);
            o_rect = new RectangleF(0, height2, this.Width, this.Height);
            g.DrawString(strSplit[2], displayfont1, Brushes.Black, o_rect, format);
          }
          else {
            o_rect = new RectangleF(0, height1 - displayfont.GetHeight(), this.Width, height1);
            g.DrawString(strSplit[0], displayfont, Brushes.Black, o_rect, format);
            float top = Convert.ToSingle(Math.Round((height1 - displayfont.GetHeight()) / 2));
            o_rect = new RectangleF(0, height1 + top, this.Width, height2);
            g.DrawString(strSplit[1], displayfont, Brushes.Black, o_rect, format);
            o_rect = new RectangleF(0, height2, this.Width, this.Height);
            g.DrawString(strSplit[2], displayfont, Brushes.Black, o_rect, format);
          }
          break;
      }
    }


    //------------------------------------------------------
    // 사용자 컨트롤 정의: Properties(속성)
    //------------------------------------------------------
    public string LText
    {
      get { return _LText; }
      // Refresh invalidates the control and repaints it immediately, so the new value shows at
      // once.
      set { _LText = value; this.Refresh(); }
    }


    public int FillShapeType
    {
      get { return _FillShapeType; }
      set { _FillShapeType = value; this.Refresh(); }
    }


    public float FontSize
    {
      get { return _fontsize; }
      set { _fontsize = value; this.Refresh(); }
    }


    public System.Drawing.Color FillColor
    {
      get { return _FillColor; }
      set { _FillColor = value; this.Refresh(); }
    }


    /// <summary>
    /// Every shape and text position is computed from Width and Height, so a resize must repaint.
    /// </summary>
    private void myTableShape_Resize(object sender, System.EventArgs e)
    {
      this.Refresh();
    }


    /// <summary>
    /// A font change can alter the family used for the text, so the control repaints.
    /// </summary>
    private void myTableShape_FontChanged(object sender, System.EventArgs e)
    {
      this.Refresh();
    }



    /// <summary> 
    ///  Clean up any resources being used.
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
      this.SuspendLayout();

      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "myTableShape";
      this.Paint += new PaintEventHandler(myTableShape_Paint);       // 최초실행, Repaint Method
      this.FontChanged += new EventHandler(myTableShape_FontChanged);
      this.Resize += new EventHandler(myTableShape_Resize);
      this.ResumeLayout(false);


    }
    #endregion
  }
}

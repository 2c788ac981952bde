/*
 * Tests for the touch keypads and the table tile drawing. Key places a keypad and a text box on a
 * new form, clicks the pad's buttons by their caption one key at a time, and returns what ended up
 * in the box. AllControls lets Key find buttons nested inside panels. The table test draws the
 * tile into a bitmap and samples pixels to tell its two fill shapes apart.
 */
using System.Drawing;
using System.Windows.Forms;
using NorraRo.PosControl;
using Xunit;

namespace NorraRo.Tests
{
    public class PosControlTests
    {
        /// <summary>
        /// The box sits at the top and the pad below it at y=30, so they do not overlap. The form
        /// is disposed when Key returns, and the box and pad are disposed with it.
        /// </summary>
        static string Key(Control pad, TextBox box, params string[] keys)
        {
            using (Form f = new Form())
            {
                box.Location = new Point(0, 0);
                pad.Location = new Point(0, 30);
                f.Controls.Add(box);
                f.Controls.Add(pad);
                f.Show();
                // The window system's focus events for the new form must land before the first key,
                // or a loaded machine drops that key.
                for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                foreach (string k in keys)
                {
                    // Focus goes back to the box before every key. The pad then clicks the first
                    // button whose caption equals the key, and a key with no such button is passed
                    // over without error.
                    box.Focus();
                    foreach (Control c in AllControls(pad))
                        if (c is Button && c.Text == k) { ((Button)c).PerformClick(); break; }
                    // Pumps messages after each click so the click's effects are handled before
                    // the next key.
                    for (int i = 0; i < 20; i++) Application.DoEvents();
                }
                return box.Text;
            }
        }

        /// <summary>
        /// Depth first: each control is yielded before its own children.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        [Fact]
        public void Keypads_PutWhatIsKeyedIntoTheirInputBox()
        {
            TextBox box = new TextBox();
            NumKey pad = new NumKey();
            pad.InputControl = box;
            // 7, '.' and 5 are typed, and '<-' then removes the 5, which leaves "7.".
            Assert.Equal("7.", Key(pad, box, "7", ".", "5", "<-"));

            box = new TextBox();
            NumKeyCode code = new NumKeyCode();
            code.InputControl = box;
            Assert.Equal("A1", Key(code, box, "A", "1"));

            box = new TextBox();
            NumKeyMin min = new NumKeyMin();
            min.InputControl = box;
            // 'Clear' empties the box after the 9, so only the 0 typed afterwards remains.
            Assert.Equal("0", Key(min, box, "9", "Clear", "0"));
        }

        [Fact]
        public void MyTableShape_DrawsTheTableInItsStateColour()
        {
            myTableShape t = new myTableShape();
            t.Size = new Size(60, 60);
            t.FillColor = Color.Red;
            t.LText = "T1";
            using (Bitmap b = new Bitmap(60, 60))
            {
                t.FillShapeType = 1;
                t.DrawToBitmap(b, new Rectangle(0, 0, 60, 60));
                // With shape 1, a point near the top centre is filled red while the corner (2,2)
                // is not. With shape 0 the corner is filled too, which is how the test tells the
                // two shapes apart.
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(30, 12).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(2, 2).ToArgb());
                t.FillShapeType = 0;
                t.DrawToBitmap(b, new Rectangle(0, 0, 60, 60));
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(2, 2).ToArgb());
            }
        }
    }
}

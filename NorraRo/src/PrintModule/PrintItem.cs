/*
 * Defines a printable element that reports its height and draws itself at a given position and
 * width.
 */
using System.Drawing;

namespace PrintModule
{
    public interface PrintItem
    {
        float getHeight();
        void draw(Graphics g, float x, float y, int width);
    }
}
